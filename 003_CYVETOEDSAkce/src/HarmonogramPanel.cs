/*
 * Tab panel that hosts a schedule grid with a side button bar and forwards loading, change
 * tracking, validation and report filling to that grid. Init hands the grid the form data, and
 * Nacti loads the grid only once until ResetNacteno clears the flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Akce
{
    public class HarmonogramPanel : EDSFormPanel
    {
        private GridHarmonogram gridHarmonogram1;
        private GridTlacitka gridTlacitka1;
        //vlaječka za to aby nenaše na stejnou tabulku vícekrát
        private bool nacteno = false;
        //reset vlaječky nacteno
        public void ResetNacteno()
        {
            nacteno = false;
        }
        //vlastnost změněno
        public override bool Zmeneno
        {
            get
            {
                // Change state comes from the grid rather than from the base field, so edits made
                // in the grid count.
                return gridHarmonogram1.Zmeneno;
            }
        }

        public override void NastavZmeneno(bool zmeneno)
        {
            // OnZmeneno is raised through the base first, then the grid's own state is set to
            // match.
            base.NastavZmeneno(zmeneno);
            gridHarmonogram1.NastavZmeneno(zmeneno);
        }
        //inicializace
        public override void Init(cSynchroDataFormu objDataZalozek)
        {
            ObjDataZalozek = objDataZalozek;
            // A null argument throws here, because its dataFormu is read.
            gridHarmonogram1.Init(objDataZalozek.dataFormu);
        }

        public HarmonogramPanel() 
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates both controls.
            gridTlacitka1.Init(null, gridHarmonogram1);
        }
        public void VyhazejSystemove()
        {
            gridHarmonogram1.VyhazejSystemove();
        }
        /// <summary>
        /// Načtení systémovách tabulek a jejich záznamů a naplnění do integrálních hodnot
        /// </summary>
        public override void Nacti()
        {
            if (!nacteno)
            {
                gridHarmonogram1.NactiData();
                nacteno = true;

            }
        }
        //Naplneni pripravene tabulky daty z Gridu
        public void NaplnReportTable(DataTable dt)
        {
            gridHarmonogram1.NaplnReportTable(dt);
        }

        public override T VratBusiness<T>()
        {
            // Only DataTable is supported; when nothing has changed, null is returned instead of
            // the table.
            if (typeof(T) != typeof(DataTable)) throw new Exception("Panel Harmonogram musí vracet objekt typu DataTable");
            if (Zmeneno) return gridHarmonogram1.VratTabulku() as T;
            return default(T);
        }

        public override bool ValidujHodnoty()
        {
            StringBuilder chyba = new StringBuilder();
            // On failure all collected messages are shown together in one box before false is
            // returned.
            if (!gridHarmonogram1.ValidateAll(ref chyba))
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show(
                    chyba.ToString() + "Data nutno opravit",
                    "Varování", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridHarmonogram1 = new CYVETO.EDS.Akce.GridHarmonogram();
            this.gridTlacitka1 = new CYVETO.EDS.Akce.GridTlacitka();
            this.SuspendLayout();
            // 
            // gridHarmonogram1
            // 
            this.gridHarmonogram1.AllowUserToDeleteRows = false;
            this.gridHarmonogram1.AutoResizeColumnsOnCreation = true;
            this.gridHarmonogram1.AutoScroll = true;
            this.gridHarmonogram1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridHarmonogram1.BackColor = System.Drawing.Color.OldLace;
            this.gridHarmonogram1.Bdc = null;
            this.gridHarmonogram1.BottomCounterColor = System.Drawing.Color.OldLace;
            this.gridHarmonogram1.BusObjekt = null;
            this.gridHarmonogram1.DBReadOnlyColumns = null;
            this.gridHarmonogram1.DefaultDecimalPlaces = 3;
            this.gridHarmonogram1.DefaultEmptyValueForDec = 0;
            this.gridHarmonogram1.DefaultEmptyValueForInt32 = 0;
            this.gridHarmonogram1.DefaultShowDetail = false;
            this.gridHarmonogram1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHarmonogram1.EnableFancyLook = false;
            this.gridHarmonogram1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridHarmonogram1.GridHeadersColor = System.Drawing.Color.OldLace;
            this.gridHarmonogram1.IdForXML = null;
            this.gridHarmonogram1.IsMultiSelect = true;
            this.gridHarmonogram1.Location = new System.Drawing.Point(0, 0);
            this.gridHarmonogram1.ModAddParams = false;
            this.gridHarmonogram1.Name = "gridHarmonogram1";
            this.gridHarmonogram1.NoveUkladani = false;
            this.gridHarmonogram1.PictureBoxProNevyplneny = null;
            this.gridHarmonogram1.RowsCountForAutoSizeColumns = 20;
            this.gridHarmonogram1.Size = new System.Drawing.Size(499, 150);
            this.gridHarmonogram1.SqlObjectName = null;
            this.gridHarmonogram1.TabIndex = 1;
            this.gridHarmonogram1.VsechnyVyrazy = false;
            // 
            // gridTlacitka1
            // 
            this.gridTlacitka1.BackColor = System.Drawing.Color.Transparent;
            this.gridTlacitka1.Dock = System.Windows.Forms.DockStyle.Right;
            this.gridTlacitka1.Location = new System.Drawing.Point(499, 0);
            this.gridTlacitka1.ModAddParams = false;
            this.gridTlacitka1.Name = "gridTlacitka1";
            this.gridTlacitka1.PictureBoxProNevyplneny = null;
            this.gridTlacitka1.Size = new System.Drawing.Size(82, 150);
            this.gridTlacitka1.TabIndex = 0;
            this.gridTlacitka1.VsechnyVyrazy = false;
            // 
            // HarmonogramPanel
            // 
            this.Controls.Add(this.gridHarmonogram1);
            this.Controls.Add(this.gridTlacitka1);
            this.Name = "HarmonogramPanel";
            this.Size = new System.Drawing.Size(581, 150);
            this.ResumeLayout(false);

        }
        #endregion
        
    }
}
