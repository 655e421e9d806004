/*
 * Shows a read-only, multi-select grid of codes (columns kod_zdroj and popis) loaded through a
 * stored procedure, and reports which rows the user picked. A caller first calls PripojData, which
 * builds a DataProSeznam for the current procedure name and session and loads the grid. Later
 * calls refresh instead of requerying, and every call clears the selection. Each grid selection
 * change runs SelectionProgChanged, which copies the ID column of the selected rows into Selected,
 * updates SelectedAll and then raises SelectionChange. Both PripojData overloads share
 * sqlProcedureName, so a procedure switch made by one of them stays in effect for all later loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.CiselnikyVyber
{
    /// <summary>
    /// Summary description for CiselnikZdrojVyberRO.
    /// </summary>
    public class CiselnikZdrojVyberRO : AvFormBasedOnUserControl
    {
        #region promenne
        #region Designer variables
        /// <summary>
        /// Load source handed to the grid; PripojData replaces it with a new instance on every
        /// call.
        /// </summary>
        private DataProSeznam sezZdroj;
        public AvSeznamSCudly grid;
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// The argument is the number of selected rows in multi-select mode, or the grid's current
        /// row number otherwise.
        /// </summary>
        public delegate void EventHandlerSelectChange(int iPocet);
        public event EventHandlerSelectChange SelectionChange;
        private bool isMultiSelect = false, selectedAll = false;
        private string[] selectedProg = null, selected = null;
        private int ciselnik = 0;
        #endregion

        #region properties
        /// <summary>
        /// Procedure used by the next PripojData call; PripojData(string, int) can replace it, and
        /// nothing in this class sets it back.
        /// </summary>
        private string sqlProcedureName = "isp_kodyZdroj";
        #endregion

        public CiselnikZdrojVyberRO()
        {
            // Set before InitializeComponent. The designer code leaves this field alone but sets
            // grid.IsMultiSelect to false, so the lines below push the field value back onto the
            // grid.
            this.isMultiSelect = true;

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.grid.IsMultiSelect = isMultiSelect;

           // název kolonky, titulek kolonky
            this.grid.ColumnMapping(new string[] {"kod_zdroj", "popis"}, new string[] {"Kód", "Název"});
            this.grid.IsMultiSelect = true;

            // These override the designer's true values for GroupingEnabled and FilterEnabled, so
            // they must stay after InitializeComponent or the designer defaults would win.
            this.grid.GroupingEnabled = false;
            this.grid.FilterTabPageVisible = false;
            this.grid.FilterEnabled = false;

            this.grid.AvROGrid1.SetSortOrder(new string[] {"kod_zdroj"},
                new ColumnSortOrder[] {ColumnSortOrder.Ascending});

            // Hooked only after all grid setup; the handler receives the selected-row count from
            // the grid.
            this.grid.SelectionChange += new EventHandlerAA(this.SelectionProgChanged);
        }

        // pres proxy radek zpet
        private void SelectionProgChanged(int intPocet)
        {
            // True when every row is selected, e.g. 5 rows with intPocet 5; an empty table with
            // intPocet 0 also gives true.
            this.SelectedAll = (this.grid.AvROGrid1.GetDataTable().Rows.Count == intPocet);

            string[] poleTemp = null;
            // to aby se neporusil pripadny odber pres delegate
            string[] poleTemp2 = null;

            // Pokud je radku alespon 1
            if (intPocet > 0)
            {
                poleTemp = new String[intPocet];
                poleTemp2 = new String[intPocet];
                System.Data.DataTable dtSel = this.grid.AvROGrid1.GetSelectedRows();
                if (dtSel != null)
                {
                    for (int i = 0; i < dtSel.Rows.Count; ++i)
                    {
                        // Selected carries the ID column of each selected row, not the displayed
                        // kod_zdroj, in the order GetSelectedRows returns them.
                        poleTemp[i] = dtSel.Rows[i]["ID"].ToString();
                    }
                }
            }

            this.SelectedProg = poleTemp2;
            this.Selected = poleTemp;
            // Raised only when there is a subscriber; the argument depends on the isMultiSelect
            // field, not on the grid's own setting.
            if (SelectionChange != null)
                if (this.isMultiSelect)
                {
                    SelectionChange(intPocet);
                }
                else
                {
                    SelectionChange(this.grid.AvROGrid1.CurrentRowNumber);
                }
        }


        #region Designer code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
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
        #endregion

        #region public metody
        public void PripojData(string sWhere, int Ciselnik)
        {
            ciselnik = Ciselnik;
            // Value 89 switches the procedure for this load and for every later one; ciselnik ends
            // up zeroed either way by the overload called below.
            if (Ciselnik == 89)
            {
                sqlProcedureName = "isp_kodyZdrojSrovnani";
                ciselnik = 0;
            }
            PripojData(sWhere);
        }
        #endregion

        /// <summary>
        /// Records that the grid has been loaded once, so later PripojData calls use RefreshDataset
        /// instead of Requery.
        /// </summary>
        bool uzProbehRequery = false;

        #region public metody
        public void PripojData(string sWhere)
        {

            // A new load object per call, tied to the current session ID, so a Where set by an
            // earlier call is not carried over.
            this.sezZdroj = new DataProSeznam(this.sqlProcedureName, CYVETO.CYVETOFramework.Session.Current.ID);
            this.grid.ObjektProLoad = this.sezZdroj;

            // Null leaves the Where of the fresh DataProSeznam at its default.
            if (sWhere != null)
            {
                sezZdroj.Where = sWhere;
            }

            if (uzProbehRequery)
                this.grid.RefreshDataset();
            else
                this.grid.Requery();
            // Clearing after every load drops any earlier selection; callers restore one with
            // SelectRows if needed.
            grid.ClearSelection();

            uzProbehRequery = true;

            ciselnik = 0;                   // po prvním kliknutí již ciselnik nemusím řešit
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
        #region public properties
        [DefaultValue(false)]
        public bool IsMultiSelect
        {
            get { return isMultiSelect; }
            set 
            {
                // Keeps the field and the grid in step; SelectionProgChanged reads the field to
                // decide what SelectionChange receives.
                isMultiSelect = value;
                grid.IsMultiSelect = value;
            }
        }


        /// <summary>
        /// Hidden from the designer and from serialization; SelectionProgChanged sets it on each
        /// selection change.
        /// </summary>
        [Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            EditorBrowsable(EditorBrowsableState.Never),
            Bindable(false),]
        public bool SelectedAll
        {
            get { return selectedAll; }
            set { selectedAll = value; }
        }

        [Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            EditorBrowsable(EditorBrowsableState.Never),
            Bindable(false),]
        public string[] SelectedProg
        {
            get { return selectedProg; }
            set { selectedProg = value; }
        }

        /// <summary>
        /// IDs of the selected rows as strings, or null when nothing is selected; overwritten on
        /// each selection change.
        /// </summary>
        [Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            EditorBrowsable(EditorBrowsableState.Never),
            Bindable(false),]
        public string[] Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        #endregion
    }
}
