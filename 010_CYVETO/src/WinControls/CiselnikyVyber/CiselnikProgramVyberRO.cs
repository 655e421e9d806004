/*
 * Shows a read-only, multi-select list of program and subprogram codes loaded through a stored
 * procedure. The caller sets CBlokOkruh_id if needed and then calls PripojData, which builds a new
 * DataProSeznam, loads or refreshes the grid and clears its selection. When the user changes the
 * selection, the grid's SelectionChange handler copies the chosen IDs and names into Selected and
 * SelectedProg and sets SelectedAll. Only after that does it raise this control's own
 * SelectionChange, so handlers can read those properties.
 */
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using static CYVETO.WinControls.Custom.DropDownSeznam;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Agendy;
using CYVETO.CYVETOFramework;


namespace CYVETO.WinControls.CiselnikyVyber
{
	public class CiselnikProgramVyberRO : AvFormBasedOnUserControl
	{
		private DataProSeznam sezProg;
		public AvSeznamSCudly grid;
		private System.ComponentModel.IContainer components = null;
		public event EventHandlerSelectChange SelectionChange;
		private bool isMultiSelect;
		private bool selectedAll;
		private string[] selectedProg;
		private string[] selected;
		private int ciselnik = 0;
		/// <summary>
		/// Procedure used by PripojData; PripojData(sWhere, 89) replaces it with the comparison
		/// variant for the rest of this instance's life, since nothing here sets it back.
		/// </summary>
		private string sqlProcedureName = "isp_prgKodyProgramPodprogram";
		/// <summary>
		/// Stays false until the first PripojData, which uses Requery; every later load calls
		/// RefreshDataset instead.
		/// </summary>
		private bool uzProbehRequery = false;
		/// <summary>
		/// Passed to the procedure as the cBlokOkruh_id parameter on each load; a null value is
		/// passed as it is.
		/// </summary>
		private string cBlokOkruh_id = null;

		public CiselnikProgramVyberRO()
		{
			isMultiSelect = true;

			// The settings below must follow InitializeComponent, because grid is created there
			// with single select, filtering and grouping turned on; these lines override that.
			InitializeComponent();

			grid.IsMultiSelect = isMultiSelect ;
			grid.ColumnMapping(new string[] { "kod_programPodprogram", "nazev" }, new string[] { "Kód", "Název" });
			grid.IsMultiSelect = true;
			grid.GroupingEnabled = false;
			grid.FilterTabPageVisible= false;

			grid.FilterEnabled = false;
			// Rows are sorted by code in ascending order.
			grid.AvROGrid1.SetSortOrder(new string[] { "kod_programPodprogram" }, new ColumnSortOrder[] { ColumnSortOrder.Ascending });
			grid.SelectionChange += new EventHandlerAA(SelectionProgChanged);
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

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grid = new CYVETO.WinControls.Agendy.AvSeznamSCudly(components);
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

		//volani vyberu z ciselniku s nastavenim where podminky
		public void PripojData(string sWhere, int Ciselnik)
		{
			ciselnik = Ciselnik;
			// Code 89 switches to the comparison procedure; any other value keeps the procedure
			// already in use.
			if (Ciselnik == 89)
			{
				sqlProcedureName ="isp_prgKodyProgramPodprogramSrovnani";
				ciselnik = 0;
			}
			PripojData(sWhere);
		}
		public string CBlokOkruh_id
		{
			get
			{
				return cBlokOkruh_id;			
			}
			set
			{
				cBlokOkruh_id = value;
			}
		}
		/// <summary>
		/// Each call builds a fresh data source, so a change to CBlokOkruh_id takes effect only on
		/// the next call. A null sWhere leaves Where as DataProSeznam sets it.
		/// </summary>
		public void PripojData(string sWhere)
		{
			Hashtable hash = new Hashtable();
			hash.Add("cBlokOkruh_id", cBlokOkruh_id);

			sezProg = new DataProSeznam(sqlProcedureName, Session.Current.ID);
			sezProg.AdditionalParms = hash;
			grid.ObjektProLoad = sezProg;
			if (sWhere != null)
				sezProg.Where = sWhere;

			if (uzProbehRequery)
				grid.RefreshDataset();
			else
				grid.Requery();
			// The selection is cleared after every load, so rows chosen earlier are not kept.
			grid.ClearSelection();
			uzProbehRequery = true;
			ciselnik = 0;
			

		}
		public void SelectRows(string sColumn, string[] sValues)	
		{
			grid.AvROGrid1.SelectRows(sColumn, sValues);
		}
		public void SelectAll()		
		{
			grid.AvROGrid1.SelectAll();
		}	

		public void ClearSelection()
		{
			grid.ClearSelection();
		}

		private void SelectionProgChanged(int intPocet)
		{
			// This is true only when every loaded row is selected, for example 12 selected out of
			// 12 rows; 0 selected out of 0 rows also gives true.
			SelectedAll = (grid.AvROGrid1.GetDataTable().Rows.Count == intPocet);

			string[] region = null;
			string[] regionPopis = null;

			// With nothing selected, both arrays stay null rather than empty.
			if (intPocet > 0)
			{
				region = new string[intPocet];
				regionPopis = new string[intPocet];
				DataTable pom = grid.AvROGrid1.GetSelectedRows();
				if (pom != null)
					for (int i = 0; i < pom.Rows.Count; i++)
					{
						// ID goes to Selected and nazev goes to SelectedProg, in the order
						// GetSelectedRows returns the rows.
						region[i] = pom.Rows[i]["ID"].ToString();
						regionPopis[i] = pom.Rows[i]["nazev"].ToString();
					}
			}

			SelectedProg = regionPopis;
			
				Selected = region;
			
			// Raised after the properties are updated; the argument is the selected count in
			// multi-select mode and the current row number otherwise.
			if (SelectionChange != null)
				if (isMultiSelect)
					SelectionChange(intPocet);
				else
					SelectionChange(grid.AvROGrid1.CurrentRowNumber);
		}

		/// <summary>
		/// Keeps the field and the grid in step; the field decides which value SelectionChange
		/// passes.
		/// </summary>
		public bool IsMultiSelect
		{
			get
			{
				return isMultiSelect;
			}
			set
			{
				isMultiSelect = value;
				grid.IsMultiSelect = value;
			}
		}


		public bool SelectedAll
		{
			get
			{
				return selectedAll;
			}
			set
			{
				selectedAll = value ;
			}
		}

		public string[] SelectedProg
		{
			get
			{
				return selectedProg;
			}
			set
			{
				selectedProg = value ;
			}
		}

		

		public string[] Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value ;
			}
		}

		/// <summary>
		/// iPocet is either a count or a row number, depending on IsMultiSelect.
		/// </summary>
		public delegate void EventHandlerSelectChange(int iPocet);
	}
}
