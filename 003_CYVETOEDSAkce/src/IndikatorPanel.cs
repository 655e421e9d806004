/*
 * Hosts an indicator grid with a button strip docked to its right, and the constructor links the
 * two. The host calls Init with the shared form data. Nacti then loads the grid data once, and it
 * loads again only after ResetNacteno clears the flag. Validation, the changed table and the
 * change state all come from the grid.
 */
using System;
using System.Data;
using System.ComponentModel;
using CYVETO.WinControls;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.EDS.Akce
{
    public class IndikatorPanel : EDSFormPanel
    {
        /// <summary>
        /// Makes Nacti load the grid only once. ResetNacteno clears it so the next Nacti reloads.
        /// </summary>
        private bool nacteno = false;

        public IndikatorPanel()
        {
            InitializeComponent();
            // This has to follow InitializeComponent, because both grid fields are created there
            // and are null before it.
            gridTlacitka1.Init(null, gridIndikator1);
        }

        public override void Init(cSynchroDataFormu objDataZalozek)
        {
            base.ObjDataZalozek = objDataZalozek;
            gridIndikator1.Init(objDataZalozek.dataFormu);
        }

        public override void Nacti()
        {
            if (!nacteno)
            {
                gridIndikator1.NactiData();
                nacteno = true;
            }
        }

        public override bool ValidujHodnoty()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // The grid adds its messages to the builder. If the grid is invalid, they are shown
            // before the fixed prompt and the method returns false.
            bool isValid = gridIndikator1.ValidateAll(ref stringBuilder);
            if (!isValid)
            {
                AvMessageBox.Show(stringBuilder.ToString() + "Data nutno opravit", "Varování", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        public override T VratBusiness<T>()
        {
            // Any T other than DataTable throws before the grid is touched. If nothing has
            // changed, the method returns null instead of the table.
            if (typeof(T) != typeof(DataTable)) throw new Exception("Panel Indikátory musí vracet objekt typu DataTable");
            if (Zmeneno)
                return gridIndikator1.VratTabulku() as T;
            else return default(T);
        }

        public override bool Zmeneno
        {
            get
            {
                return gridIndikator1.Zmeneno;
            }
        }

        public void ResetNacteno()
        {
            nacteno = false;
        }

        #region Reporty
        public void NaplnReportTable(DataTable dt)
        {
            gridIndikator1.NaplnReportTable(dt);
        }
        #endregion

        public override void NastavZmeneno(bool zmeneno)
        {
            // Sets both flags, because Zmeneno reads only the grid's flag.
            base.NastavZmeneno(zmeneno);
            this.gridIndikator1.NastavZmeneno(zmeneno);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridIndikator1 = new CYVETO.EDS.Akce.GridIndikator();
            this.gridTlacitka1 = new CYVETO.EDS.Akce.GridTlacitka();
            this.SuspendLayout();
            // 
            // gridIndikator1
            // 
            this.gridIndikator1.AllowUserToDeleteRows = false;
            this.gridIndikator1.AutoResizeColumnsOnCreation = true;
            this.gridIndikator1.AutoScroll = true;
            this.gridIndikator1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridIndikator1.BackColor = System.Drawing.Color.Transparent;
            this.gridIndikator1.Bdc = null;
            this.gridIndikator1.BottomCounterColor = System.Drawing.Color.Linen;
            this.gridIndikator1.BusObjekt = null;
            this.gridIndikator1.DalsiWhere = null;
            this.gridIndikator1.DBReadOnlyColumns = null;
            this.gridIndikator1.DefaultEmptyValueForDec = 0;
            this.gridIndikator1.DefaultEmptyValueForInt32 = 0;
            this.gridIndikator1.DefaultShowDetail = false;
            this.gridIndikator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridIndikator1.EnableFancyLook = false;
            this.gridIndikator1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridIndikator1.GridHeadersColor = System.Drawing.Color.Linen;
            this.gridIndikator1.IdForXML = null;
            this.gridIndikator1.IsMultiSelect = true;
            this.gridIndikator1.Location = new System.Drawing.Point(0, 0);
            this.gridIndikator1.ModAddParams = false;
            this.gridIndikator1.Name = "gridIndikator1";
            this.gridIndikator1.NoveUkladani = false;
            this.gridIndikator1.PictureBoxProNevyplneny = null;
            this.gridIndikator1.RowsCountForAutoSizeColumns = 20;
            this.gridIndikator1.Size = new System.Drawing.Size(502, 150);
            this.gridIndikator1.SqlObjectName = null;
            this.gridIndikator1.TabIndex = 1;
            this.gridIndikator1.VsechnyVyrazy = false;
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
            this.gridTlacitka1.VsechnyVyrazy = false;
            // 
            // IndikatorPanel
            // 
            this.Controls.Add(this.gridIndikator1);
            this.Controls.Add(this.gridTlacitka1);
            this.Name = "IndikatorPanel";
            this.ResumeLayout(false);

        }
        #endregion

        private GridIndikator gridIndikator1;
        private GridTlacitka gridTlacitka1;
    }
}
