/*
 * Dialog for a single filter condition. The user picks a column from the Kriteria table and enters
 * the condition in an editor control that frmFilterProGrid supplies for that column. Callers fill
 * Kriteria, set Pform and call RefreshCiselnik before showing the dialog, and Nacti reloads a
 * saved condition. On OK the editor produces the WHERE text twice: with the database column name
 * in RetDb and with the display text in Ret. The chosen column is stored in RetCol.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data ;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Filter
{
	public class frmExpertPodminka : CYVETO.WinControls.BasicForms.frmOkZrus
	{
		public System.Windows.Forms.Control textBoxWhere ;
		private CYVETO.WinControls.Custom.AvCiselnik avCiselnik;
		private CYVETO.WinControls.Basic.AvLabel avLabel1;
		private CYVETO.WinControls.Basic.AvLabel avLabel2;

        /// <summary>
        /// The index column selects the filter editor, db holds the database column used as the
        /// key, and text holds the caption shown.
        /// </summary>
        public System.Data.DataTable Kriteria;

		private frmFilterProGrid pforrm;
		public frmFilterProGrid Pform {set{pforrm = value;}}

		public string Ret = "";
		public string RetDb = "";
		public string RetCol = "";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        private string objectForHistTable = null;

		public frmExpertPodminka()
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The columns are created here because RefreshCiselnik, Nacti and the key-change
			// handler read them by these names.
			Kriteria = new System.Data.DataTable();
			Kriteria.Columns.Add( "index", typeof(int) );
			Kriteria.Columns.Add( "db", typeof(string) );
			Kriteria.Columns.Add( "text", typeof(string) );


			// Each change of the selected column swaps in a new editor control.
			avCiselnik.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(avCiselnik_AfterKeyChangeEvent);

		}

		public void RefreshCiselnik()
		{
					
			// Binds a view of Kriteria to the column picker, keyed by db and labelled by text.
			DataView dv = new DataView(this.Kriteria);

			avCiselnik.LoadSeznam(dv);
			avCiselnik.KeyField = "db";
			avCiselnik.DisplayField = "text";
			avCiselnik.DetailField = "text";
			avCiselnik.AddPopupColumn("text", "Kriterium", 90);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public void Nacti(System.Data.DataRow dr)
		{
			// The body is split on "|": part 2 is the column and part 1 the condition, so "a|b|c"
			// gives column c and expression b. A body with fewer than three parts throws here.
			string sloupec = dr["body"].ToString().Split('|')[2];
 
			string vyraz = "";
			foreach(System.Data.DataRow r in this.Kriteria.Rows)
			{
				if(r["db"].ToString() == sloupec)
				{
					vyraz = r["text"].ToString();
					break;
				}
			}

			// If no criterion matches the column, the display text stays empty.
			avCiselnik.Key = sloupec ;
			avCiselnik.Display = vyraz; 

			((IWhereAbleControl)this.textBoxWhere).RozeberVyraz(dr["body"].ToString().Split('|')[1]);
		}

		public void NahradControl()
		{
			// netřeba dela se to při změně ciselniku textbox
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.avCiselnik = new CYVETO.WinControls.Custom.AvCiselnik();
			this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel2 = new CYVETO.WinControls.Basic.AvLabel();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(190, 9);
			this.btnOK.Name = "btnOK";
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(270, 9);
			this.btnZrus.Name = "btnZrus";
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 80);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(536, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.avLabel2);
			this.HorniPanel.Controls.Add(this.avLabel1);
			this.HorniPanel.Controls.Add(this.avCiselnik);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(536, 80);
			// 
			// avCiselnik
			// 
			this.avCiselnik.Display = "";
			this.avCiselnik.FillText = true;
			this.avCiselnik.JsemVeFiltru = false;
			this.avCiselnik.Location = new System.Drawing.Point(72, 12);
			this.avCiselnik.ModAddParams = false;
			this.avCiselnik.Name = "avCiselnik";
			
			
			this.avCiselnik.NenastavovatNahodnouHodnotu = false;
			this.avCiselnik.ObjektVyplneneHodnoty = null;
			this.avCiselnik.PictureBoxProNevyplneny = null;
			this.avCiselnik.PolozkaContextMenu = null;
			this.avCiselnik.Povinne = true;
			this.avCiselnik.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
			
			this.avCiselnik.Size = new System.Drawing.Size(436, 20);
			this.avCiselnik.TabIndex = 1;
			this.avCiselnik.VsechnyVyrazy = false;
			this.avCiselnik.WHEre = null;
			
			
			// 
			// avLabel1
			// 
			this.avLabel1.Location = new System.Drawing.Point(12, 16);
			this.avLabel1.Name = "avLabel1";
			this.avLabel1.Size = new System.Drawing.Size(45, 16);
			this.avLabel1.TabIndex = 2;
			this.avLabel1.Text = "Sloupec";
			// 
			// avLabel2
			// 
			this.avLabel2.Location = new System.Drawing.Point(12, 44);
			this.avLabel2.Name = "avLabel2";
			this.avLabel2.Size = new System.Drawing.Size(55, 16);
			this.avLabel2.TabIndex = 3;
			this.avLabel2.Text = "Podmínka";
			// 
			// frmExpertPodminka
			// 
			this.NadpisNadForm = "Definice podmínky";
			this.Name = "frmExpertPodminka";
			this.Size = new System.Drawing.Size(536, 120);
			this.TopMost = true;
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void btnOK_Click(object sender, System.EventArgs e)
		{
		
			base.btnOK_Click(sender, e);

			// UID is set twice, first to the column key to build RetDb and then to the display
			// text to build Ret. This renders the same condition once for the database and once
			// for the user.
			if( this.CheckControl() == true )	
			{
				((IWhereAbleControl)this.textBoxWhere).UID = avCiselnik.Key;
				this.RetDb = ((IWhereAbleControl)this.textBoxWhere).VratVyrazWhere(false);
				((IWhereAbleControl)this.textBoxWhere).UID = avCiselnik.Display;
				this.Ret = ((IWhereAbleControl)this.textBoxWhere).VratVyrazWhere(false);
				
				this.RetCol = avCiselnik.Key;
			}
		}

        public string ObjectForHistTable
        {
            get { return objectForHistTable; }
            set { objectForHistTable = value; }
        }

        #region události

		/// <summary>
		/// Reads the chosen row's index, asks the parent filter form for a matching editor, removes
		/// the old editor and places the new one at the condition position. Pform must be set
		/// before a column is chosen, otherwise pforrm is null here.
		/// </summary>
		private void avCiselnik_AfterKeyChangeEvent(object sender, string newKey)
		{
			int index = Convert.ToInt32(avCiselnik.CurrentDataRow["index"]);
			Control c = pforrm.VratControlkuProFilter(index, this.objectForHistTable);

			this.HorniPanel.Controls.Remove(this.textBoxWhere);
			this.textBoxWhere = c;
			this.textBoxWhere.Location = new System.Drawing.Point(72, 40);
			this.textBoxWhere.Name = "textBoxWhere";
			this.textBoxWhere.Size = new System.Drawing.Size(436, 21);		
			this.textBoxWhere.TabIndex = 0;			
			this.HorniPanel.Controls.Add(this.textBoxWhere);
			this.textBoxWhere.Refresh();
			this.ReadLookups();
		}

        #endregion
	}
}
