/*
 * A dialog in which the logged-in user picks a cash register they may access, and then sees the
 * document kinds allowed for that register and its processing state. The constructor fills the
 * user labels and points the access grid at the current user. It hooks the grid's synchronize
 * event to `prenactiSeznamdruhu`, queries the grid, and loads the kinds at once when exactly one
 * register comes back. The caller reads the loaded kind IDs through `SeznamIDDruhuDokladu`. Grid
 * settings are saved to XML when the form closes, unless it is read-only.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.Pokladna
{
	public class frmPrihlaseniKPokladne : CYVETO.WinControls.BasicForms.frmOkZrus
	{
		private CYVETO.WinControls.Basic.AvPanel panelInfo;
		private CYVETO.WinControls.Basic.AvPanel panelDruhy;
		private CYVETO.WinControls.Basic.AvPanel panelGridy;
		private CYVETO.WinControls.Basic.AvLabel avLabel1;
		private CYVETO.WinControls.Basic.AvLabel avLabel2;
		private CYVETO.WinControls.Basic.AvLabel avLabel3;
		private CYVETO.WinControls.Basic.AvLabel avLabel4;
		public CYVETO.WinControls.Agendy.AvSeznamSCudly GridSeznamPristupu;
		private CYVETO.WinControls.Basic.AvListBox listdruhyDokladu;
		private CYVETO.WinControls.Basic.AvLabel lblCisloUzivatele;
		private CYVETO.WinControls.Basic.AvLabel lblOsobniCislo;
		private CYVETO.WinControls.Basic.AvSplitter splitter1;
		private CYVETO.WinControls.Basic.AvLine avLine1;
		private CYVETO.WinControls.Basic.AvLabel lblPrihlasovaciJmeno;
		/// <summary>
		/// This is filled in the same order as the list items, so index i belongs to item i. It is
		/// null until a register row has been loaded.
		/// </summary>
		private string[] seznamIDDruhuDokladu;

		public frmPrihlaseniKPokladne()
		{
			InitializeComponent();
			cUzivatel prihlaseny = new cUzivatel(Session.Current.ID);
			prihlaseny = (cUzivatel)prihlaseny.ClientLoad(Session.Current.CUzivatel_id.ToString());

			// The user-number label is cleared and left blank. Only the personal number and the
			// login are shown.
			lblCisloUzivatele.Text = "";
			lblOsobniCislo.Text = prihlaseny.OsobniCislo.ToString();
			lblPrihlasovaciJmeno.Text = Session.Current.LoginName.ToString();

			GridSeznamPristupu.FilterTabPageVisible = false;
            WinControls.Agendy.DataProSeznam dps = new WinControls.Agendy.DataProSeznam("cPokladnaPristupyDistinct", Session.Current.ID);
			// Single quotes are doubled so the user ID stays inside the SQL string literal.
			dps.Where = " cUzivatel_id='"+Session.Current.CUzivatel_id.ToString().Replace("'", "''")+"' ";

			GridSeznamPristupu.ColumnMapping(new string[]{"kodPokladny", "popisPokladny", "stav", "nazevStavu"}, new string[]{"Kód pokladny", "Popis pokladny", "Stav", "Název stavu"});
			GridSeznamPristupu.IDIdentifier = "PR$cPokladna_id";
			GridSeznamPristupu.ObjektProLoad = dps;
			GridSeznamPristupu.SynchronizeEvent += new CYVETO.WinControls.Interfaces.SynchronizeDelegate(prenactiSeznamdruhu);
			GridSeznamPristupu.Requery();
			GridSeznamPristupu.ReadOptionFromXML();

            DataTable druhy = GridSeznamPristupu.AvROGrid1.GetDataTable();
			// With more than one register, the kind list stays empty until the user selects a row.
			if (druhy.Rows.Count == 1)
			{
				prenactiSeznamdruhu(druhy.Rows[0]["PR$cPokladna_id"].ToString(), druhy.Rows[0]);
			}

			this.ClosingForm += new System.ComponentModel.CancelEventHandler(ulozNastaveni);
		}

		/// <summary>
		/// The register ID is read from the row, not from `id`. When the row is null, nothing
		/// changes and the earlier list stays.
		/// </summary>
		private void prenactiSeznamdruhu(string id, DataRow dr)
		{
			if (dr != null)
			{
				// The query is filtered by register, processing state and current user, with
				// quotes doubled in each value.
				string where = " PR.cPokladna_id='"+dr["PR$cPokladna_id"].ToString().Replace("'", "''")+"' and cStavZpracovani_id='"+dr["cStavZpracovani_id"].ToString().Replace("'", "''")+"' " +
					"and PR.cUzivatel_id='"+Session.Current.CUzivatel_id.ToString().Replace("'", "''")+"' ";
				DataTable druhy = cBaseDataCommunication.VratTabulkuZSQL("cPokladnaPristupy", Session.Current.ID, where, null);
                listdruhyDokladu.Items.Clear();

				// The array is rebuilt on each call so it matches the cleared list box exactly.
				seznamIDDruhuDokladu = new string[druhy.Rows.Count];

				for (int i = 0; i < druhy.Rows.Count; i++)
				{
					DataRow druh = druhy.Rows[i];
					listdruhyDokladu.Items.Add(druh["kodDruhu"].ToString()+", "+druh["popisDruhu"].ToString());
					seznamIDDruhuDokladu[i] = druh["cDruhPoDokladu_id"].ToString();
				}
			}
		}

		/// <summary>
		/// Returns the IDs of all kinds loaded for the chosen register, not only the selected ones.
		/// It is null if none were ever loaded.
		/// </summary>
		public string[] SeznamIDDruhuDokladu
		{
			get {return this.seznamIDDruhuDokladu;}
		}

		/// <summary>
		/// Settings are written only when the form is not read-only.
		/// </summary>
		private void ulozNastaveni(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.ReadOnly)
				GridSeznamPristupu.SaveOptionToXML();
		}

		#region Win Form Designer Generated Code
		/// <summary>
		/// The grid fills `panelGridy` above a bottom splitter and the bottom `panelDruhy`, so
		/// dragging the splitter resizes the grid against the kind list.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelInfo = new CYVETO.WinControls.Basic.AvPanel();
			this.panelDruhy = new CYVETO.WinControls.Basic.AvPanel();
			this.lblPrihlasovaciJmeno = new CYVETO.WinControls.Basic.AvLabel();
			this.lblOsobniCislo = new CYVETO.WinControls.Basic.AvLabel();
			this.lblCisloUzivatele = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel4 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel3 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel2 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
			this.panelGridy = new CYVETO.WinControls.Basic.AvPanel();
			this.GridSeznamPristupu = new CYVETO.WinControls.Agendy.AvSeznamSCudly();
			this.listdruhyDokladu = new CYVETO.WinControls.Basic.AvListBox();
			this.splitter1 = new CYVETO.WinControls.Basic.AvSplitter();
			this.avLine1 = new CYVETO.WinControls.Basic.AvLine();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.panelInfo.SuspendLayout();
			this.panelDruhy.SuspendLayout();
			this.panelGridy.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(202, 9);
			this.btnOK.Visible = true;
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(282, 9);
			this.btnZrus.Visible = true;
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 288);
			this.DolniPanel.Size = new System.Drawing.Size(560, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.panelGridy,
																					 this.panelInfo});
			this.HorniPanel.Size = new System.Drawing.Size(560, 288);
			// 
			// panelInfo
			// 
			this.panelInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblPrihlasovaciJmeno,
																					this.lblOsobniCislo,
																					this.lblCisloUzivatele,
																					this.avLabel3,
																					this.avLabel2,
																					this.avLabel1});
			this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelInfo.Name = "panelInfo";
			this.panelInfo.Size = new System.Drawing.Size(560, 64);
			this.panelInfo.TabIndex = 1;
			// 
			// panelDruhy
			// 
			this.panelDruhy.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.listdruhyDokladu,
																					 this.avLabel4,
																					 this.avLine1});
			this.panelDruhy.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelDruhy.Location = new System.Drawing.Point(0, 155);
			this.panelDruhy.Name = "panelDruhy";
			this.panelDruhy.Size = new System.Drawing.Size(560, 120);
			this.panelDruhy.TabIndex = 1;
			// 
			// lblPrihlasovaciJmeno
			// 
			this.lblPrihlasovaciJmeno.Location = new System.Drawing.Point(312, 40);
			this.lblPrihlasovaciJmeno.Name = "lblPrihlasovaciJmeno";
			this.lblPrihlasovaciJmeno.Size = new System.Drawing.Size(48, 13);
			this.lblPrihlasovaciJmeno.TabIndex = 5;
			this.lblPrihlasovaciJmeno.Text = "**********";
			// 
			// lblOsobniCislo
			// 
			this.lblOsobniCislo.Location = new System.Drawing.Point(168, 40);
			this.lblOsobniCislo.Name = "lblOsobniCislo";
			this.lblOsobniCislo.Size = new System.Drawing.Size(48, 13);
			this.lblOsobniCislo.TabIndex = 4;
			this.lblOsobniCislo.Text = "**********";
			// 
			// lblCisloUzivatele
			// 
			this.lblCisloUzivatele.Location = new System.Drawing.Point(16, 40);
			this.lblCisloUzivatele.Name = "lblCisloUzivatele";
			this.lblCisloUzivatele.Size = new System.Drawing.Size(48, 13);
			this.lblCisloUzivatele.TabIndex = 3;
			this.lblCisloUzivatele.Text = "**********";
			// 
			// avLabel4
			// 
			this.avLabel4.Location = new System.Drawing.Point(10, 1);
			this.avLabel4.Name = "avLabel4";
			this.avLabel4.TabIndex = 5;
			this.avLabel4.Text = "Druhy dokladů:";
			this.avLabel4.Dock = System.Windows.Forms.DockStyle.Top;
			// 
			// avLabel3
			// 
			this.avLabel3.Location = new System.Drawing.Point(312, 16);
			this.avLabel3.Name = "avLabel3";
			this.avLabel3.Size = new System.Drawing.Size(67, 13);
			this.avLabel3.TabIndex = 2;
			this.avLabel3.Text = "Přihl. jméno:";
			// 
			// avLabel2
			// 
			this.avLabel2.Location = new System.Drawing.Point(168, 16);
			this.avLabel2.Name = "avLabel2";
			this.avLabel2.Size = new System.Drawing.Size(55, 13);
			this.avLabel2.TabIndex = 1;
			this.avLabel2.Text = "Osobní č.:";
			// 
			// avLabel1
			// 
			this.avLabel1.Location = new System.Drawing.Point(16, 16);
			this.avLabel1.Name = "avLabel1";
			this.avLabel1.Size = new System.Drawing.Size(80, 13);
			this.avLabel1.TabIndex = 0;
			this.avLabel1.Text = "Číslo uživatele:";
			// 
			// panelGridy
			// 
			this.panelGridy.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.splitter1,
																					 this.GridSeznamPristupu,
																					 this.panelDruhy});
			this.panelGridy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGridy.Location = new System.Drawing.Point(0, 64);
			this.panelGridy.Name = "panelGridy";
			this.panelGridy.Size = new System.Drawing.Size(560, 224);
			this.panelGridy.TabIndex = 2;
			// 
			// GridSeznamPristupu
			// 
			this.GridSeznamPristupu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridSeznamPristupu.Name = "GridSeznamPristupu";
			this.GridSeznamPristupu.Size = new System.Drawing.Size(560, 100);
			this.GridSeznamPristupu.TabIndex = 0;
			// 
			// listdruhyDokladu
			// 
			this.listdruhyDokladu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listdruhyDokladu.Location = new System.Drawing.Point(0, 20);
			this.listdruhyDokladu.Name = "listdruhyDokladu";
			this.listdruhyDokladu.Size = new System.Drawing.Size(560, 59);
			this.listdruhyDokladu.TabIndex = 1;
			// 
			// avLine1
			// 
			this.avLine1.Dock = System.Windows.Forms.DockStyle.Top;
			this.avLine1.Location = new System.Drawing.Point(0, 0);
			this.avLine1.Name = "avLine1";
			this.avLine1.Av3Defect = false;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 100);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(560, 3);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// frmPrihlaseniKPokladne
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.HorniPanel,
																		  this.DolniPanel});
			this.Name = "frmPrihlaseniKPokladne";
			this.NadpisNadForm = "Přihlášení k pokladně";
			this.Size = new System.Drawing.Size(560, 428);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.panelInfo.ResumeLayout(false);
			this.panelDruhy.ResumeLayout(false);
			this.panelGridy.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
