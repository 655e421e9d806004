/*
 * A read-only code list loaded from a stored procedure into an AvSeznamSCudly grid, with single or
 * multiple row selection. The constructor maps the kod_okruh and popis columns, turns on
 * multiselect, sorts by code and subscribes to the grid's SelectionChange. PripojData builds a new
 * data source on each call, applies the optional where clause, loads with Requery the first time
 * and RefreshDataset after that, then clears the selection. On each grid selection change the
 * handler records whether every row is selected and the ID values of the selected rows, then
 * passes the count (multiselect) or the current row number (single select) to its own
 * SelectionChange subscribers.
 */
using System.Data;

namespace CYVETO.WinControls.CiselnikyVyber
{
	public class CiselnikBlokOkruhVyberRO : CYVETO.WinControls.Custom.AvFormBasedOnUserControl
	{
		private CYVETO.WinControls.Agendy.DataProSeznam sezBlokOkruh;
		public CYVETO.WinControls.Agendy.AvSeznamSCudly grid;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		public delegate void EventHandlerSelectChange(int iPocet);
		private EventHandlerSelectChange onSelectionChange;

		private bool isMultiSelect = false;
		private bool selectedAll = false;
		private string[] selectedProg = null;
		private string[] selected = null;
		private int ciselnik = 0;
		/// <summary>
		/// A call to PripojData with 89 switches this to the comparison procedure; no code path
		/// switches it back.
		/// </summary>
		private string sqlProcedureName = "isp_kodyBlokOkruh";
		#region Konstruktor a Dispose

		/// <summary>
		/// Chooses Requery for the first load and RefreshDataset for later loads.
		/// </summary>
		private bool uzProbehRequery = false;

		public CiselnikBlokOkruhVyberRO()
		{
			this.isMultiSelect = true;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// InitializeComponent sets grid.IsMultiSelect to false, so it is set back here and
			// again on the line after the column mapping.
			grid.IsMultiSelect = this.IsMultiSelect;

			this.grid.ColumnMapping(new string[]{"kod_okruh","popis"},
				new string[]{"Kód","Název"});

			this.grid.IsMultiSelect			= true;
			this.grid.GroupingEnabled		= false;
			this.grid.FilterTabPageVisible	= false;
			this.grid.FilterEnabled			= false;

			//Nastaveni Sortovani v mrizce pres DataProSeznam
			this.grid.AvROGrid1.SetSortOrder(new string[]{"kod_okruh"},
				new CYVETO.WinControls.Custom.ColumnSortOrder[] {CYVETO.WinControls.Custom.ColumnSortOrder.Ascending});

			// Pripojim se k eventu o vybrani nove radky
			this.grid.SelectionChange += new CYVETO.WinControls.Agendy.EventHandlerAA(SelectionProgChanged);
		}


		/// <summary>
		/// Metoda pro Synchronizaci vybraneho programu v mrizcich i v planovacu
		/// </summary>
		private void SelectionProgChanged(int intPocet)
		{
			// pokud je hodnot v seznamu stejne kolik pocet pak vyberu vse
			this.SelectedAll = this.grid.AvROGrid1.GetDataTable().Rows.Count == intPocet;

			// With a count of 0 both arrays stay null. Otherwise pole has the reported count as
			// its length and is filled in row order with the ID column of GetSelectedRows.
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
						pole[i]		= dtTemp.Rows[i]["ID"].ToString();
					}
				}
			}

			// Nastav hodnotu selectedProg
			this.SelectedProg = poleParam;
			this.Selected = pole;
			// Subscribers receive the selected count in multiselect mode and the current row
			// number otherwise.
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
			// CiselnikHOMVyber
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.HorniPanel,
																		  this.DolniPanel});
			this.Name = "CiselnikHOMVyber";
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
			remove {onSelectionChange -= value;}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Example: PripojData(w, 89) switches to isp_kodyBlokOkruhSrovnani, resets ciselnik to 0
		/// and loads. Any other value is stored and then reset to 0 by the load.
		/// </summary>
		public void PripojData(string sWhere, int Ciselnik)
		{
			ciselnik = Ciselnik;

			if (ciselnik == 89){
				sqlProcedureName = "isp_kodyBlokOkruhSrovnani";

				ciselnik = 0;
			}

			PripojData(sWhere);
		}

		public void PripojData(string sWhere)
		{
			// Vytvorim vzdy novy zdroj dat podle aktualni procedury
			this.sezBlokOkruh = new CYVETO.WinControls.Agendy.DataProSeznam(this.sqlProcedureName, CYVETO.CYVETOFramework.Session.Current.ID);

			// The grid is pointed at the new source on every call; with a null sWhere the source
			// keeps whatever Where DataProSeznam starts with.
			this.grid.ObjektProLoad	= sezBlokOkruh;

			if (sWhere != null)
			{
				this.sezBlokOkruh.Where	= sWhere;
			}


			if (uzProbehRequery)
				grid.RefreshDataset();
			else
				grid.Requery();

			// Each load ends with no rows selected.
			this.grid.ClearSelection();
			uzProbehRequery = true;
			ciselnik = 0;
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
				// Keeps this flag and the grid's setting in step.
				this.isMultiSelect		= value;
				this.grid.IsMultiSelect	= value;
			}
		}

		public bool SelectedAll
		{
			get { return this.selectedAll; }
			set { this.selectedAll = value; }
		}
		public string[] SelectedProg
		{
			get { return this.selectedProg; }
			set { this.selectedProg = value; }
		}
		public string[] Selected
		{
			get { return this.selected; }
			set { this.selected = value; }
		}

		#endregion

	}
}
