/*
 * Hosts the editing form for one project record: a tab control whose pages each carry a panel,
 * with all panels sharing one cSynchroDataFormu object that carries the project and participant
 * ids and links the two balance grids. The constructor creates the panels, calls Init on each with
 * the shared object and subscribes to their change events. Tab contents load lazily when a tab is
 * selected, or all at once on open, copy and check. SaveForm runs CheckControl, collects each
 * panel's data and hands it to caMain.DataFormu.UlozData, and UdalostMenu routes menu commands
 * (save, copy, open, send, state, connection test, check, print, about) to the matching private
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Utils;
using System.ComponentModel;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Formulář dotačního titulu
    /// </summary>
    public class frmEDS : frmIsprofinAkceUPBase, IDetailForm
    {
        private AvTabControl avTab;
        private TabPage tabHarmonogram;
        private TabPage tabZamer;
        private TabPage tabParametry;
        private TabPage tabFinancniBilance;
        private PictureBox pictureBox1;
        private AvGroupBox avGroupBox5;
        private GridBilancePanel gridBilancePanelInvest;
        private AvGroupBox avGroupBox6;
        private GridBilancePanel gridBilancePanelNeinvest;
        private HarmonogramPanel harmonogramPanel1;
        private AvGroupBox avGroupBox8;
        private AvGroupBox avGroupBox7;
        private AvGroupBox avGroupBox9;
        private AvGroupBox avGroupBox10;
        private TabPage tabPoznamky;
        private AvGroupBox avGroupBox11;
        private AvPanel avPanelHarmoHorni;
        private AvPanel avPanelHarmoDolni;
        private AvPanel avPanelZamerDolni;
        private AvPanel avPanelZamerHorni;
        private AvPanel avPanelPoznamkaDolni;
        private AvPanel avPanelProTab;
        private AvPanel avPanelProObrazek;
        private AvPanel avPanelParametryDolni;
        private AvPanel avPanelParametryHorni;
        private AvPanel avPanelBilanceHorni;
        private AvPanel avPanelBilanceDolni;
        private AvSplitter avSplitter1;
        private AvPanel avPanel1;
        private AvPanel avPanelPoznamkaHorni;
        private AvLabel avLabel8;
        private AvLabel avLabel9;
        private AvLabel avLabel10;
        private AvLabel avLabel11;
        private ZamerPanel zamerPanel1;
        private ParametrPavel parametrPavel1;
        private TabPage tabZakladniInformace;
        /// <summary>
        /// Shared state object passed to every panel's Init; SaveForm writes the id returned by
        /// UlozData back into it, and Nacti fills its ids and codes from the selected row.
        /// </summary>
        private cSynchroDataFormu objDataZalozek = new cSynchroDataFormu();
        private TabPage tabUcastnik;
        private UcastnikPanel ucastnikPanel1;
        private TabPage tabIdentifikace;
        private ProjektPanel projektPanel1;
        /// <summary>
        /// Filled in the constructor with every change-reporting panel, so change subscriptions and
        /// NastavZmeneno calls can be applied to all panels in one loop; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private List<EDSFormPanel> _panely;
        private ZakladniInfoPanel zakladniInfoPanel1;
        private TabPage tabIndikatory;
        private IndikatorPanel indikatorPanel1;
        private AnalogClock analogClock1;
        private AvGroupBox avGroupBox1;
        private AvLabel avLabel4;
        /// <summary>
        /// Decides in OtevriSoubor whether the current file names are set aside and cleared before
        /// a file is opened; UdalostMenu raises it only for the length of an OPEN command.
        /// </summary>
        private bool otvitaniSouboruPovoleno = false;
        /// <summary>
        /// Sticky flag set by efp_OnZmeneno; cleared only after a successful SaveForm, and read
        /// when closing and before COPY to decide whether to offer saving.
        /// </summary>
        private bool _zmeneno=false;
        private Label label2;
        private Label label1;

        private PoznamkaPanel poznamkaPanel;

        /// <summary>
        /// Write-only switch so outside code can allow file opening before the form is first
        /// entered, where frmEDS_Enter calls OtevriSoubor.
        /// </summary>
        public bool OtvitaniSouboruPovoleno
        {
            set { otvitaniSouboruPovoleno = value; }
        }
        public frmEDS(AgendaIsprofinBase Agenda) : base(Agenda)
        {
            InitializeComponent();
            // Outside standalone-form mode the save button gets the extra "save without closing"
            // and "copy" items; in that mode the first tab is removed instead.
            if (!CYVETOAplication.Instance.BezimJakoFormular())
            {
                doplnitMultifunkcniTlacitko();
            }
            else
            {
                vyhoditPrvniZalozku();
            } 
            // Picks the banner bitmap by application identifier; for any other identifier
            // pictureBox1 keeps the image set by InitializeComponent.
            switch (CYVETOAplication.Instance.ApplicationIdentifier)
            {
                case CYVETOAplication.ApplicationIdentifierEnum.EDS:
                case CYVETOAplication.ApplicationIdentifierEnum.EDSiSKKOV:
                    pictureBox1.Image = IcoManager.LoadBitmapFromResource("EDSImages", "EDS_lista.jpg");
                    break;
                case CYVETOAplication.ApplicationIdentifierEnum.SMVS:
                case CYVETOAplication.ApplicationIdentifierEnum.SMVSiSKKOV:
                    pictureBox1.Image = IcoManager.LoadBitmapFromResource("EDSImages", "SMVS_lista.jpg");
                    break;
            }
            analogClock1.BackgroundImage = IcoManager.LoadBitmapFromResource("EDSImages", "Pod_hodiny.jpg");

            // Both ids start as fresh DBGuid values before any panel Init, so panels see empty ids
            // until Nacti or a save assigns real ones.
            objDataZalozek.eProjektID = new DBGuid();
            objDataZalozek.eProjektUcastnikID = new DBGuid();
            gridBilancePanelNeinvest.IsInvest = false;

            // When running without a database the lookups are read later instead, in the "load
            // everything" branch of nactiZalozku.
            if (!Sys.AvTrace.BezimBezDatabaze)
                ReadLookups();

            // The shared object must know both grids before their Init calls, since each grid is
            // initialised with that same object.
            objDataZalozek.bilance.GridBilancePanelI = gridBilancePanelInvest;
            objDataZalozek.bilance.GridBilancePanelN = gridBilancePanelNeinvest;

            objDataZalozek.FrmNaKteremLezim = this;

            gridBilancePanelInvest.Init(objDataZalozek);
            gridBilancePanelNeinvest.Init(objDataZalozek);

            // Both grids start on the same year, taken from caMain.Rok.
            gridBilancePanelInvest.AktualniRok = caMain.Rok;
            gridBilancePanelNeinvest.AktualniRok = gridBilancePanelInvest.AktualniRok;
            projektPanel1.Init(objDataZalozek);
            // The participant panel gets the hosting form before its Init, matching what the
            // shared object receives a few lines earlier.
            ucastnikPanel1.FrmNaKteremLezim = this;
            ucastnikPanel1.Init(objDataZalozek);
            zamerPanel1.Init(objDataZalozek);
            poznamkaPanel.Init(objDataZalozek);
            harmonogramPanel1.Init(objDataZalozek);
            parametrPavel1.Init(objDataZalozek);
            indikatorPanel1.Init(objDataZalozek);

            // The order here is the order the loops below and in SaveForm, kopiruj and ulozitNaWeb
            // visit the panels; each entry's OnZmeneno is wired to efp_OnZmeneno.
            _panely = new List<EDSFormPanel>();
            _panely.Add(poznamkaPanel);
            _panely.Add(harmonogramPanel1);
            _panely.Add(indikatorPanel1);
            _panely.Add(parametrPavel1);
            _panely.Add(zamerPanel1);
            _panely.Add(ucastnikPanel1);
            _panely.Add(projektPanel1);
            _panely.Add(gridBilancePanelInvest);
            _panely.Add(gridBilancePanelNeinvest);
            _panely.Add(zakladniInfoPanel1);

            foreach (EDSFormPanel efp in _panely)
            {
                efp.OnZmeneno += new EDSFormPanel.MeniSe(efp_OnZmeneno);
            }
        }

        /// <summary>
        /// Standalone-form layout: drops the basic-info tab, hides "save and add", and hides the
        /// bottom panel, giving its height to the top panel (for example a top panel 400 high and a
        /// bottom one 40 high leave a 440-high top panel), then opens the identification tab with
        /// required fields highlighted.
        /// </summary>
        private void vyhoditPrvniZalozku()
        {
            this.avTab.Controls.Remove(this.tabZakladniInformace);
            this.btnUloz.ItemUlozAPridej.Visible = false;
            this.DolniPanel.Visible = false;
            this.HorniPanel.Size = new Size(this.HorniPanel.Size.Width, this.HorniPanel.Size.Height+this.DolniPanel.Size.Height);
            this.avTab.SelectTab(tabIdentifikace);
            ZvyrazniPovinne(this.projektPanel1, true);
        }
        /// <summary>
        /// Reuses two existing menu items of the save button under new captions and handlers:
        /// ItemUlozitASchvalit becomes "save without closing" and ItemVyparuj becomes "copy".
        /// </summary>
        private void doplnitMultifunkcniTlacitko()
        {
            this.btnUloz.ItemUlozitASchvalit.Visible = true;
            this.btnUloz.ItemUlozitASchvalit.Enabled = true;
            this.btnUloz.ItemUlozitASchvalit.Text = "Uložit bez uzavření";
            this.btnUloz.ItemUlozitASchvalit.Click += new EventHandler(
                    ItemUlozNezavirej_Click);
            this.btnUloz.ItemVyparuj.Visible = true;
            this.btnUloz.ItemVyparuj.Enabled = true;
            this.btnUloz.ItemVyparuj.Text = "Kopírovat";
            this.btnUloz.ItemVyparuj.Click += new EventHandler(
                ItemKopiruj_Click);
        }

        /// <summary>
        /// The OR makes the flag sticky: a panel reporting true then false leaves it true, and only
        /// SaveForm resets it.
        /// </summary>
        void efp_OnZmeneno(bool zmeneno)
        {
            _zmeneno = _zmeneno || zmeneno;
        }
        #region VisualInheritance friend

        /// <summary>
        /// Asks about saving only in standalone-form mode and only when something changed;
        /// answering Yes with a failed save cancels the close, answering No closes without saving.
        /// </summary>
        internal void frmEDS_ClosingForm(object sender, CancelEventArgs e)
        {
            if (CYVETOAplication.Instance.BezimJakoFormular())
            {
                if (_zmeneno)
                {
                    if (AvMessageBox.Show("Uložit data formuláře?", "Otázka",
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        == DialogResult.Yes)
                    {
                        if (!SaveForm())
                            e.Cancel = true;
                    }
                }
            }
        }

        #endregion

        #region Visual Studio generated code

        /// <summary>
        /// Parameterless constructor used by the designer; it builds the controls only, so no panel
        /// gets Init, no change handler is wired and _panely stays null.
        /// </summary>
        public frmEDS() : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }


        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the designer components; base.Dispose always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (frmEDS));
            avTab = new AvTabControl();
            tabZakladniInformace = new TabPage();
            zakladniInfoPanel1 = new ZakladniInfoPanel();
            tabIdentifikace = new TabPage();
            projektPanel1 = new ProjektPanel();
            tabUcastnik = new TabPage();
            ucastnikPanel1 = new UcastnikPanel();
            tabHarmonogram = new TabPage();
            avPanelHarmoDolni = new AvPanel();
            harmonogramPanel1 = new HarmonogramPanel();
            avPanelHarmoHorni = new AvPanel();
            avGroupBox8 = new AvGroupBox();
            avLabel8 = new AvLabel();
            tabZamer = new TabPage();
            avPanelZamerDolni = new AvPanel();
            zamerPanel1 = new ZamerPanel();
            avPanelZamerHorni = new AvPanel();
            avGroupBox7 = new AvGroupBox();
            avLabel9 = new AvLabel();
            tabIndikatory = new TabPage();
            indikatorPanel1 = new IndikatorPanel();
            avGroupBox1 = new AvGroupBox();
            avLabel4 = new AvLabel();
            tabParametry = new TabPage();
            avPanelParametryDolni = new AvPanel();
            parametrPavel1 = new ParametrPavel();
            avPanelParametryHorni = new AvPanel();
            avGroupBox9 = new AvGroupBox();
            avLabel10 = new AvLabel();
            tabFinancniBilance = new TabPage();
            avPanel1 = new AvPanel();
            avGroupBox5 = new AvGroupBox();
            gridBilancePanelInvest = new GridBilancePanel();
            avSplitter1 = new AvSplitter();
            avPanelBilanceDolni = new AvPanel();
            avGroupBox6 = new AvGroupBox();
            gridBilancePanelNeinvest = new GridBilancePanel();
            avPanelBilanceHorni = new AvPanel();
            avGroupBox10 = new AvGroupBox();
            avLabel11 = new AvLabel();
            tabPoznamky = new TabPage();
            avPanelPoznamkaHorni = new AvPanel();
            avGroupBox11 = new AvGroupBox();
            avPanelPoznamkaDolni = new AvPanel();
            poznamkaPanel = new PoznamkaPanel();
            pictureBox1 = new PictureBox();
            avPanelProObrazek = new AvPanel();
            label2 = new Label();
            label1 = new Label();
            analogClock1 = new AnalogClock();
            avPanelProTab = new AvPanel();
            DolniPanel.SuspendLayout();
            HorniPanel.SuspendLayout();
            avTab.SuspendLayout();
            tabZakladniInformace.SuspendLayout();
            tabIdentifikace.SuspendLayout();
            tabUcastnik.SuspendLayout();
            tabHarmonogram.SuspendLayout();
            avPanelHarmoDolni.SuspendLayout();
            avPanelHarmoHorni.SuspendLayout();
            avGroupBox8.SuspendLayout();
            tabZamer.SuspendLayout();
            avPanelZamerDolni.SuspendLayout();
            avPanelZamerHorni.SuspendLayout();
            avGroupBox7.SuspendLayout();
            tabIndikatory.SuspendLayout();
            avGroupBox1.SuspendLayout();
            tabParametry.SuspendLayout();
            avPanelParametryDolni.SuspendLayout();
            avPanelParametryHorni.SuspendLayout();
            avGroupBox9.SuspendLayout();
            tabFinancniBilance.SuspendLayout();
            avPanel1.SuspendLayout();
            avGroupBox5.SuspendLayout();
            avPanelBilanceDolni.SuspendLayout();
            avGroupBox6.SuspendLayout();
            avPanelBilanceHorni.SuspendLayout();
            avGroupBox10.SuspendLayout();
            tabPoznamky.SuspendLayout();
            avPanelPoznamkaHorni.SuspendLayout();
            avPanelPoznamkaDolni.SuspendLayout();
            ((ISupportInitialize) (pictureBox1)).BeginInit();
            avPanelProObrazek.SuspendLayout();
            avPanelProTab.SuspendLayout();
            SuspendLayout();
            // 
            // btnUloz
            // 
            resources.ApplyResources(btnUloz, "btnUloz");
            // 
            // btnZrus
            // 
            resources.ApplyResources(btnZrus, "btnZrus");
            // 
            // DolniPanel
            // 
            resources.ApplyResources(DolniPanel, "DolniPanel");
            // 
            // HorniPanel
            // 
            resources.ApplyResources(HorniPanel, "HorniPanel");
            HorniPanel.BackColor = Color.Transparent;
            HorniPanel.Controls.Add(avPanelProTab);
            HorniPanel.Controls.Add(avPanelProObrazek);
            // 
            // avTab
            // 
            avTab.Controls.Add(tabZakladniInformace);
            avTab.Controls.Add(tabIdentifikace);
            avTab.Controls.Add(tabUcastnik);
            avTab.Controls.Add(tabHarmonogram);
            avTab.Controls.Add(tabZamer);
            avTab.Controls.Add(tabIndikatory);
            avTab.Controls.Add(tabParametry);
            avTab.Controls.Add(tabFinancniBilance);
            avTab.Controls.Add(tabPoznamky);
            resources.ApplyResources(avTab, "avTab");
            avTab.Name = "avTab";
            avTab.SelectedIndex = 0;
            avTab.Selected += new TabControlEventHandler(avTab_Selected);
            // 
            // tabZakladniInformace
            // 
            tabZakladniInformace.BackColor = Color.Transparent;
            tabZakladniInformace.Controls.Add(zakladniInfoPanel1);
            resources.ApplyResources(tabZakladniInformace, "tabZakladniInformace");
            tabZakladniInformace.Name = "tabZakladniInformace";
            tabZakladniInformace.UseVisualStyleBackColor = true;
            // 
            // zakladniInfoPanel1
            // 
            resources.ApplyResources(zakladniInfoPanel1, "zakladniInfoPanel1");
            zakladniInfoPanel1.DalsiWhere = null;
            zakladniInfoPanel1.ModAddParams = false;
            zakladniInfoPanel1.Name = "zakladniInfoPanel1";
            zakladniInfoPanel1.PictureBoxProNevyplneny = null;
            zakladniInfoPanel1.VsechnyVyrazy = false;
            // 
            // tabIdentifikace
            // 
            tabIdentifikace.BackColor = Color.PaleGoldenrod;
            tabIdentifikace.Controls.Add(projektPanel1);
            resources.ApplyResources(tabIdentifikace, "tabIdentifikace");
            tabIdentifikace.Name = "tabIdentifikace";
            tabIdentifikace.UseVisualStyleBackColor = true;
            // 
            // projektPanel1
            // 
            projektPanel1.DalsiWhere = null;
            resources.ApplyResources(projektPanel1, "projektPanel1");
            projektPanel1.ModAddParams = false;
            projektPanel1.Name = "projektPanel1";
            projektPanel1.PictureBoxProNevyplneny = null;
            projektPanel1.ReadingLookUp = false;
            projektPanel1.VsechnyVyrazy = false;
            // 
            // tabUcastnik
            // 
            tabUcastnik.BackColor = Color.PaleGoldenrod;
            tabUcastnik.Controls.Add(ucastnikPanel1);
            resources.ApplyResources(tabUcastnik, "tabUcastnik");
            tabUcastnik.Name = "tabUcastnik";
            tabUcastnik.UseVisualStyleBackColor = true;
            // 
            // ucastnikPanel1
            // 
            ucastnikPanel1.DalsiWhere = null;
            resources.ApplyResources(ucastnikPanel1, "ucastnikPanel1");
            ucastnikPanel1.ModAddParams = false;
            ucastnikPanel1.Name = "ucastnikPanel1";
            ucastnikPanel1.PictureBoxProNevyplneny = null;
            ucastnikPanel1.VsechnyVyrazy = false;
            // 
            // tabHarmonogram
            // 
            tabHarmonogram.BackColor = Color.OldLace;
            tabHarmonogram.Controls.Add(avPanelHarmoDolni);
            tabHarmonogram.Controls.Add(avPanelHarmoHorni);
            resources.ApplyResources(tabHarmonogram, "tabHarmonogram");
            tabHarmonogram.Name = "tabHarmonogram";
            tabHarmonogram.UseVisualStyleBackColor = true;
            // 
            // avPanelHarmoDolni
            // 
            avPanelHarmoDolni.Controls.Add(harmonogramPanel1);
            resources.ApplyResources(avPanelHarmoDolni, "avPanelHarmoDolni");
            avPanelHarmoDolni.Name = "avPanelHarmoDolni";
            // 
            // harmonogramPanel1
            // 
            resources.ApplyResources(harmonogramPanel1, "harmonogramPanel1");
            harmonogramPanel1.DalsiWhere = null;
            harmonogramPanel1.ModAddParams = false;
            harmonogramPanel1.Name = "harmonogramPanel1";
            harmonogramPanel1.PictureBoxProNevyplneny = null;
            harmonogramPanel1.VsechnyVyrazy = false;
            // 
            // avPanelHarmoHorni
            // 
            avPanelHarmoHorni.Controls.Add(avGroupBox8);
            resources.ApplyResources(avPanelHarmoHorni, "avPanelHarmoHorni");
            avPanelHarmoHorni.Name = "avPanelHarmoHorni";
            // 
            // avGroupBox8
            // 
            resources.ApplyResources(avGroupBox8, "avGroupBox8");
            avGroupBox8.Controls.Add(avLabel8);
            avGroupBox8.Name = "avGroupBox8";
            avGroupBox8.TabStop = false;
            // 
            // avLabel8
            // 
            resources.ApplyResources(avLabel8, "avLabel8");
            avLabel8.Name = "avLabel8";
            // 
            // tabZamer
            // 
            tabZamer.BackColor = Color.Linen;
            tabZamer.Controls.Add(avPanelZamerDolni);
            tabZamer.Controls.Add(avPanelZamerHorni);
            resources.ApplyResources(tabZamer, "tabZamer");
            tabZamer.Name = "tabZamer";
            tabZamer.UseVisualStyleBackColor = true;
            // 
            // avPanelZamerDolni
            // 
            resources.ApplyResources(avPanelZamerDolni, "avPanelZamerDolni");
            avPanelZamerDolni.Controls.Add(zamerPanel1);
            avPanelZamerDolni.Name = "avPanelZamerDolni";
            // 
            // zamerPanel1
            // 
            resources.ApplyResources(zamerPanel1, "zamerPanel1");
            zamerPanel1.DalsiWhere = null;
            zamerPanel1.ModAddParams = false;
            zamerPanel1.Name = "zamerPanel1";
            zamerPanel1.PictureBoxProNevyplneny = null;
            zamerPanel1.VsechnyVyrazy = false;
            // 
            // avPanelZamerHorni
            // 
            avPanelZamerHorni.Controls.Add(avGroupBox7);
            resources.ApplyResources(avPanelZamerHorni, "avPanelZamerHorni");
            avPanelZamerHorni.Name = "avPanelZamerHorni";
            // 
            // avGroupBox7
            // 
            resources.ApplyResources(avGroupBox7, "avGroupBox7");
            avGroupBox7.Controls.Add(avLabel9);
            avGroupBox7.Name = "avGroupBox7";
            avGroupBox7.TabStop = false;
            // 
            // avLabel9
            // 
            resources.ApplyResources(avLabel9, "avLabel9");
            avLabel9.Name = "avLabel9";
            // 
            // tabIndikatory
            // 
            tabIndikatory.Controls.Add(indikatorPanel1);
            tabIndikatory.Controls.Add(avGroupBox1);
            resources.ApplyResources(tabIndikatory, "tabIndikatory");
            tabIndikatory.Name = "tabIndikatory";
            tabIndikatory.UseVisualStyleBackColor = true;
            // 
            // indikatorPanel1
            // 
            resources.ApplyResources(indikatorPanel1, "indikatorPanel1");
            indikatorPanel1.DalsiWhere = null;
            indikatorPanel1.ModAddParams = false;
            indikatorPanel1.Name = "indikatorPanel1";
            indikatorPanel1.PictureBoxProNevyplneny = null;
            indikatorPanel1.VsechnyVyrazy = false;
            // 
            // avGroupBox1
            // 
            resources.ApplyResources(avGroupBox1, "avGroupBox1");
            avGroupBox1.Controls.Add(avLabel4);
            avGroupBox1.Name = "avGroupBox1";
            avGroupBox1.TabStop = false;
            // 
            // avLabel4
            // 
            resources.ApplyResources(avLabel4, "avLabel4");
            avLabel4.Name = "avLabel4";
            // 
            // tabParametry
            // 
            tabParametry.BackColor = Color.AntiqueWhite;
            tabParametry.Controls.Add(avPanelParametryDolni);
            tabParametry.Controls.Add(avPanelParametryHorni);
            resources.ApplyResources(tabParametry, "tabParametry");
            tabParametry.Name = "tabParametry";
            tabParametry.UseVisualStyleBackColor = true;
            // 
            // avPanelParametryDolni
            // 
            avPanelParametryDolni.Controls.Add(parametrPavel1);
            resources.ApplyResources(avPanelParametryDolni, "avPanelParametryDolni");
            avPanelParametryDolni.Name = "avPanelParametryDolni";
            // 
            // parametrPavel1
            // 
            resources.ApplyResources(parametrPavel1, "parametrPavel1");
            parametrPavel1.DalsiWhere = null;
            parametrPavel1.ModAddParams = false;
            parametrPavel1.Name = "parametrPavel1";
            parametrPavel1.PictureBoxProNevyplneny = null;
            parametrPavel1.VsechnyVyrazy = false;
            // 
            // avPanelParametryHorni
            // 
            avPanelParametryHorni.Controls.Add(avGroupBox9);
            resources.ApplyResources(avPanelParametryHorni, "avPanelParametryHorni");
            avPanelParametryHorni.Name = "avPanelParametryHorni";
            // 
            // avGroupBox9
            // 
            resources.ApplyResources(avGroupBox9, "avGroupBox9");
            avGroupBox9.Controls.Add(avLabel10);
            avGroupBox9.Name = "avGroupBox9";
            avGroupBox9.TabStop = false;
            // 
            // avLabel10
            // 
            resources.ApplyResources(avLabel10, "avLabel10");
            avLabel10.Name = "avLabel10";
            // 
            // tabFinancniBilance
            // 
            tabFinancniBilance.BackColor = Color.BlanchedAlmond;
            tabFinancniBilance.Controls.Add(avPanel1);
            tabFinancniBilance.Controls.Add(avSplitter1);
            tabFinancniBilance.Controls.Add(avPanelBilanceDolni);
            tabFinancniBilance.Controls.Add(avPanelBilanceHorni);
            resources.ApplyResources(tabFinancniBilance, "tabFinancniBilance");
            tabFinancniBilance.Name = "tabFinancniBilance";
            tabFinancniBilance.UseVisualStyleBackColor = true;
            // 
            // avPanel1
            // 
            avPanel1.Controls.Add(avGroupBox5);
            resources.ApplyResources(avPanel1, "avPanel1");
            avPanel1.Name = "avPanel1";
            // 
            // avGroupBox5
            // 
            avGroupBox5.Controls.Add(gridBilancePanelInvest);
            resources.ApplyResources(avGroupBox5, "avGroupBox5");
            avGroupBox5.Name = "avGroupBox5";
            avGroupBox5.TabStop = false;
            // 
            // gridBilancePanelInvest
            // 
            gridBilancePanelInvest.DalsiWhere = null;
            resources.ApplyResources(gridBilancePanelInvest, "gridBilancePanelInvest");
            gridBilancePanelInvest.IsInvest = true;
            gridBilancePanelInvest.ModAddParams = false;
            gridBilancePanelInvest.Name = "gridBilancePanelInvest";
            gridBilancePanelInvest.PictureBoxProNevyplneny = null;
            gridBilancePanelInvest.ReadOnly = false;
            gridBilancePanelInvest.VsechnyVyrazy = false;
            // 
            // avSplitter1
            // 
            avSplitter1.CaraVykreslovani = AvSplitter.CaraVykreslovaniEnum.bezObrysu;
            resources.ApplyResources(avSplitter1, "avSplitter1");
            avSplitter1.Name = "avSplitter1";
            avSplitter1.TabStop = false;
            // 
            // avPanelBilanceDolni
            // 
            avPanelBilanceDolni.BackColor = Color.BlanchedAlmond;
            avPanelBilanceDolni.Controls.Add(avGroupBox6);
            resources.ApplyResources(avPanelBilanceDolni, "avPanelBilanceDolni");
            avPanelBilanceDolni.Name = "avPanelBilanceDolni";
            // 
            // avGroupBox6
            // 
            avGroupBox6.Controls.Add(gridBilancePanelNeinvest);
            resources.ApplyResources(avGroupBox6, "avGroupBox6");
            avGroupBox6.Name = "avGroupBox6";
            avGroupBox6.TabStop = false;
            // 
            // gridBilancePanelNeinvest
            // 
            gridBilancePanelNeinvest.DalsiWhere = null;
            resources.ApplyResources(gridBilancePanelNeinvest, "gridBilancePanelNeinvest");
            gridBilancePanelNeinvest.IsInvest = false;
            gridBilancePanelNeinvest.ModAddParams = false;
            gridBilancePanelNeinvest.Name = "gridBilancePanelNeinvest";
            gridBilancePanelNeinvest.PictureBoxProNevyplneny = null;
            gridBilancePanelNeinvest.ReadOnly = false;
            gridBilancePanelNeinvest.VsechnyVyrazy = false;
            // 
            // avPanelBilanceHorni
            // 
            avPanelBilanceHorni.Controls.Add(avGroupBox10);
            resources.ApplyResources(avPanelBilanceHorni, "avPanelBilanceHorni");
            avPanelBilanceHorni.Name = "avPanelBilanceHorni";
            // 
            // avGroupBox10
            // 
            avGroupBox10.Controls.Add(avLabel11);
            resources.ApplyResources(avGroupBox10, "avGroupBox10");
            avGroupBox10.Name = "avGroupBox10";
            avGroupBox10.TabStop = false;
            // 
            // avLabel11
            // 
            resources.ApplyResources(avLabel11, "avLabel11");
            avLabel11.Name = "avLabel11";
            // 
            // tabPoznamky
            // 
            tabPoznamky.BackColor = Color.Linen;
            tabPoznamky.Controls.Add(avPanelPoznamkaHorni);
            tabPoznamky.Controls.Add(avPanelPoznamkaDolni);
            resources.ApplyResources(tabPoznamky, "tabPoznamky");
            tabPoznamky.Name = "tabPoznamky";
            tabPoznamky.UseVisualStyleBackColor = true;
            // 
            // avPanelPoznamkaHorni
            // 
            resources.ApplyResources(avPanelPoznamkaHorni, "avPanelPoznamkaHorni");
            avPanelPoznamkaHorni.Controls.Add(avGroupBox11);
            avPanelPoznamkaHorni.Name = "avPanelPoznamkaHorni";
            // 
            // avGroupBox11
            // 
            resources.ApplyResources(avGroupBox11, "avGroupBox11");
            avGroupBox11.Name = "avGroupBox11";
            avGroupBox11.TabStop = false;
            // 
            // avPanelPoznamkaDolni
            // 
            resources.ApplyResources(avPanelPoznamkaDolni, "avPanelPoznamkaDolni");
            avPanelPoznamkaDolni.Controls.Add(poznamkaPanel);
            avPanelPoznamkaDolni.Name = "avPanelPoznamkaDolni";
            // 
            // poznamkaPanel
            // 
            resources.ApplyResources(poznamkaPanel, "poznamkaPanel");
            poznamkaPanel.DalsiWhere = null;
            poznamkaPanel.ModAddParams = false;
            poznamkaPanel.Name = "poznamkaPanel";
            poznamkaPanel.PictureBoxProNevyplneny = null;
            poznamkaPanel.VsechnyVyrazy = false;
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.InitialImage = null;
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            // 
            // avPanelProObrazek
            // 
            avPanelProObrazek.Controls.Add(label2);
            avPanelProObrazek.Controls.Add(label1);
            avPanelProObrazek.Controls.Add(analogClock1);
            avPanelProObrazek.Controls.Add(pictureBox1);
            resources.ApplyResources(avPanelProObrazek, "avPanelProObrazek");
            avPanelProObrazek.Name = "avPanelProObrazek";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // analogClock1
            // 
            analogClock1.AktualizovatMinutovkuPoVterine = false;
            resources.ApplyResources(analogClock1, "analogClock1");
            analogClock1.BackColor = Color.DimGray;
            analogClock1.BarvaHodinDo = Color.Black;
            analogClock1.BarvaHodinOd = Color.Black;
            analogClock1.Cursor = Cursors.Default;
            analogClock1.ForeColor = SystemColors.Desktop;
            analogClock1.Name = "analogClock1";
            analogClock1.Outline = false;
            analogClock1.PovolitGradient = false;
            analogClock1.ShowSeconds = false;
            analogClock1.SmerGradientu = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            // 
            // avPanelProTab
            // 
            resources.ApplyResources(avPanelProTab, "avPanelProTab");
            avPanelProTab.BackColor = Color.DarkRed;
            avPanelProTab.Controls.Add(avTab);
            avPanelProTab.Name = "avPanelProTab";
            // 
            // frmEDS
            // 
            BackColor = SystemColors.InactiveCaptionText;
            resources.ApplyResources(this, "$this");
            Name = "frmEDS";
            Paint += new PaintEventHandler(frmEDS_Paint);
            ClosingForm += frmEDS_ClosingForm;
            Enter += new EventHandler(frmEDS_Enter);
            DolniPanel.ResumeLayout(false);
            HorniPanel.ResumeLayout(false);
            avTab.ResumeLayout(false);
            tabZakladniInformace.ResumeLayout(false);
            tabIdentifikace.ResumeLayout(false);
            tabUcastnik.ResumeLayout(false);
            tabHarmonogram.ResumeLayout(false);
            avPanelHarmoDolni.ResumeLayout(false);
            avPanelHarmoHorni.ResumeLayout(false);
            avGroupBox8.ResumeLayout(false);
            tabZamer.ResumeLayout(false);
            avPanelZamerDolni.ResumeLayout(false);
            avPanelZamerHorni.ResumeLayout(false);
            avGroupBox7.ResumeLayout(false);
            tabIndikatory.ResumeLayout(false);
            avGroupBox1.ResumeLayout(false);
            tabParametry.ResumeLayout(false);
            avPanelParametryDolni.ResumeLayout(false);
            avPanelParametryHorni.ResumeLayout(false);
            avGroupBox9.ResumeLayout(false);
            tabFinancniBilance.ResumeLayout(false);
            avPanel1.ResumeLayout(false);
            avGroupBox5.ResumeLayout(false);
            avPanelBilanceDolni.ResumeLayout(false);
            avGroupBox6.ResumeLayout(false);
            avPanelBilanceHorni.ResumeLayout(false);
            avGroupBox10.ResumeLayout(false);
            tabPoznamky.ResumeLayout(false);
            avPanelPoznamkaHorni.ResumeLayout(false);
            avPanelPoznamkaDolni.ResumeLayout(false);
            ((ISupportInitialize) (pictureBox1)).EndInit();
            avPanelProObrazek.ResumeLayout(false);
            avPanelProObrazek.PerformLayout();
            avPanelProTab.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Repaints retitle the hosting window with NadpisNadForm, which Nacti builds from the
        /// record number, name and lock text.
        /// </summary>
        void frmEDS_Paint(object sender, PaintEventArgs e)
        {
            // Painting can follow the form's leaving its parent window on closing.
            if (ParentForm != null && ParentForm.Text != null)
                ParentForm.Text = NadpisNadForm;
        }

        #region Public Methods

        /// <summary>
        /// Passes the project type straight to the identification panel.
        /// </summary>
        public void NastavTypProjektu(string typProjektu)
        {
            projektPanel1.NastavTypProjektu(typProjektu);
        }

        /// <summary>
        /// Checks only panels whose Zmeneno flag is set, in a fixed order (identification,
        /// participant, schedule, parameters, indicators, intent, investment grid, non-investment
        /// grid), and stops at the first failure because every later block is guarded by prositka.
        /// The failing panel's tab is left selected for the user; for example an invalid schedule
        /// selects tabHarmonogram, and parameters, indicators, intent and the grids are not checked
        /// at all.
        /// </summary>
        public override bool CheckControl()
        {
            TabPage tabB = this.avTab.SelectedTab;
            bool prositka = true;
            bool prositkaDil = true;

            if (projektPanel1.Zmeneno)
            {
                // The identification panel gets both the generic control check against this form
                // and its own ValidujHodnoty; the participant panel below gets only the generic
                // check, later panels only ValidujHodnoty.
                prositkaDil = CheckControl(this.projektPanel1, this);
                prositkaDil = prositkaDil && projektPanel1.ValidujHodnoty();
                prositka = prositka && prositkaDil;
                if (!prositka)
                    this.avTab.SelectTab(tabIdentifikace);
            }
            if (prositka)
                if (ucastnikPanel1.Zmeneno)
                {
                    prositkaDil = CheckControl(this.ucastnikPanel1, this);
                    prositka = prositka && prositkaDil;
                    if (!prositka)
                        this.avTab.SelectTab(tabUcastnik);
                }
            if (prositka)
                if (this.harmonogramPanel1.Zmeneno)
                {
                    prositkaDil = harmonogramPanel1.ValidujHodnoty();
                    prositka = prositka && prositkaDil;
                    if (!prositka)
                        this.avTab.SelectTab(tabHarmonogram);
                }
            if (prositka)
                if (this.parametrPavel1.Zmeneno)
                {
                    prositkaDil = parametrPavel1.ValidujHodnoty();
                    prositka = prositka && prositkaDil;
                    if (!prositka)
                        this.avTab.SelectTab(tabParametry);
                }
            if (prositka)
                if (this.indikatorPanel1.Zmeneno)
                {
                    prositkaDil = indikatorPanel1.ValidujHodnoty();
                    prositka = prositka && prositkaDil;
                    if (!prositka)
                        this.avTab.SelectTab(tabIndikatory);
                }

            if (prositka)
                if (this.zamerPanel1.Zmeneno)
                {
                    prositkaDil = zamerPanel1.ValidujHodnoty();
                    prositka = prositka && prositkaDil;
                    if (!prositka)
                        this.avTab.SelectTab(tabZamer);
                }
            if (prositka)

                if (this.gridBilancePanelInvest.Zmeneno)
                {
                    // Both balance grids live on the same tab, so a failure in either one selects
                    // tabFinancniBilance.
                    prositkaDil = this.gridBilancePanelInvest.ValidujHodnoty();
                    prositka = prositka && prositkaDil;
                    if (!prositka)
                        this.avTab.SelectTab(tabFinancniBilance);
                }

            if (prositka)
                if (this.gridBilancePanelNeinvest.Zmeneno)
                {
                    prositkaDil = gridBilancePanelNeinvest.ValidujHodnoty();
                    prositka = prositka && prositkaDil;
                    if (!prositka)
                        this.avTab.SelectTab(tabFinancniBilance);
                }

            // Reached with prositka true only when no check failed, so this reselects the tab that
            // was active on entry.
            if (prositka)
                avTab.SelectTab(tabB);
            return (prositka);
        }


        #endregion

        #region Form Methods

        /// <summary>
        /// A wait window is shown for the whole save and closed in finally, including on the early
        /// returns below. Nothing is stored unless CheckControl passes and the consistency checks
        /// pass in order: at least one panel returns data, a participant needs a project, a new
        /// project needs participant data, and the balance check flag must be clear.
        /// </summary>
        protected override bool SaveForm()
        {
            bool resu = false;
            string wait = CekaciOkno.NahodOkno("Probíhá ukládání dat.");
            try
            {
                if (CheckControl())
                {
                    try
                    {
                        // Each panel returns its business object or table; SaveForm treats null
                        // from all nine as "no values changed", so a null from one panel means
                        // that panel has nothing to store.
                        cProjekt projekt = projektPanel1.VratBusiness<cProjekt>();
                        cProjektUcastnik ucastnik = ucastnikPanel1.VratBusiness<cProjektUcastnik>();
                        DataTable harmonogramDT = harmonogramPanel1.VratBusiness<DataTable>();
                        DataTable parametrDT = parametrPavel1.VratBusiness<DataTable>();
                        DataTable indikatorDT = indikatorPanel1.VratBusiness<DataTable>();
                        DataTable zamerDT = zamerPanel1.VratBusiness<DataTable>();
                        DataTable invDT = gridBilancePanelInvest.VratBusiness<DataTable>();
                        DataTable nevDT = gridBilancePanelNeinvest.VratBusiness<DataTable>();
                        DataTable poznamkaDT = poznamkaPanel.VratBusiness<DataTable>();
                        if (projekt == null && ucastnik == null && harmonogramDT == null
                            && parametrDT == null && indikatorDT == null && zamerDT == null
                            && invDT == null && nevDT == null && poznamkaDT == null)
                        {
                            AvMessageBox.Show("Nebyly změněny žádné hodnoty na formuláři."
                                              , "Info"
                                              , MessageBoxButtons.OK
                                              , MessageBoxIcon.Information);
                            return false;
                        }
                        // Participant data alone cannot be stored when the participant has no
                        // project id and the identification panel returned nothing.
                        if (projekt == null && ucastnik != null && ucastnik.EProjekt_ID.IsNull)
                        {
                            AvMessageBox.Show("Je třeba vyplnit údaje na záložce Identifikační údaje."
                                              , "Varování"
                                              , MessageBoxButtons.OK
                                              , MessageBoxIcon.Error);
                            avTab.SelectTab("tabIdentifikace");
                            return false;
                        }
                        // A project not yet linked to a participant needs participant data in the
                        // same save.
                        if (projekt != null && projekt.EProjektUcastnik_ID.IsNull && ucastnik == null)
                        {
                            AvMessageBox.Show("Je třeba vyplnit údaje na záložce Účastník."
                                              , "Varování"
                                              , MessageBoxButtons.OK
                                              , MessageBoxIcon.Error);
                            avTab.SelectTab("tabUcastnik");
                            return false;
                        }
                        // This flag is cleared whenever the balance tab is loaded in nactiZalozku,
                        // so a save is refused until the balance has been loaded again.
                        if (objDataZalozek.ZkontrolujBilanci)
                        {
                            AvMessageBox.Show("Je třeba zkontrolovat účelový znak na záložce Finanční bilance."
                                              , "Varování"
                                              , MessageBoxButtons.OK
                                              , MessageBoxIcon.Error);
                            avTab.SelectTab("tabFinancniBilance");
                            return false;
                        }
                        
                        // UlozData receives every panel's result plus the year range of each
                        // balance grid; the id it returns becomes the shared project id, so later
                        // loads and the list refresh use the stored record.
                        objDataZalozek.eProjektID =
                            caMain.DataFormu.UlozData(projekt, ucastnik, invDT, nevDT
                                                      , gridBilancePanelInvest.MinRok, gridBilancePanelInvest.MaxRok
                                                      , gridBilancePanelNeinvest.MinRok, gridBilancePanelNeinvest.MaxRok
                                                      , harmonogramDT, parametrDT, zamerDT, indikatorDT, poznamkaDT
                                                      , KlicovaSlovaEDS.Projekt);
                        if (ObjektProRefresh != null)
                        {
                            ObjektProRefresh.RefreshRow(objDataZalozek.eProjektID.ToString());
                        }
                        // Change flags are cleared only after UlozData returns, so a failed store
                        // leaves every panel marked as changed for the next attempt.
                        foreach (EDSFormPanel efp in _panely)
                        {
                            efp.NastavZmeneno(false);
                        }
                        _zmeneno = false;
                        resu = true;
                    }
                    catch (NeprihlasenoException)
                    {
                        
                        // A not-logged-in exception leaves the method unhandled; the finally still
                        // closes the wait window.
                        throw;
                    }
                    catch (Exception excM)
                    {
                        // Errors whose message contains that constraint name get a fixed message
                        // about the IČ field; all other errors go to OsetriVyjimkuPriSave, and the
                        // method returns false.
                        if (excM.Message.Contains("CK_isp_eProjektUcastnik$IC"))
                            AvMessageBox.Show("IČ je nesprávně vyplněno");
                        else
                            OsetriVyjimkuPriSave(excM);
                        resu = false;
                    }
                }
            }
            finally
            {
                CekaciOkno.ShodOkno(wait);
            }
            return resu;
        }

        /// <summary>
        /// Loads the basic-info panel first, even for a null row; a null row means no record, so
        /// only the identification tab is selected and nothing else is set.
        /// </summary>
        public override void Nacti(DataRow dr)
        {
            string zamceno = "";
            this.ProjektZamcen = false;
            zakladniInfoPanel1.DataDoFormulare(dr);
            if (dr == null)
            {
                avTab.SelectTab("tabIdentifikace");
                return;
            }
            // The lock text from cZamek is appended to the title and also decides ProjektZamcen
            // below.
            zamceno = cZamek.JeZamceno(dr["ID"].ToString());
            NadpisNadForm = dr["cisloEDS"].ToString() + ' ' + dr["nazev"].ToString() + zamceno;
            if (ParentForm.Text != null)
                ParentForm.Text = NadpisNadForm;

            objDataZalozek.eProjektID = dr["ID"].ToString();
            objDataZalozek.eProjektUcastnikID = dr["eProjektUcastnik_ID"].ToString();
            // The project counts as locked only for non-empty lock text that does not start with
            // "~~": "" and "~~x" leave it false, "abc" sets it true.
            if (!zamceno.StartsWith("~~") && zamceno.Length > 0)
            {
                this.ProjektZamcen = true;
            }
            objDataZalozek.Kapitola_id = dr["kodyka_ID"].ToString();
            objDataZalozek.DotacniTitul_id = dr["eKodyFunkceStatu1u_ID"].ToString();
            // True only when the "seskupeni" column reads exactly "1".
            objDataZalozek.IsPravniForma_usc = (dr["seskupeni"].ToString() == "1");
            // Saving is disabled for project types exactly equal to "EA8" or "EP8"; for other
            // types the button state is left as it was.
            if (String.Compare(dr["kodTypProjektu"].ToString(), "EA8") == 0 || String.Compare(dr["kodTypProjektu"].ToString(), "EP8") == 0)
                this.btnUloz.Enabled = false;
        }

        /// <summary>
        /// The identification panel's ReadingLookUp flag is raised only for the duration of the
        /// base lookup read.
        /// </summary>
        public override void ReadLookups()
        {
            projektPanel1.ReadingLookUp = true;
            base.ReadLookups();
            projektPanel1.ReadingLookUp = false;
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Each newly selected tab loads its own panel, except while OdstranSiObjektyVolano is set.
        /// </summary>
        private void avTab_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage != null)
                if (!OdstranSiObjektyVolano)
                    nactiZalozku(e.TabPage.Name);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Routes a tab name to that panel's load. Any name not listed, such as "vse" or "Vse" used
        /// by other methods, loads every panel. Exceptions are reported through
        /// CYVETOErrors.UserErrors and not rethrown, so callers carry on as if loading succeeded.
        /// </summary>
        private void nactiZalozku(string jmeno)
        {
            try
            {
                switch (jmeno)
                {
                    case "tabIdentifikace":
                        projektPanel1.Nacti();
                        break;
                    case "tabUcastnik":
                        ucastnikPanel1.Nacti();
                        break;
                    case "tabZamer":
                        zamerPanel1.Nacti();
                        break;
                    case "tabHarmonogram":

                        harmonogramPanel1.Nacti();
                        break;
                    case "tabParametry":

                        parametrPavel1.Nacti();
                        break;
                    case "tabIndikatory":

                        indikatorPanel1.Nacti();
                        break;
                    case "tabFinancniBilance":
                        // Loading the balance tab also clears ZkontrolujBilanci, the flag that
                        // makes SaveForm refuse to store.
                        objDataZalozek.NactiBilance();
                        objDataZalozek.ZkontrolujBilanci = false;
                        break;
                    case "tabPoznamky":
                        poznamkaPanel.Nacti();
                        break;
                    case "tabZakladniInformace":
                        // Nothing to load here; this tab's panel is filled by DataDoFormulare in
                        // Nacti.
                        break;
                    default:
                        // Makes up for the lookups the constructor skips when running without a
                        // database.
                        if (Sys.AvTrace.BezimBezDatabaze)
                            ReadLookups();
                        projektPanel1.Nacti();
                        ucastnikPanel1.Nacti();
                        zamerPanel1.Nacti();
                        indikatorPanel1.Nacti();
                        harmonogramPanel1.Nacti();
                        parametrPavel1.Nacti();
                        objDataZalozek.NactiBilance();
                        poznamkaPanel.Nacti();
                        break;
                }
            }
            catch (Exception exc)
            {
                CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
            }
        }

        private void frmEDS_Enter(object sender, EventArgs e)
        {
            // The file is asked for when the form is first entered; later files come through OPEN
            // (Mono raises Enter again whenever the focus comes back, e.g. after a message box).
            Enter -= new EventHandler(frmEDS_Enter);
            // The result is ignored; when no file is opened OtevriSoubor disables the tabs and
            // shows its own message.
            OtevriSoubor();
        }
        /// <summary>
        /// Does nothing and returns true unless running as a standalone form or opening is allowed.
        /// When opening is allowed, the current three file names are kept aside and cleared and the
        /// target is set to file before OtevriSouborProjektu runs. A successful open hides the
        /// extra save items, enables the tabs, resets each panel's loaded flag and reloads
        /// everything. A failed open either disables the tabs, when no data file was named before
        /// or after, or puts the three kept names back.
        /// </summary>
        private bool OtevriSoubor()
        {
            bool prositka = true;
            string saveDTsoubor = "";
            string saveMatriceProjektu = "";
            string saveMaticeObcan = "";
            if (CYVETOAplication.Instance.BezimJakoFormular() || otvitaniSouboruPovoleno)
            {
                try
                {
                    if (otvitaniSouboruPovoleno)
                    {
                        saveDTsoubor = caMain.DataFormu.SouborMatriceDT;
                        saveMatriceProjektu = caMain.DataFormu.SouborPracovni;
                        saveMaticeObcan = caMain.DataFormu.Soubor2Argument;
                        caMain.DataFormu.SouborMatriceDT = null;
                        caMain.DataFormu.SouborPracovni = null;
                        caMain.DataFormu.Soubor2Argument = null;
                        caMain.DataFormu.KamUkladamData = KamSDatyEnum.Soubor;
                    }
                    prositka = objDataZalozek.dataFormu.OtevriSouborProjektu();
                    if (prositka)
                    {
                        this.btnUloz.ItemUlozAPridej.Visible = false;
                        this.btnUloz.ItemUlozitASchvalit.Visible = false;
                        this.btnUloz.ItemVyparuj.Visible = false;
                        this.avTab.Enabled = true;
                        projektPanel1.ResetNacteno();
                        ucastnikPanel1.ResetNacteno();
                        zamerPanel1.ResetNacteno();
                        indikatorPanel1.ResetNacteno();
                        harmonogramPanel1.ResetNacteno();
                        parametrPavel1.ResetNacteno();
                        objDataZalozek.ResetNacteno();
                        poznamkaPanel.ResetNacteno();
                        this.ProjektZamcen = false;

                        // "vse" is not a tab name, so nactiZalozku loads all panels.
                        nactiZalozku("vse");
                        // A file opened through OPEN is marked as changed on every panel, so the
                        // next save writes all of its data.
                        if (otvitaniSouboruPovoleno)
                        {
                            foreach (EDSFormPanel efp in _panely)
                            {
                                efp.NastavZmeneno(true);
                            }
                            avTab.SelectTab("tabIdentifikace");
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(caMain.DataFormu.SouborMatriceDT) && string.IsNullOrEmpty(saveDTsoubor))
                        {
                            this.avTab.Enabled = false;
                            AvMessageBox.Show("Je potřeba otevřít soubor obsahující data dotačního titulu nebo dotace.");
                        }
                        else
                        {
                            caMain.DataFormu.SouborMatriceDT = saveDTsoubor;
                            caMain.DataFormu.SouborPracovni = saveMatriceProjektu;
                            caMain.DataFormu.Soubor2Argument = saveMaticeObcan;
                        }
                    }
                }
                finally
                {
                    // After an allowed open the target is reset to file in standalone-form mode or
                    // to the database otherwise, whatever the outcome.
                    if (otvitaniSouboruPovoleno)
                    {
                        if (CYVETOAplication.Instance.BezimJakoFormular())
                            caMain.DataFormu.KamUkladamData = KamSDatyEnum.Soubor;
                        else
                            caMain.DataFormu.KamUkladamData = KamSDatyEnum.Databaze;
                    }
                }
            }
            return prositka;
        }
        /// <summary>
        /// On a failed save nothing is reset. After a successful one, several panels' loaded flags
        /// are reset and the balance is reloaded before the full reload, so those panels show the
        /// stored state.
        /// </summary>
        private void ItemUlozNezavirej_Click(object sender, EventArgs e)
        {
            if (!this.SaveForm())
                return;
            zamerPanel1.ResetNacteno();
            indikatorPanel1.ResetNacteno();
            harmonogramPanel1.ResetNacteno();
            parametrPavel1.ResetNacteno();
            objDataZalozek.NactiBilance();
            poznamkaPanel.ResetNacteno();
            nactiZalozku("vse");
        }
        /// <summary>
        /// After copying, the plain save item becomes the button's default action.
        /// </summary>
        private void ItemKopiruj_Click(object sender, EventArgs e)
        {
            string cislo = kopiruj();

            btnUloz.DefaultMenuItem = btnUloz.ItemUloz;
            AvMessageBox.Show("Data projektu " + cislo + " byla zkopírována do nového projektu."
                            + "\n\rPodle nastaveného Typu Projektu může být nový projekt uložen na portál.", "Info",MessageBoxButtons.OK,MessageBoxIcon.Warning);

        }
        /// <summary>
        /// Sets UlozaKopiruj and loads every tab, so the copy starts from the source project's full
        /// data. The identification panel then returns the source number for the message, the other
        /// panels' loaded flags are reset, and the balance amounts are zeroed with vynulujCastky.
        /// All panels are marked changed so the next save writes the whole copy. The schedule panel
        /// finally runs VyhazejSystemove, and the identification tab is shown.
        /// </summary>
        private string kopiruj()
        {
            objDataZalozek.dataFormu.UlozaKopiruj = true;
            nactiZalozku("vse");

            string cislo = projektPanel1.ResetProKopirovani();
            zamerPanel1.ResetNacteno();
            indikatorPanel1.ResetNacteno();
            harmonogramPanel1.ResetNacteno();
            parametrPavel1.ResetNacteno();
            objDataZalozek.NactiBilance();
            objDataZalozek.bilance.vynulujCastky();
            poznamkaPanel.ResetNacteno();

            foreach (EDSFormPanel efp in _panely)
            {
                efp.NastavZmeneno(true);
            }

            harmonogramPanel1.VyhazejSystemove();
            avTab.SelectTab("tabIdentifikace");
            return cislo;
        }

        private void ItemNahled_Click(object sender, EventArgs e)
        {
            // Raises OnlyMessageBoxException carrying a fixed message text.
            throw new OnlyMessageBoxException("Funkce je ve výstavbě, bude součástí druhé etapy");
        }
        private void ItemExportDat_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disables four menu items and pumps pending events before handling a command; finally
        /// re-enables them and pumps events again, even when the command throws. Unknown command
        /// names do nothing.
        /// </summary>
        public void UdalostMenu(string udalost)
        {
            bool mamFDataUlozena = false;
            try
            {
                iAgenda.AvMenu.SetEnableOnMenuItem(iAgenda.ID, "GET_EC", false);
                iAgenda.AvMenu.SetEnableOnMenuItem(iAgenda.ID, "GET_STAV", false);
                iAgenda.AvMenu.SetEnableOnMenuItem(iAgenda.ID, "PRINTLOCAL", false);
                iAgenda.AvMenu.SetEnableOnMenuItem(iAgenda.ID, "TESTSPOJENI", false);
                CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                switch (udalost)
                {
                    case "SAVE":
                        this.SaveForm();
                        break;
                    case "COPY":
                        // In standalone-form mode unsaved changes are offered for saving first; a
                        // failed save aborts the copy, while answering No copies without saving.
                        if (_zmeneno && CYVETOAplication.Instance.BezimJakoFormular())
                        {
                            if (AvMessageBox.Show("Uložit formulář?", "Otázka",
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                                == DialogResult.Yes)
                            {
                                if (!SaveForm())
                                    return;
                            }
                        }
                        // Copying is allowed only while DatumExpirace is now or later; the second
                        // file argument is cleared, and the copy goes ahead only when a target
                        // file is chosen, which then becomes the working file.
                        if (objDataZalozek.dataFormu.DatumExpirace >= DateTime.Now)
                        {
                            objDataZalozek.dataFormu.Soubor2Argument = null;
                            string cestaProUlozeni = "";
                            if (objDataZalozek.dataFormu.vyberSouborProUlozeni(ref cestaProUlozeni))
                            {
                                objDataZalozek.dataFormu.SouborPracovni = cestaProUlozeni;
                                kopiruj();
                                AvMessageBox.Show("Data projektu byla zkopírována.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                            AvMessageBox.Show("Platnost tohoto dotačního titulu byla ukončena.\n\rProjekt nelze kopírovat.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case "OPEN":
                        // Allowing file opening only around this call keeps the save-and-clear
                        // path of OtevriSoubor limited to this command.
                        otvitaniSouboruPovoleno = true;
                        mamFDataUlozena = OtevriSoubor();
                        otvitaniSouboruPovoleno = false;
                        break;
                    case "GET_EC":
                        ulozitNaWeb();
                        break;
                    case "GET_STAV":
                        DejStav();
                        break;
                    case "TESTSPOJENI":
                        testSpojeni();
                        break;
                    case "CHECK":
                        kontrolaVyplneni();
                        break;
                    case "PRINTLOCAL":
                        zobrazReport();
                        break;
                    case "OAPP":
                        AboutBox ab = new AboutBox();
                        ab.ShowDialog();
                        break;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                iAgenda.AvMenu.SetEnableOnMenuItem(iAgenda.ID, "GET_EC", true);
                iAgenda.AvMenu.SetEnableOnMenuItem(iAgenda.ID, "GET_STAV", true);
                iAgenda.AvMenu.SetEnableOnMenuItem(iAgenda.ID, "PRINTLOCAL", true);
                iAgenda.AvMenu.SetEnableOnMenuItem(iAgenda.ID, "TESTSPOJENI", true);
                CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
            }
        }

        /// <summary>
        /// Builds the local print report: the project and participant fields go in first, then each
        /// panel fills the table the report returns for a fixed index, with both balance grids
        /// writing into the same table 3, before the report is shown.
        /// </summary>
        private void zobrazReport()
        {
            ZobrazReport dt = new ZobrazReport();
            dt.naplnProjektUcastnik(projektPanel1, ucastnikPanel1);
            harmonogramPanel1.NaplnReportTable(dt.VratDataTable(2));
            indikatorPanel1.NaplnReportTable(dt.VratDataTable(5));
            parametrPavel1.NaplnReportTable(dt.VratDataTable(1));
            zamerPanel1.NaplnReportTable(dt.VratDataTable(6));
            poznamkaPanel.NaplnReportTable(dt.VratDataTable(4));
            gridBilancePanelInvest.NaplnReportTable(dt.VratDataTable(3));
            gridBilancePanelNeinvest.NaplnReportTable(dt.VratDataTable(3));
            dt.Zobraz();
        }

        private void testSpojeni()
        {
            // Shows whatever text TestSpojeni returns.
            String vysledek=objDataZalozek.dataFormu.TestSpojeni();
            AvMessageBox.Show(vysledek, "Test spojení");
        }
        private void DejStav()
        {
            // Asks for the state of the current shared project id and shows the returned text.
            String vysledek = objDataZalozek.dataFormu.DejStav(objDataZalozek.eProjektID.ToString());
            AvMessageBox.Show(vysledek, "Zjištění stavu");
        }

        /// <summary>
        /// zajistí uložení formuláře na centrální web
        /// </summary>
        private void ulozitNaWeb()
        {
            // Sends only when the full fill-in check passes.
            if (kontrolaVyplneni())
            {
            	// The original target is kept so finally can restore it on every path, including a
            	// failed first save or a not-logged-in exception.
            	KamSDatyEnum dtsuvodni = objDataZalozek.dataFormu.KamUkladamData;
                objDataZalozek.dataFormu.KamUkladamData = KamSDatyEnum.Webservice;
                // All panels are marked changed so the web save sends every panel's data, not only
                // edited parts.
                foreach (EDSFormPanel efp in _panely)
                {
                    efp.NastavZmeneno(true);
                }
                try
                {
                    if (!this.SaveForm())
                        return;
                    // The identification panel is reloaded after the web save, then the form is
                    // saved again to the original target, so that store also gets the project data
                    // as it stands after the send.
                    this.projektPanel1.ResetNacteno();
                    this.projektPanel1.Nacti();
                    objDataZalozek.dataFormu.KamUkladamData = dtsuvodni;
                    this.SaveForm();
                    AvMessageBox.Show("Data uložena v centrální databázi", "Odeslat na MF");
                }
                catch (NeprihlasenoException)
                {
                }
                finally
                {
                    objDataZalozek.dataFormu.KamUkladamData = dtsuvodni;
                }
            }
        }
        /// <summary>
        /// Runs CheckControl; if it fails, returns false with no message. Otherwise reloads all
        /// tabs and collects every missing item into one message, shown together with a success
        /// line when nothing is missing. The counter i marks progress and is added to the exception
        /// Source when anything throws.
        /// </summary>
        private bool kontrolaVyplneni()
        {
            int i = 0;
            try
            {
                bool prositka = true;
                prositka = CheckControl();
                if (prositka)
                {
                    i = 10;
                    nactiZalozku("Vse");
                    StringBuilder sbChyby = new StringBuilder();
                    cProjekt projekt = projektPanel1.VratBusiness<cProjekt>();
                    cProjektUcastnik ucastnik = ucastnikPanel1.VratBusiness<cProjektUcastnik>();
                    if (projekt == null)
                        sbChyby.AppendLine("Je třeba vyplnit údaje na záložce Identifikační údaje.");
                    if (projekt != null && projekt.EProjektUcastnik_ID.IsNull && ucastnik == null)
                        sbChyby.AppendLine("Je třeba vyplnit údaje na záložce Účastník.");
                    if (String.Compare(objDataZalozek.dataFormu.PovinnostBilance, "A") == 0)
                    {
                        int pocetRadkuBilance = 0;
                        DataTable invDT, nevDT;
                        invDT = gridBilancePanelInvest.VratBusiness<DataTable>();
                        // Panels return null while unchanged, so each mandatory table is asked for
                        // again after marking its panel changed.
                        if (invDT == null)
                        {
                            gridBilancePanelInvest.NastavZmeneno(true);
                            invDT = gridBilancePanelInvest.VratBusiness<DataTable>();
                            gridBilancePanelInvest.ValidateAll(ref sbChyby);
                        }
                        i = 30;
                        nevDT = gridBilancePanelNeinvest.VratBusiness<DataTable>();
                        if (nevDT == null)
                        {
                            gridBilancePanelNeinvest.NastavZmeneno(true);
                            nevDT = gridBilancePanelNeinvest.VratBusiness<DataTable>();
                        }
                        if (invDT != null)
                            pocetRadkuBilance = invDT.Rows.Count;
                        if (nevDT != null)
                            pocetRadkuBilance += nevDT.Rows.Count;

                        i = 50;
                        // The two balance grids are counted together; the message appears only
                        // when both are empty.
                        if (pocetRadkuBilance == 0)
                            sbChyby.AppendLine("Nejsou vyplněny tabulky bilancí");
                        else
                        {
                            i = 70;
                            DataView dvInv = new DataView(invDT);
                            if (invDT != null) dvInv.Sort = "eKodyRadku_ID";
                            i = 80;
                            DataView dvNev = new DataView(nevDT);
                            if (nevDT != null) dvNev.Sort = "eKodyRadku_ID";
                            // Each mandatory row code must appear in at least one grid, matched by
                            // id against eKodyRadku_ID. For example, with X in the investment
                            // grid, Y in the other and mandatory X, Y, Z, only Z is reported.
                            DataTable kodyRadku = objDataZalozek.dataFormu.VratTabulkuCiselniku("PovinneKodyRadku");
                            if (kodyRadku.Rows.Count > 0)
                            {
                                i = 90;
                                int nalezeneRadkyInv = 0;
                                int nalezeneRadkyNev = 0;
                                foreach (DataRow dr in kodyRadku.Rows)
                                {
                                    i = 100;
                                    if (invDT != null)
                                    {
                                        DataRowView[] drv = dvInv.FindRows(dr["id"].ToString());
                                        nalezeneRadkyInv = drv.Length;
                                    }
                                    i = 110;
                                    if (nevDT != null)
                                    {
                                        DataRowView[] drvNev = dvNev.FindRows(dr["id"].ToString());
                                        nalezeneRadkyNev = drvNev.Length;
                                    }
                                    if ((nalezeneRadkyInv + nalezeneRadkyNev) == 0)
                                        sbChyby.AppendLine(string.Format("Bilance musí obsahovat řádek {0}", dr["kodRadku"].ToString()));
                                }
                            }
                        }
                        i = 120;
                        // This schedule check, and the indicator and parameter checks below it,
                        // sit inside the balance block, so they run only when PovinnostBilance is
                        // "A" too.
                        if (String.Compare(objDataZalozek.dataFormu.PovinnostHarmonogram, "A") == 0)
                        {
                            DataTable htDT = harmonogramPanel1.VratBusiness<DataTable>();
                            if (htDT == null)
                            {
                                harmonogramPanel1.NastavZmeneno(true);
                                htDT = harmonogramPanel1.VratBusiness<DataTable>();
                            }
                            if (htDT == null || htDT.Rows.Count == 0)
                                sbChyby.AppendLine("Není vyplněna tabulka termínů");
                            else
                            {
                                DataView dvHt = new DataView(htDT);
                                dvHt.Sort = "eKodyHarmonogram_id";
                                DataTable kodyCausu = objDataZalozek.dataFormu.VratTabulkuCiselniku("PovinneKodyHarmonogram");
                                if (kodyCausu.Rows.Count > 0)
                                {
                                    foreach (DataRow dr in kodyCausu.Rows)
                                    {
                                        DataRowView[] drv = dvHt.FindRows(dr["id"].ToString());
                                        if ((drv.Length + drv.Length) == 0)
                                            sbChyby.AppendLine(string.Format("Termíny musí obsahovat řádek {0}", dr["kodRadku"].ToString()));
                                    }
                                }
                            }
                        }
                        if (String.Compare(objDataZalozek.dataFormu.PovinnostIndikatory, "A") == 0)
                        {
                            DataTable indDT = indikatorPanel1.VratBusiness<DataTable>();
                            if (indDT == null)
                            {
                                indikatorPanel1.NastavZmeneno(true);
                                indDT = indikatorPanel1.VratBusiness<DataTable>();
                            }
                            if (indDT == null || indDT.Rows.Count == 0)
                                sbChyby.AppendLine("Není vyplněna tabulka indikátorů");
                        }
                        if (String.Compare(objDataZalozek.dataFormu.PovinnostParametry, "A") == 0)
                        {
                            DataTable parDT = parametrPavel1.VratBusiness<DataTable>();
                            if (parDT == null)
                            {
                                parametrPavel1.NastavZmeneno(true);
                                parDT = parametrPavel1.VratBusiness<DataTable>();
                            }
                            if (parDT == null || parDT.Rows.Count == 0)
                                sbChyby.AppendLine("Není vyplněna tabulka parametrů");
                        }
                    }
                    // The form counts as correctly filled only when no message was collected.
                    prositka = (sbChyby.Length == 0);
                    if (prositka)
                        sbChyby.AppendLine("Formulář je správně vyplněn.");
                    AvMessageBox.Show(sbChyby.ToString());
                }
                return prositka;
            }
            catch (Exception exc)
            {
                exc.Source = "chyba po i=" + i.ToString() + " " + exc.Source;
                throw exc;
            }
        }

        #endregion

    }
}
