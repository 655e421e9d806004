/*
 * Shows a read-only, sortable list of actions (number and name) that a stored procedure loads, and
 * tracks which rows the user picks. PripojData builds a DataProSeznam for the procedure, sets its
 * WHERE text and reloads the grid. When the selection changes, the grid's SelectionChange runs
 * SelectionProgChanged. That method refreshes SelectedAll and Selected and passes a number on to
 * this control's own SelectionChange subscribers.
 */
using System;

using System.Windows.Forms;
using System.Data;
using CYVETO.WinControls.Agendy;
using static CYVETO.CYVETOFramework.Utils;


namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// Summary description for CiselnikAkceVyberRO.
	/// </summary>
	public class CiselnikAkceVyberRO: Custom.AvFormBasedOnUserControl
	{

		private DataProSeznam sezProg;
		public AvSeznamSCudly grid;
		private bool isMultiSelect;
		private bool selectedAll;
		private string[] selectedProg;
		private string[] selected;

		private System.ComponentModel.IContainer components;

		private int ciselnik = 0;
		private string sqlProcedureName = "isp_akce";

		private bool uzProbehRequery = false;

		public CiselnikAkceVyberRO()
		{
			//
			// Required for Windows Form Designer support
			//
			isMultiSelect = true;
			// isMultiSelect is set before InitializeComponent, which turns grid multiselect off,
			// so the next line applies it to the grid again.
			InitializeComponent();
			grid.IsMultiSelect = isMultiSelect;

			grid.ColumnMapping(
				new string[] {"evid_cis", "nazev",},
				new string[] {"Číslo", "Název",}
				);
			grid.IsMultiSelect = true;
			grid.GroupingEnabled = false;
			grid.FilterTabPageVisible = false;
			grid.FilterEnabled = false;
			// Rows are sorted by evid_cis from highest to lowest.
			grid.AvROGrid1.SetSortOrder(new string[] {"evid_cis"}, new Custom.ColumnSortOrder[] { WinControls.Custom.ColumnSortOrder.Descending });


			grid.SelectionChange += new CYVETO.WinControls.Agendy.EventHandlerAA(SelectionProgChanged);
		}

		public delegate void EventHandlerSelectChange(int iPocet);

		private EventHandlerSelectChange onSelectionChange;

		public event EventHandlerSelectChange SelectionChange 
		{
			add{onSelectionChange += value;}
			remove {onSelectionChange -= value;}
		}

		/// <summary>
		/// intPocet is the number of selected rows; SelectedAll is true when it equals the loaded
		/// row count, so an empty table with no selection also counts as all selected (0 == 0).
		/// </summary>
		private void SelectionProgChanged(int intPocet)
		{
			SelectedAll = (grid.AvROGrid1.GetDataTable().Rows.Count == intPocet);

			// These locals shadow the fields of the same names; the fields change only through the
			// Selected and SelectedProg setters below.
			string[] selected = null;
			string[] selectedProg = null;

			if (intPocet > 0)
			{
				selected = new string[intPocet];
				selectedProg = new string[intPocet];

				DataTable dataTable = grid.AvROGrid1.GetSelectedRows();

				if (dataTable != null)
				{
					for (int i = 0 ; i < dataTable.Rows.Count ; ++i)
					{
						// Each entry is the ID column of a selected row; if fewer rows come back
						// than intPocet, the remaining slots stay null.
						selected[i] = dataTable.Rows[i]["ID"].ToString() ;
					}
				}
			}

			SelectedProg = selectedProg;
			Selected = selected;

			// In multiselect mode subscribers get the selection count, otherwise the current row
			// number.
			if (onSelectionChange != null)
				if (isMultiSelect)
				{
					onSelectionChange(intPocet);
				}
				else
				{
					onSelectionChange(grid.AvROGrid1.CurrentRowNumber);
				}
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

		#region Component Designer generated code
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

		#region funkce pro zobrazeni ciselniku
		/// <summary>
		/// A Ciselnik of 89 switches the procedure to isp_akceSrovnani, and every later PripojData
		/// call on this instance keeps that switch because nothing sets the name back.
		/// </summary>
		public void PripojData(string sWhere, int Ciselnik)
		{
			ciselnik = Ciselnik;
			if (Ciselnik == 89)
			{
				sqlProcedureName = "isp_akceSrovnani";
				ciselnik = 0;
			}

			PripojData(sWhere);

		}

		public void PripojData(string sWhere)
		{

			// Each call builds a new data source, so a WHERE from an earlier call does not carry
			// over; with sWhere null and no program codes, no WHERE is set at all.
			sezProg = new WinControls.Agendy.DataProSeznam(sqlProcedureName, CYVETOFramework.Session.Current.ID);
			grid.ObjektProLoad = sezProg;

			if (sWhere != null) 
			{
				sezProg.Where = sWhere ;
			}
			else
			{
				if (selectedProg != null)
				{
					if (selectedProg.Length > 0)
					{
						// Starting from the false 1=2 lets each code be appended with or; for
						// codes A1 and O'K the text becomes 1=2 or A.prgKodyProgramPodprogram_id =
						// 'A1' or A.prgKodyProgramPodprogram_id = 'O''K', quotes doubled. If every
						// entry is null, 1=1 is used, which shows all rows.
						string whereProg = "1=2 ";
						for (int i = 0; i < selectedProg.Length; i++)
						{
							if (selectedProg[i] != null) whereProg = whereProg + "or A.prgKodyProgramPodprogram_id = '" + selectedProg[i].Replace("'", "''") + "' "; 
						}

						if (whereProg == "1=2 ")
						{
							whereProg = "1=1 ";
						}

						sezProg.Where = whereProg;
					}
				}
			}
			

			// The first load calls Requery, later loads call RefreshDataset, and any selection is
			// cleared after either one.
			if (uzProbehRequery)
				grid.RefreshDataset();
			else 
				grid.Requery();
			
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

		#endregion

		#region props
		public bool IsMultiSelect
		{
			get
			{
				return isMultiSelect;
			}
			set
			{
				// Keeps the grid's selection mode in step with the field.
				isMultiSelect = value ;
				grid.IsMultiSelect = value ;
			}
		}

		public bool SelectedAll
		{
			get
			{
				return selectedAll ; 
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
				return selectedProg ; 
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
				return selected ; 
			}
			set
			{
				selected = value ;
			}
		}

		#endregion
	}
}
