/*
 * User control listing stredisko records in a grid for selection. PripojData must be called to
 * create the data source and load rows, filtered by a where clause and a Syntetika parameter. Each
 * selection change refreshes Selected with the chosen IDs and raises SelectionChange. SaveSelected
 * sends the selected rows tagged with Sestava through the proxy, and VybraneCisla and
 * GetFilterCriteria turn the selection into text.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using System.Data;
namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// Výběr středisek ze seznamu.
	/// </summary>
    public class CiselnikStrediskaVyber : AvFormBasedOnUserControl
	{
        /// <summary>
        /// Created lazily on the first PripojData call; its Where and AdditionalParms decide what
        /// the grid loads.
        /// </summary>
        private DataProSeznam sezStrediska;
		private System.ComponentModel.IContainer components;
        public AvSeznamSCudly grid;
        public event EventHandlerSelectChange SelectionChange;

        #region propfield
        bool isMultiSelect;
        bool selectedAll;
        string[] selectedStrediska;
        string[] selected;

        /// <summary>
        /// The setter also pushes the value to the grid so both stay in step.
        /// </summary>
        public bool IsMultiSelect
        {
            get { return isMultiSelect; }
            set
            {
                isMultiSelect = value;
                grid.IsMultiSelect = value;
            }
        }

        public bool SelectedAll
        {
            get { return selectedAll; }
            set { selectedAll = value; }
        }

        public string[] SelectedStrediska
        {
            get { return selectedStrediska; }
            set { selectedStrediska = value; }
        }

        public string[] Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        private string sestava = null;
        public string Sestava
        {
            get { return sestava; }
            set { sestava = value; }
        }
        #endregion

		public CiselnikStrediskaVyber()
		{
            isMultiSelect = true;
            InitializeComponent();
            grid.IsMultiSelect = isMultiSelect; // musi byt pred ColumnMapping
            grid.ColumnMapping(new string[] { "cislo", "nazev", }, new string[] { "Číslo střediska", "Název" });
            // The grid ends up multi-select whatever the field holds. Filtering and grouping are
            // switched off, overriding the designer values.
            grid.IsMultiSelect = true;
            grid.GroupingEnabled = false;
			grid.FilterTabPageVisible = false;
            grid.FilterEnabled = false;

            grid.SelectionChange += new EventHandlerAA(SelectionStrediskaChanged);

		}

        /// <summary>
        /// Vraci informace o value aktualni selekce
        /// </summary>
        /// <param name="intPocet"></param>
        private void SelectionStrediskaChanged(int intPocet)
        {
            // True when the selected count equals the row count. For example, 5 of 5 rows gives
            // true, and an empty grid with 0 selected also gives true.
            SelectedAll = (grid.AvROGrid1.GetDataTable().Rows.Count == intPocet);

            string[] newValues = null;
            string[] newValues2 = null;
            // With nothing selected, both Selected and SelectedStrediska become null.
            if (intPocet > 0)
            {
                newValues = new string[intPocet];
                newValues2 = new string[intPocet];
                DataTable dt = grid.AvROGrid1.GetSelectedRows();
                if (dt != null)
                {
                    // IDs are filled in the order of the selected-rows table; SaveSelected relies
                    // on this order.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        newValues[i] = dt.Rows[i]["ID"].ToString();
                    }
                }
            }
            SelectedStrediska = newValues2;
            Selected = newValues;
            // In multi-select mode subscribers receive the selected count; otherwise they receive
            // the current row number.
            if (SelectionChange != null)
            if (isMultiSelect)
            {
                SelectionChange(intPocet);
            }
            else
            {
                SelectionChange(grid.AvROGrid1.CurrentRowNumber);
            }
        }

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
            // CiselnikStrediskaVyber
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.HorniPanel,
            this.DolniPanel});
            this.Name = "CiselnikStrediskaVyber";
            this.Size = new System.Drawing.Size(232, 400);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// uzProbehRequery chooses between the first Requery and later RefreshDataset calls.
        /// oldSyntetika holds the last parameter value, used to detect changes.
        /// </summary>
        private bool uzProbehRequery = false;
        private string oldSyntetika = null;
        private string wsSyntetika = null;

        /// <summary>
        /// Receives either a selection count or a row number, depending on IsMultiSelect.
        /// </summary>
        public delegate void EventHandlerSelectChange(int iPocet);

        /// <summary>
        /// Reloads only on the first call, when sSyntetika differs from the previous call, or when
        /// sWhere differs from the current Where.
        /// </summary>
        public void PripojData(string sWhere, string sSyntetika)
        {
            wsSyntetika = sSyntetika;

            bool jeZivy = false;
            if (sezStrediska == null)
            {
                sezStrediska = new DataProSeznam("cStrediskaVyber", Session.Current.ID);
                grid.ObjektProLoad = sezStrediska;
                jeZivy = true;
            }

            if (jeZivy || sSyntetika != oldSyntetika || sezStrediska.Where != sWhere)
            {
                oldSyntetika = sSyntetika;

                Hashtable additionalParps = new Hashtable();
                additionalParps.Add("Syntetika", sSyntetika);
                // AdditionalParms is replaced by a table holding only Syntetika.
                sezStrediska.AdditionalParms.Clear();
                sezStrediska.AdditionalParms = additionalParps;

                // A null sWhere keeps the previously set Where.
                if (sWhere != null)
                {
                    sezStrediska.Where = sWhere;
                }

                // The first load uses Requery and later ones RefreshDataset. The selection is
                // cleared after every reload, so old selections do not carry over.
                if (uzProbehRequery)
                    grid.RefreshDataset();
                else
                    grid.Requery();

                grid.ClearSelection();

                uzProbehRequery = true;
            }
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

        /// <summary>
        /// Works on a copy of the selected rows and sends nothing when none are selected.
        /// cStredisko_id is taken from Selected by row index, so Selected must match the current
        /// selection's row order.
        /// </summary>
        public void SaveSelected()
        {
            var dt = new DataTable();
            var hasSelectedRows = (grid.GetSelectedRows() != null);
            if (hasSelectedRows) dt = grid.GetSelectedRows().Copy();
            if (hasSelectedRows)
            {
                dt.Columns.Add("sestava");
                dt.Columns.Add("cStredisko_id");
                dt.Columns.Add("cUzivatel_id");
                // Committing right after adding the columns leaves rows Unchanged, so filling the
                // three values below marks them Modified.
                dt.AcceptChanges();
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["sestava"] = sestava;
                    dt.Rows[i]["cStredisko_id"] = selected[i];
                    dt.Rows[i]["cUzivatel_id"] = Session.Current.CUzivatel_id;
                }
                cStrediskaVyberSingl_Proxy.SaveSelectedStred(Session.Current.ID, dt, sestava, hasSelectedRows);
            }
        }

        public string VybraneCisla
        {
            get
            {
                // Starts and ends with a pipe and strips spaces from each cislo. For example,
                // selected "31 2" and "450" give "|312|450|"; no selection gives just "|".
                var cisla = "|";
                var dt = grid.GetSelectedRows();
                if (dt == null) return cisla;
                var iPocetRadku = dt.Rows.Count;
                for (var index = 0; index < iPocetRadku; index++)
                    cisla += dt.Rows[index]["cislo"].ToString().Replace(" ", "") + "|";
                return cisla;
            }
        }

        public string GetFilterCriteria()
        {
            var filtr = VybraneCisla; // řetězec ve tvaru "|312|313301|313303|4411|4412|4413|44111|44131|44132|44161|450|9500|"
            // A lone pipe means no selection and yields an empty string. Otherwise the outer pipes
            // are cut and inner ones become commas: "|312|450|" gives "Střediska: 312, 450".
            if (filtr == "|") return "";
            var stred = "Střediska: " + filtr.Substring(1, filtr.Length - 2).Replace("|", ", ");
            return stred;
        }
    }
}
