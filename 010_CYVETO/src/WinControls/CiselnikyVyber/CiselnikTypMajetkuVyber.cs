/*
 * Shows a multi-select list of asset types filled from a DataTable that the caller supplies.
 * PripojData shows the table and clears the selection. Each selection change in the grid copies
 * the kod and popis values of the selected rows into Selected and SelectedPopis, sets SelectedAll,
 * and then raises SelectionChange with the selected count.
 */
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using static CYVETO.WinControls.Custom.DropDownSeznam;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;


namespace CYVETO.WinControls.CiselnikyVyber
{
	public class CiselnikTypMajetkuVyber : AvFormBasedOnUserControl
	{
		private AvSeznamSCudly grid;
		private System.ComponentModel.IContainer components = null;
		public event EventHandlerSelectChange SelectionChange;
		private bool selectedAll;
		private string[] selectedPopis;
		private string[] selected;

		public CiselnikTypMajetkuVyber()
		{
			// Any exception during setup is caught and ignored, so the control is still created
			// but the grid may keep the designer's single-select setting.
			try
			{
				InitializeComponent();
	
				// Only druh and popis are shown, but SelectionTypChanged reads the kod column, so
				// the supplied table must contain kod as well.
				grid.ColumnMapping(new string[] {"druh", "popis" }, new string[] { "Druh", "Popis" });
				grid.IsMultiSelect = true;
				grid.GroupingEnabled = false;
				grid.FilterTabPageVisible= false; 
				grid.FilterEnabled = false;
				grid.SelectionChange += new EventHandlerAA(SelectionTypChanged);
			}
			catch
			{}
		}
		private void SelectionTypChanged(int intPocet)
		{
			// This is true only when the selected count equals the number of loaded rows.
			SelectedAll = (grid.AvROGrid1.GetDataTable().Rows.Count == intPocet);

			string[] region = null;
			string[] regionPopis = null;

			// With no selection, Selected and SelectedPopis become null, not empty arrays.
			if (intPocet > 0)
			{
				region = new string[intPocet];
				regionPopis = new string[intPocet];
				DataTable pom = grid.AvROGrid1.GetSelectedRows();
				if (pom != null)
					for (int i = 0; i < pom.Rows.Count; i++)
					{
						region[i] = pom.Rows[i]["kod"].ToString();
						regionPopis[i] = pom.Rows[i]["popis"].ToString();
					}
			}

			Selected = region;
			
			SelectedPopis = regionPopis;
			
			// Raised after Selected and SelectedPopis are set, so handlers can read them.
			if (SelectionChange != null)
				SelectionChange(intPocet);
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
			this.DolniPanel.Location = new System.Drawing.Point(0, 488);
			this.DolniPanel.Size = new System.Drawing.Size(264, 8);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.grid});
			this.HorniPanel.Size = new System.Drawing.Size(264, 488);
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.CheckBoxColumns = null;
			this.grid.IsMultiSelect = false;
			this.grid.ItemForDoubleClick = null;
			this.grid.LoadKeyValue = null;
			this.grid.Name = "grid";
			this.grid.ObjektProLoad = null;
			this.grid.ObjektProSynchronizaci = null;
			this.grid.Size = new System.Drawing.Size(264, 488);
			this.grid.TabIndex = 0;
			// 
			// CiselnikTypMajetkuVyber
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.HorniPanel,
																		  this.DolniPanel});
			this.Name = "CiselnikTypMajetkuVyber";
			this.Size = new System.Drawing.Size(264, 496);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		public void PripojData(DataTable dt)
		{
			grid.AvROGrid1.SetDataTable(dt, true);
			// A newly attached table always starts with nothing selected.
			grid.ClearSelection();
		}	

		public void SelectAll()
		{
			grid.AvROGrid1.SelectAll();
		}	
	
		public void ClearSelection()
		{
			grid.ClearSelection();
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
		public void SelectRows(string sColumn, string[] sValues)	
		{
			grid.AvROGrid1.SelectRows(sColumn, sValues);
		}
		public string[] SelectedPopis
		{
			get
			{
				return selectedPopis;
			}
			set
			{
				selectedPopis = value ;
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
		public delegate void EventHandlerSelectChange(int iPocet);
	}
}
