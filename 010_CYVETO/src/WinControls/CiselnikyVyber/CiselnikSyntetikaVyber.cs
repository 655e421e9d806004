/*
 * A selection list of account numbers (cisloUctu, nazevUctu) loaded from "cSyntetikaVyber" into an
 * AvSeznamSCudly grid, able to save the chosen rows for a report. PripojData creates the data
 * source on its first call only, applies the optional where clause, loads with Requery the first
 * time and RefreshDataset after that, and clears the selection. On each grid selection change, the
 * handler stores the selected account numbers in both Selected and SelectedSyntetika and raises
 * its own SelectionChange. SaveSelected pairs each selected row with Selected by position and
 * sends the rows, together with Sestava and the session user, to cSyntetikaVyberSingl_Proxy, so a
 * selection change and Sestava must come before it.
 */
using System.Data;

namespace CYVETO.WinControls.CiselnikyVyber
{
	public class CiselnikSyntetikaVyber : CYVETO.WinControls.Custom.AvFormBasedOnUserControl
	{
		#region Pole tridy
		private CYVETO.WinControls.Agendy.DataProSeznam sezSyntetika;
		private CYVETO.WinControls.Agendy.AvSeznamSCudly grid;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Deklarace tridnich delegatu

		public delegate void EventHandlerSelectChange(int iPocet);

		#endregion
		#region Deklarace tridnich eventu
		private EventHandlerSelectChange onSelectionChange;

		public string Sestava
		{
			get { return this.sestava; }
			set { this.sestava = value; }
		}

		#endregion

		private bool isMultiSelect		= false;
		private bool selectedAll		= false;
		private string[] selectedSyntetika	= null;
		private string[] selected		= null;

		/// <summary>
		/// Written into every saved row and passed to the proxy; null unless the Sestava property
		/// is set.
		/// </summary>
		private string sestava			= null;
		#endregion

		#region Konstruktor a Dispose

		/// <summary>
		/// Chooses Requery for the first load and RefreshDataset for later loads.
		/// </summary>
		private bool uzProbehRequery = false;

		public CiselnikSyntetikaVyber()
		{
			isMultiSelect = true;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// InitializeComponent sets grid.IsMultiSelect to false, so it is set back to true here
			// and again below.
			grid.IsMultiSelect = this.IsMultiSelect;
			grid.ColumnMapping(new string[]{"cisloUctu","nazevUctu"},
				new string[]{"Syntetika","Název účtu"});

			this.grid.IsMultiSelect			= true;
			this.grid.GroupingEnabled		= false;
			this.grid.FilterTabPageVisible	= false;
			this.grid.FilterEnabled			= false;

			// Pripojim se k eventu o vybrani nove radky
			this.grid.SelectionChange += new CYVETO.WinControls.Agendy.EventHandlerAA(SelectionSyntetikaChanged);					
		}


