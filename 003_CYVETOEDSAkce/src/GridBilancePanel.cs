/*
 * Hosts a GridBilance grid beside a right-docked button column and passes most public calls
 * straight to that grid. The panel keeps two pieces of its own state: a once-only load flag that
 * Nacti sets and ResetNacteno clears, and the button column's designer width, saved so setReadOnly
 * can collapse and restore it. Change tracking, validation and the returned table all come from
 * the grid. The panel itself adds a warning box when validation fails, and a type check plus a
 * change test when handing back data.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Akce
{
    public class GridBilancePanel : EDSFormPanel
    {
        private IsPanel isPanel1;
        private IsPanel isPanelPravy;
        private AvButton isButtonUlozit;
        private AvButton isButtonSmazat;
        private AvButton isButtonPridatRok;
        private AvButton isButtonPridat;

        public void ResetNacteno()
        {
            // Clears the once-only flag so the next Nacti call loads the table into the grid
            // again.
            nacteno = false;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int AktualniRok
        {
            get { return gridBilance2.AktualniRok; }
            set { gridBilance2.AktualniRok = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MinRok
        {
            get { return gridBilance2.MinRok; }
            set { gridBilance2.MinRok = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxRok
        {
            get { return gridBilance2.MaxRok; }
            set { gridBilance2.MaxRok = value; }
        }

        /// <summary>
        /// Unlike setReadOnly, this setter only disables the whole panel and leaves the button
        /// column at its current width.
        /// </summary>
        public bool  ReadOnly
        {
            get
            {
                return gridBilance2.ReadOnly;
            }
            set
            {
                gridBilance2.ReadOnly = value;
                this.Enabled = !value;
            }
        }

        public bool IsInvest
        {
            get { return gridBilance2.IsInvest; }
            set { gridBilance2.IsInvest = value; }
        }

        /// <summary>
        /// Set by the first Nacti call; while it is true, later Nacti calls do nothing.
        /// </summary>
        bool nacteno = false;
        private GridBilance gridBilance2 = null;

        /// <summary>
        /// Width of the button column read after InitializeComponent (87 from the designer layout),
        /// put back by setReadOnly(false).
        /// </summary>
        private int panelWidth = 0;
        private System.ComponentModel.Container components = null;

        public GridBilancePanel()
        {
            // Must run first: gridBilance2 is null until InitializeComponent creates it, so
            // reading the width or calling Init earlier would fail.
            InitializeComponent();
            
            panelWidth = isPanelPravy.Size.Width;
            InitGridBilance();
            gridBilance2.Init();
        }

        public void vynulujCastky()
        {
            gridBilance2.vynulujCastky();
        }

        /// <summary>
        /// Repeats the grid setup done in the constructor and, only at run time rather than in the
        /// designer, loads grid data by passing a null string converted to DBGuid.
        /// </summary>
        public void Init(AgendaIsprofinBase aAgenda , GridBilance gridBilance)
        {
            InitGridBilance();
            gridBilance2.Init();

            if (Sys.SharedFramework.NotDesignMode)
            {
                gridBilance2.NactiData((DBGuid)(string)null);
            }
        }


        public override void Init(cSynchroDataFormu objDataZalozek)
        {
            gridBilance2.Init(objDataZalozek);
        }

        public override bool Zmeneno
        {
            get
            {
                return gridBilance2.Zmeneno;
            }
        }

        /// <summary>
        /// Sets the flag on both the base panel and the grid, because Zmeneno reads only the grid's
        /// value.
        /// </summary>
        public override void NastavZmeneno(bool zmeneno)
        {
            base.NastavZmeneno(zmeneno);
            gridBilance2.NastavZmeneno(zmeneno);
        }


        public int VratPocetRadku()
        {
            return gridBilance2.VratPocetRadku();
        }

        /// <summary>
        /// Also collapses the button column: true sets its width to 0, false restores panelWidth,
        /// for example 87 from the designer layout.
        /// </summary>
        public void setReadOnly(bool RO)
        {
            gridBilance2.ReadOnly = RO;
            if(!RO) this.isPanelPravy.Width = panelWidth;
            else this.isPanelPravy.Width = 0;
            
            this.Enabled = !RO;
            
        }
       

        /// <summary>
        /// Disposes of resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializace gridu s bilancí
        /// </summary>
        private void InitGridBilance()
        {
        }
        #region Kód vygenerovaný pomocí Návrháře Windows Form

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.isPanel1 = new CYVETO.EDS.Base.IsPanel();
            this.gridBilance2 = new CYVETO.EDS.Akce.GridBilance();
            this.isPanelPravy = new CYVETO.EDS.Base.IsPanel();
            this.isButtonPridat = new CYVETO.WinControls.Basic.AvButton();
            this.isButtonUlozit = new CYVETO.WinControls.Basic.AvButton();
            this.isButtonSmazat = new CYVETO.WinControls.Basic.AvButton();
            this.isButtonPridatRok = new CYVETO.WinControls.Basic.AvButton();
            this.isPanel1.SuspendLayout();
            this.isPanelPravy.SuspendLayout();
            this.SuspendLayout();
            // 
            // isPanel1
            // 
            this.isPanel1.Controls.Add(this.gridBilance2);
            this.isPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.isPanel1.Location = new System.Drawing.Point(0, 0);
            this.isPanel1.Name = "isPanel1";
            this.isPanel1.Size = new System.Drawing.Size(548, 180);
            this.isPanel1.TabIndex = 0;
            // 
            // gridBilance2
            // 
            this.gridBilance2.AktualniRok = 2008;
            this.gridBilance2.AllowUserToDeleteRows = true;
            this.gridBilance2.AutoResizeColumnsOnCreation = true;
            this.gridBilance2.AutoScroll = true;
            this.gridBilance2.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.gridBilance2.Bdc = null;
            this.gridBilance2.BottomCounterColor = System.Drawing.Color.BlanchedAlmond;
            this.gridBilance2.BusObjekt = null;
            this.gridBilance2.DBReadOnlyColumns = null;
            this.gridBilance2.DefaultEmptyValueForDec = ((object)(0));
            this.gridBilance2.DefaultEmptyValueForInt32 = ((object)(0));
            this.gridBilance2.DefaultShowDetail = false;
            this.gridBilance2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBilance2.EnableFancyLook = false;
            this.gridBilance2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridBilance2.GridHeadersColor = System.Drawing.Color.BlanchedAlmond;
            this.gridBilance2.IsInvest = true;
            this.gridBilance2.IsMultiSelect = true;
            this.gridBilance2.Location = new System.Drawing.Point(0, 0);
            this.gridBilance2.ModAddParams = false;
            this.gridBilance2.Name = "gridBilance2";
            this.gridBilance2.NoveUkladani = false;
            this.gridBilance2.PictureBoxProNevyplneny = null;
            this.gridBilance2.ReadOnly = false;
            this.gridBilance2.RowsCountForAutoSizeColumns = 20;
            this.gridBilance2.Size = new System.Drawing.Size(548, 180);
            this.gridBilance2.SqlObjectName = null;
            this.gridBilance2.TabIndex = 0;
            this.gridBilance2.VsechnyVyrazy = false;
            // 
            // isPanelPravy
            // 
            this.isPanelPravy.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.isPanelPravy.Controls.Add(this.isButtonPridat);
            this.isPanelPravy.Controls.Add(this.isButtonUlozit);
            this.isPanelPravy.Controls.Add(this.isButtonSmazat);
            this.isPanelPravy.Controls.Add(this.isButtonPridatRok);
            this.isPanelPravy.Dock = System.Windows.Forms.DockStyle.Right;
            this.isPanelPravy.Location = new System.Drawing.Point(548, 0);
            this.isPanelPravy.Name = "isPanelPravy";
            this.isPanelPravy.Size = new System.Drawing.Size(87, 180);
            this.isPanelPravy.TabIndex = 1;
            // 
            // isButtonPridat
            // 
            this.isButtonPridat.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.isButtonPridat.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.isButtonPridat.Location = new System.Drawing.Point(8, 8);
            this.isButtonPridat.Name = "isButtonPridat";
            this.isButtonPridat.Size = new System.Drawing.Size(64, 23);
            this.isButtonPridat.TabIndex = 4;
            this.isButtonPridat.Text = "Přidat";
            this.isButtonPridat.TriTecky = false;
            this.isButtonPridat.Click += new System.EventHandler(this.isButtonPridat_Click);
            // 
            // isButtonUlozit
            // 
            this.isButtonUlozit.Location = new System.Drawing.Point(8, 104);
            this.isButtonUlozit.Name = "isButtonUlozit";
            this.isButtonUlozit.Size = new System.Drawing.Size(64, 23);
            this.isButtonUlozit.TabIndex = 3;
            this.isButtonUlozit.Text = "Uložit";
            this.isButtonUlozit.TriTecky = false;
            this.isButtonUlozit.Visible = false;
            this.isButtonUlozit.Click += new System.EventHandler(this.isButton4_Click);
            // 
            // isButtonSmazat
            // 
            this.isButtonSmazat.Location = new System.Drawing.Point(8, 72);
            this.isButtonSmazat.Name = "isButtonSmazat";
            this.isButtonSmazat.Size = new System.Drawing.Size(64, 23);
            this.isButtonSmazat.TabIndex = 2;
            this.isButtonSmazat.Text = "Smazat";
            this.isButtonSmazat.TriTecky = false;
            this.isButtonSmazat.Click += new System.EventHandler(this.isButton3_Click);
            // 
            // isButtonPridatRok
            // 
            this.isButtonPridatRok.Location = new System.Drawing.Point(8, 40);
            this.isButtonPridatRok.Name = "isButtonPridatRok";
            this.isButtonPridatRok.Size = new System.Drawing.Size(64, 23);
            this.isButtonPridatRok.TabIndex = 1;
            this.isButtonPridatRok.Text = "Přidat rok";
            this.isButtonPridatRok.TriTecky = false;
            this.isButtonPridatRok.Click += new System.EventHandler(this.isButton2_Click);
            // 
            // GridBilancePanel
            // 
            this.Controls.Add(this.isPanel1);
            this.Controls.Add(this.isPanelPravy);
            this.Name = "GridBilancePanel";
            this.Size = new System.Drawing.Size(635, 180);
            this.isPanel1.ResumeLayout(false);
            this.isPanelPravy.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Přidat rok adds a year, Smazat deletes a row, and the hidden Uložit button reloads grid
        /// data with a null DBGuid.
        /// </summary>
        private void isButton2_Click(object sender, EventArgs e)
        {
            gridBilance2.PridatRok();
        }

        private void isButton4_Click(object sender, EventArgs e)
        {
            gridBilance2.NactiData((DBGuid)(string)null);
        }

        private void isButton3_Click(object sender, EventArgs e)
        {
            gridBilance2.SmazatRadek();
        }

        private void isButtonPridat_Click(object sender, EventArgs e)
        {
            Pridej();
        }

        #region Public metody

        public void Uloz()
        {
            gridBilance2.UlozData();
        }

        /// <summary>
        /// Pøidá jeden radek bilance
        /// </summary>
        public void Pridej()
        {
            gridBilance2.PridatRadek();
        }

        /// <summary>
        /// The grid appends its messages to protokol; on failure they are shown followed by a fixed
        /// warning, and false is returned.
        /// </summary>
        public override bool ValidujHodnoty()
        {
            StringBuilder protokol = new StringBuilder();
            if (!gridBilance2.ValidateAll(ref protokol))
            {
                AvMessageBox.Show(protokol.ToString() + "Data nutno opravit", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            else
                return true; ;
        }

        public void NaplnReportTable(System.Data.DataTable dt)
        {
            gridBilance2.NaplnReportTable(dt);
        }

        /// <summary>
        /// Loads dt for years aminRok to amaxRok on the first call only; later calls are ignored
        /// until ResetNacteno.
        /// </summary>
        public void Nacti(DataTable dt, int aminRok, int amaxRok)
        {
            if (!nacteno)
            {
                gridBilance2.Nacti(dt, aminRok, amaxRok);
                nacteno = true;
            }
        }
        #endregion

        /// <summary>
        /// Accepts only T = DataTable and throws for any other type; returns the grid's table when
        /// something changed, and null when nothing did.
        /// </summary>
        public override T VratBusiness<T>()
        {
             if(typeof(T) != typeof(DataTable)) throw new Exception("Panel Bilance musí vracet objekt typu DataTable");

             if (this.Zmeneno)
             {
                 return gridBilance2.VratTabulku() as T;
             }
             else
                 return null;
        }

        public bool ValidateAll(ref StringBuilder protokol)
        {
            return gridBilance2.ValidateAll(ref protokol);
        }

       #endregion

       public void Prenacti()
       {
           gridBilance2.Prenacti();
       }
    }
}
