/*
 * Hosts a GridZamer grid beside a hidden button strip and loads, validates and returns its rows
 * for one project. Nacti fills the grid once, filtering the table named by cCil on eProjekt_ID.
 * Change tracking and the returned table both come from the grid itself.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using JalveVex;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Custom;
using CYVETO.EDS.Base.DDDW;

namespace CYVETO.EDS.Akce
{
    public class ZamerPanelGrid : EDSFormPanel
    {
        private GridZamer gridZamer1;
        private GridTlacitka gridTlacitka1;

        public override bool Zmeneno
        {
            get  { return gridZamer1.Zmeneno; }
        }

        private bool nacteno = false; // pro funkci Nacti

        public ZamerPanelGrid()
        {
            InitializeComponent();
            // Binds the button strip to the grid.
            gridTlacitka1.Init(null, gridZamer1);


        }
        public override void Nacti(DBGuid businessId) 
        {
            if (!this.nacteno)
            {
                cCil cil = new cCil(Session.Current.ID);

                string id;
                // A null business id falls back to the empty Guid in the filter, and when the
                // query returns no rows the grid starts with one blank row.
                id=Guid.Empty.ToString();
                if (!businessId.IsNull)
                    id = businessId.ToString();
                DataTable objects = IsDataComunication.GetTable( cil.SQLObjectName, Session.Current.ID, "eProjekt_ID ='"+id + "'",null);
                
                gridZamer1.SetDataTable(objects);

                if (objects.Rows.Count == 0)
                {
                    gridZamer1.PridatRadek();
                }

                this.nacteno = true;
            }
        }

        public override T VratBusiness<T>()
        {
            if (typeof(T) != typeof(DataTable))
            {
                throw new Exception("Panel Cile musí vracet objekt typu DataTable");
            }
            // The grid's table is returned only when it has changed; otherwise null.
            if (this.Zmeneno) return gridZamer1.VratTabulku() as T; else return null;
        }

        public override bool ValidujHodnoty()
        {
            StringBuilder sb = new StringBuilder();
            // All of ValidateAll's messages are shown together, followed by a request to correct
            // the data, and the panel then reports invalid.
            if (!gridZamer1.ValidateAll(ref sb))
            {
                AvMessageBox.Show(sb.ToString() + "Data nutno opravit", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        #region Implementace komponenty

        private void InitializeComponent()
        {
            this.gridZamer1 = new GridZamer();
            this.gridTlacitka1 = new GridTlacitka();
            this.SuspendLayout();
            // 
            // gridZamer1
            // 
            this.gridZamer1.AllowUserToDeleteRows = false;
            this.gridZamer1.AutoResizeColumnsOnCreation = true;
            this.gridZamer1.AutoScroll = true;
            this.gridZamer1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridZamer1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.gridZamer1.BackColor = System.Drawing.Color.Transparent;
            this.gridZamer1.Bdc = null;
            this.gridZamer1.BottomCounterColor = System.Drawing.Color.Linen;
            this.gridZamer1.BusObjekt = null;
            this.gridZamer1.DalsiWhere = null;
            this.gridZamer1.DBReadOnlyColumns = null;
            this.gridZamer1.DefaultColumnHeight = 21;
            this.gridZamer1.DefaultEmptyValueForDec = 0;
            this.gridZamer1.DefaultEmptyValueForInt32 = 0;
            this.gridZamer1.DefaultShowDetail = false;
            this.gridZamer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridZamer1.EnableFancyLook = false;
            this.gridZamer1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridZamer1.GridHeadersColor = System.Drawing.Color.Linen;
            this.gridZamer1.IdForXML = null;
            this.gridZamer1.IsMultiSelect = true;
            this.gridZamer1.Location = new System.Drawing.Point(0, 0);
            this.gridZamer1.ModAddParams = false;
            this.gridZamer1.Name = "gridZamer1";
            this.gridZamer1.NoveUkladani = false;
            this.gridZamer1.PictureBoxProNevyplneny = null;
            this.gridZamer1.RowsCountForAutoSizeColumns = 20;
            this.gridZamer1.Size = new System.Drawing.Size(502, 150);
            this.gridZamer1.SqlObjectName = null;
            this.gridZamer1.TabIndex = 1;
            this.gridZamer1.VsechnyVyrazy = false;
            // 
            // gridTlacitka1
            // 
            this.gridTlacitka1.BackColor = System.Drawing.Color.Transparent;
            this.gridTlacitka1.DalsiWhere = null;
            this.gridTlacitka1.Dock = System.Windows.Forms.DockStyle.Right;
            this.gridTlacitka1.Location = new System.Drawing.Point(502, 0);
            this.gridTlacitka1.ModAddParams = false;
            this.gridTlacitka1.Name = "gridTlacitka1";
            this.gridTlacitka1.PictureBoxProNevyplneny = null;
            this.gridTlacitka1.Size = new System.Drawing.Size(79, 150);
            this.gridTlacitka1.TabIndex = 0;
            this.gridTlacitka1.Visible = false;
            this.gridTlacitka1.VsechnyVyrazy = false;
            // 
            // ZamerPanelGrid
            // 
            this.Controls.Add(this.gridZamer1);
            this.Controls.Add(this.gridTlacitka1);
            this.Name = "ZamerPanelOld";
            this.ResumeLayout(false);
        }
        #endregion

    }
}