		/// <summary>
		/// Metoda pro Synchronizaci vybraneho typu ve formu (v mrizkach i v planovacu)
		/// </summary>
		private void SelectionSyntetikaChanged(int intPocet)
		{
			// Pokud je hodnot v seznamu stejne kolik pocet, pak se nastavi vybrani vsech
			this.SelectedAll = this.grid.AvROGrid1.GetDataTable().Rows.Count == intPocet;

			// With a count of 0 both arrays stay null. Otherwise both have the reported count as
			// length and receive the same cisloUctu values in selected-row order.
			string[] pole = null;
			string[] poleParam = null;
			// Nyni si z mrizky udelam pole vybranych polozek v pozicihc
			if (intPocet > 0)
			{
				pole = new string[intPocet];
				poleParam = new string[intPocet];

				DataTable dtTemp = this.grid.AvROGrid1.GetSelectedRows();
				if (dtTemp != null)
				{
					for (int i=0; i<dtTemp.Rows.Count; i++)
					{
						pole[i]		= dtTemp.Rows[i]["cisloUctu"].ToString();
						poleParam[i]	= pole[i];
					}
				}
			}

			// Nastav hodnotu selectedSyntetika
			this.SelectedSyntetika = poleParam;
			this.Selected = pole;

			// Zde se zvedne event informujici ve formu mrizku a planovac o uzivatelem vybranem programu
			if (onSelectionChange != null)
				if (isMultiSelect)
					onSelectionChange(intPocet);
				else
					onSelectionChange(this.grid.AvROGrid1.CurrentRowNumber);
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

		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grid = new CYVETO.WinControls.Agendy.AvSeznamSCudly(this.components);
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 400);
			this.DolniPanel.Size = new System.Drawing.Size(232, 0);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.grid});
			this.HorniPanel.Size = new System.Drawing.Size(232, 400);
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FilterEnabled = true;
			this.grid.GroupingEnabled = true;
			this.grid.CheckBoxColumns = null;
			this.grid.IsMultiSelect = false;
			this.grid.ItemForDoubleClick = null;
			this.grid.LoadKeyValue = null;
			this.grid.Name = "grid";
			this.grid.ObjektProSynchronizaci = null;
			this.grid.Size = new System.Drawing.Size(232, 400);
			this.grid.SortEnabled = true;
			this.grid.TabIndex = 0;
			// 
			// CiselnikUcetVyber
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.HorniPanel,
																		  this.DolniPanel});
			this.Name = "CiselnikUcetVyber";
			this.Size = new System.Drawing.Size(232, 400);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Events

		public event EventHandlerSelectChange SelectionChange
		{
			add {onSelectionChange  += value;}
			remove {this.onSelectionChange -= value;}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// The source is created only once. Later calls replace Where only when sWhere is non-null,
		/// so passing null reloads with the previous filter.
		/// </summary>
		public void PripojData(string sWhere)
		{
			// Pokud programory DataTable jeste nexistuje, vytvorim ho
			if (sezSyntetika == null)
			{
				this.sezSyntetika = new CYVETO.WinControls.Agendy.DataProSeznam("cSyntetikaVyber", CYVETO.CYVETOFramework.Session.Current.ID);

				this.grid.ObjektProLoad	= sezSyntetika;
			}

			if (sWhere != null)
			{
				this.sezSyntetika.Where	= sWhere;
			}


			if (uzProbehRequery)
				grid.RefreshDataset();
			else
				grid.Requery();

			// Each load ends with no rows selected.
			this.grid.ClearSelection();
			uzProbehRequery = true;
		}

		public void SelectRows(string sColumn, string[] sValues)
		{
			grid.AvROGrid1.SelectRows(sColumn,sValues);
		}

		public void SelectAll()
		{
			grid.AvROGrid1.SelectAll();
		}

		public void ClearSelection()
		{
			this.grid.ClearSelection();
		}

		/// <summary>
		/// Write-only; passes the flag straight to the grid.
		/// </summary>
		public bool AllowReadFromXml
		{
			set
			{
				this.grid.AllowReadOptionFromXML = value;
			}
		}

		#endregion

		#region Property
		public bool IsMultiSelect
		{
			get
			{
				return this.isMultiSelect;
			}
			set
			{
				this.isMultiSelect		= value;
				this.grid.IsMultiSelect	= value;
			}
		}

		public bool SelectedAll
		{
			get { return this.selectedAll; }
			set { this.selectedAll = value; }
		}
		public string[] SelectedSyntetika
		{
			get { return this.selectedSyntetika; }
			set { this.selectedSyntetika = value; }
		}
		public string[] Selected
		{
			get { return this.selected; }
			set { this.selected = value; }
		}

		public void SaveSelected()
		{
			DataTable dtOznac = new DataTable();

			// With no selected rows nothing is saved. Copy gives a separate table, so the added
			// columns do not touch the grid's data.
			bool ozn = this.grid.GetSelectedRows() != null;

			if (ozn) dtOznac = this.grid.GetSelectedRows().Copy();

			if (ozn)
			{
				dtOznac.Columns.Add("sestava");
				dtOznac.Columns.Add("cislo");
				dtOznac.Columns.Add("cUzivatel_id");
				// AcceptChanges marks the copied rows Unchanged, so after the loop they are
				// Modified only by the three new values.
				dtOznac.AcceptChanges();

				for(int i=0;i<dtOznac.Rows.Count;i++)
				{
					dtOznac.Rows[i]["sestava"] = sestava;
					// Row i is paired with Selected[i], so Selected must hold at least as many
					// entries as there are selected rows, filled by the last selection change.
					dtOznac.Rows[i]["cislo"] = selected[i];
					dtOznac.Rows[i]["cUzivatel_id"] = CYVETO.CYVETOFramework.Session.Current.CUzivatel_id;
				}

				// ozn is always true at this point, since the call sits inside the ozn branch.
				CYVETO.CYVETOFramework.cSyntetikaVyberSingl_Proxy.SaveSelectedSynt(CYVETO.CYVETOFramework.Session.Current.ID, dtOznac, sestava, ozn);
			}
		}

		#endregion

	}
}
