/*
 * Implements a filter dialog whose tabs (simple, detail, expert, history and a grid of saved
 * criteria) hold controls that the static SetavWhere overloads turn into a WHERE expression. The
 * expert and history tabs use EP_Solution expression editors; adding a history condition changes
 * histMode and expertMode, and setMode then enables or disables the controls on each tab. When the
 * history or criteria tab is selected, building the expression or collecting lists falls back to
 * the detail tab (refilled from the simple one) or to the simple tab. The saved-criteria grid
 * loads its column layout once per definition UID and saves it on closing, and OdstranSiObjekty
 * detaches handlers and controls before the base cleanup.
 */
#region using

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Utils;
using CYVETO.Where;
using C = CYVETO.CYVETOFramework;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.CYVETOFramework.Interfaces;
using TransparentProxy = CYVETO.CYVETOFramework.TransparentProxy;
#endregion

namespace CYVETO.WinControls.Filter
{
    public partial class frmFilterProGrid : frmUlozAPridej
    {
        private string filterDB = "";


        private AvRWGrid2 grid = null;
        private int thisFormMaxRecordCount = 1000;
        private System.ComponentModel.Container components = null;
        private cSeznamKriterii seznamKriterii;
        private TextBox txtNazev;
        private Panel panelSProperty;
        private AvLine avLine1;
        private TabPage tpgSimple;
        private TabPage tpgDetail;
        private TextBox txtFilter;
        /// <summary>
        /// Set in the constructor from the ApplicationSettings\ExpertWhere client setting; when
        /// true the expert tab is added to tabFilter.
        /// </summary>
        private bool allowExpert = false;
        private TabPage tpgExpert;
        private TabPage tpgHistorie;
        private TabControl tabFilter;
        private AvButton cmdZrus;
        private TabPage tpgKriteria;
        private AvButton cmdEdit;
        private AvButton btnExport;
        private AvButton btnImport;
        /// <summary>
        /// Takes 0, 1 or 2 as read by setMode; 2 marks that history conditions exist and disables
        /// the simple and expert controls.
        /// </summary>
        private int histMode = 0;
        private AvLabel lblNazev;
        private AvLabel lblVyraz;
        private AvRadioButton rbtAnd;
        private AvRadioButton rbtOr;
        /// <summary>
        /// Takes 0, 1 or 2 as read by setMode: 0 always enables the expert controls, 1 leaves them
        /// disabled, and 2 enables them unless histMode is also 2.
        /// </summary>
        private int expertMode = 0;
        private EP_Solution eP_Sol_Exp;
        /// <summary>
        /// Created only by InitTpgHistorie when history filtering is switched on, so setMode and
        /// OdstranSiObjekty check it for null.
        /// </summary>
        private EP_Solution eP_Sol_Hist;
        private AvGroupBox gpExpert;
        private AvGroupBox gpHistorie;
        private AvButton btnPridejPodminkuExp;
        private AvButton btnUpravPodminkuExp;
        private AvButton btnOdeberPodminkyExp;
        private AvButton btnPridejPodminkuHist;
        private AvButton btnUpravPodminkuHist;
        private AvButton btnOdeberPodminkyHist;
        /// <summary>
        /// Cleared after the grid layout has been read once; if reading throws it stays true, so
        /// the next call tries again.
        /// </summary>
        private bool pannaROFXG = true;
        /// <summary>
        /// Refreshed through the out parameter of SetavWhere on every sestavVyraz call.
        /// </summary>
        private string addParamVyraz = null;
        public string FilterExpression;
        /// <summary>
        /// True until the first sestavVyraz call, which uses it to adjust the save menu items once.
        /// </summary>
        private bool open = true;
        private int rozdil = 2;
        private bool filterProPodSeznam = false;
        private string nadpisNadForm = "";
        private int vypniPrekreslovaniZavolano = 0;
        private bool pannaSimpleFiltr = true;
        private object anyObject = null;
        private bool pannaDetailFiltr = true;
        private bool nahoditWorkingOkno = false;
        private int maxLeftForWControl = 0;
        private int maxHeightForWControl = 0;
        private bool NoCount = false;
        private bool showDialog = true;
        private bool editclick = false;


        private bool provadejSelIxCh = true;
        /// <summary>
        /// Lowered while predvyplnNahodnouHodnotou fills controls and raised again before its
        /// single closing textChanged call.
        /// </summary>
        private bool provadejtextCh = true;
        private string nazevProcProNaplneniTmpHist = "cHistoryShow";
        /// <summary>
        /// A new GUID string is generated for each form instance.
        /// </summary>
        private string idProTempHist = Guid.NewGuid().ToString();
        private cDefiniceFiltru predDef;
        private string primaryTableName = null;
        private string primaryTablePrefix = null;
        public bool PromaznoutCTempFiltrHistorie = false;
        private bool tablaUzNaplnena = false;
        private AvLabel pnlNevidimNic;
        private Hashtable htTextyProNevidim;
        private EventHandler cl;
        private string lastTabSelected;
        private bool poTabChangeNastavVyskuOkna = false;
        private string editingSimpleFilter = "";
        private string editingDetailFilter = "";
        private bool jsemInImplicitClick = false;
        private bool loadRun = true;
        private ISeznamSCudlySeVsemaVlastnostma seznamSCudly = null;

        /// <summary>
        /// Unsubscribes this form's handlers from both expression editors and the grid, recursively
        /// removes the controls on the editors and on every tab page, disposes the grid's context
        /// menu and lets the grid clean itself up. Each step has its own try/catch that reports to
        /// developers only, so one failing control does not stop the rest, and
        /// base.OdstranSiObjekty runs even when everything inside fails.
        /// </summary>
        public override void OdstranSiObjekty()
        {
            try
            {
                Exception err;
                if (eP_Sol_Exp != null)
                {
                    try
                    {
                        eP_Sol_Exp.ExpressionChanged -= this.eP_Sol_Exp_ExpressionChanged;
                        eP_Sol_Exp.ConditionEditRequest -= this.eP_Sol_Exp_ConditionEditRequest;
                        eP_Sol_Exp.AfterDropLastCondEvent -= this.eP_Sol_Exp_AfterDropLastCondEvent;
                        try
                        {
                            KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(eP_Sol_Exp);
                        }
                        catch (Exception e)
                        {
                            err = e;
                            CYVETOErrors.UserErrorsDeveloperOnly(err);
                        }
                        // Reached even when removing the editor's controls failed, because that
                        // failure is caught just above.
                        eP_Sol_Exp = null;
                    }
                    catch (Exception e)
                    {
                        err = e;
                        CYVETOErrors.UserErrorsDeveloperOnly(err);
                    }
                }
                if (eP_Sol_Hist != null)
                {
                    try
                    {
                        eP_Sol_Hist.ExpressionChanged -= this.eP_Sol_Hist_ExpressionChanged;
                        eP_Sol_Hist.ConditionEditRequest -= this.eP_Sol_Hist_ConditionEditRequest;
                        eP_Sol_Hist.AfterDropLastCondEvent -= this.eP_Sol_Hist_AfterDropLastCondEvent;
                        try
                        {
                            KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(eP_Sol_Hist);
                        }
                        catch (Exception e)
                        {
                            err = e;
                            CYVETOErrors.UserErrorsDeveloperOnly(err);
                        }
                        eP_Sol_Hist = null;
                    }
                    catch (Exception e)
                    {
                        err = e;
                        CYVETOErrors.UserErrorsDeveloperOnly(err);
                    }
                }
                try
                {
                    // A page not added to tabFilter is not in TabPages and is skipped here.
                    for (int i = 0; i < tabFilter.TabPages.Count; i++)
                    {
                        try
                        {
                            KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(tabFilter.TabPages[i]);
                        }
                        catch (Exception e)
                        {
                            err = e;
                            CYVETOErrors.UserErrorsDeveloperOnly(err);
                        }
                    }
                }
                catch (Exception e)
                {
                    err = e;
                    CYVETOErrors.UserErrorsDeveloperOnly(err);
                }
                if (this.grid != null)
                {
                    if (this.grid.ContextMenuStrip != null)
                    {
                        this.grid.ContextMenuStrip.Dispose();
                        this.grid.ContextMenuStrip = null;
                    }
                    this.grid.SelectionChanged -= this.grid_SelectionChanged;
                    this.grid.ColumnValueChanged -= this.grid_ColumnValueChanged;
                    // The OdstranSiObjektyVolano check keeps the grid from being cleaned up twice.
                    if (!this.grid.OdstranSiObjektyVolano)
                        this.grid.OdstranSiObjekty();
                    this.grid = null;
                }
                predanaDefinice = null;

                seznamSCudly = null;
                seznamKriterii = null;
                eP_Sol_Exp = null;
            }
            catch (Exception e)
            {
                CYVETOErrors.UserErrorsDeveloperOnly(e);
            }
            base.OdstranSiObjekty();
        }

        /// <summary>
        /// Each selection change in the saved-criteria grid passes the new current row to
        /// nastavFilterPodleDR with false as the second argument.
        /// </summary>
        private void grid_SelectionChanged(object sender, SelectionChangedArgs args)
        {
            nastavFilterPodleDR(grid.CurrentDataRow, false);
        }

        /// <summary>
        /// Called only from the constructor when Enviroment.JsemNaProseku() is true; attaches a
        /// one-item menu to the detail tab that runs predvyplnNahodnouHodnotou.
        /// </summary>
        private void testovaciMod()
        {
            tpgDetail.ContextMenuStrip = new AvContextMenu(new AvMenuItem[] { new AvMenuItem("Předvyplň náhodnou hodnotou", this.predvyplnNahodnouHodnotou) });
        }

        #region predvyplnNahodnouHodnotou

        /// <summary>
        /// Looks only two levels deep: direct children of the detail tab that implement
        /// IWhereAbleControl, and their direct children that implement ICheckable, each of which
        /// fills itself through NastavSiNahodnouHodnotu.
        /// </summary>
        private void predvyplnNahodnouHodnotou(object sender, EventArgs e)
        {
            try
            {
                provadejtextCh = false;

                foreach (Control c in tpgDetail.Controls)
                {
                    if (c is IWhereAbleControl)
                    {
                        foreach (Control cc in c.Controls)
                        {
                            if (cc is ICheckable)
                            {
                                // The type-name comparison matches AvTextBoxButton exactly, so
                                // subclasses of it are still filled.
                                if (cc.GetType().ToString() != typeof(AvTextBoxButton).ToString())
                                    ((ICheckable) cc).NastavSiNahodnouHodnotu();
                            }
                        }
                    }
                }
            }
            finally
            {
                // The finally block restores the flag and runs textChanged once, even if a control
                // throws while filling.
                provadejtextCh = true;
                textChanged(null, null);
            }
        }

        #endregion

        #region HistMode
        public int HistMode
        {
            set
            {
                // Assigning the current value does nothing, so setMode runs only on a real change;
                // ExpertMode below uses the same guard.
                if (value != histMode)
                {
                    histMode = value;
                    setMode();
                }
            }
            get
            {
                return histMode;
            }
        }
        #endregion

        #region ExpertMode
        public int ExpertMode
        {
            set
            {
                if (value != expertMode)
                {
                    expertMode = value;
                    setMode();
                }
            }
            get
            {
                return expertMode;
            }
        }
        #endregion

        /// <summary>
        /// Derives which tab's controls are enabled from expertMode and histMode. The checks run in
        /// order and later ones override earlier ones: expertMode 2 enables expert only, histMode 2
        /// then enables detail and history and disables expert, both modes in 0..1 enables detail
        /// and simple, and finally a 0 in either mode re-enables that mode's own tab. Example:
        /// expertMode 1, histMode 2 leaves detail and history enabled; expertMode 2, histMode 0
        /// leaves expert and history enabled, detail and simple disabled.
        /// </summary>
        private void setMode()
        {
            bool DetailMode = false;
            bool SimpleMode = false;
            bool ExpertMode = false;
            bool HistMode = false;

            if (this.expertMode == 2)
            {
                DetailMode = false;
                SimpleMode = false;
                ExpertMode = true;
                HistMode = false;

            }
            if (this.histMode == 2)
            {
                DetailMode = true;
                SimpleMode = false;
                ExpertMode = false;
                HistMode = true;
            }
            if ((this.expertMode == 0 || this.expertMode == 1) && (this.histMode == 0 || this.histMode == 1))
            {
                DetailMode = true;
                SimpleMode = true;
                ExpertMode = false;
                HistMode = false;
            }
            if (this.expertMode == 0) ExpertMode = true;
            if (this.histMode == 0) HistMode = true;

            // On the detail and simple tabs only IWhereAbleControl children are toggled, so other
            // controls there stay usable; on the expert and history tabs every direct child is
            // toggled.
            foreach (Control c in tpgDetail.Controls)
                if (c is IWhereAbleControl)
                    c.Enabled = DetailMode;
            foreach (Control c in tpgSimple.Controls)
                if (c is IWhereAbleControl)
                    c.Enabled = SimpleMode;
            foreach (Control c in tpgExpert.Controls)
                c.Enabled = ExpertMode;
            // History controls exist only after InitTpgHistorie has built them.
            if (eP_Sol_Hist != null)
            {
                foreach (Control c in tpgHistorie.Controls)
                    c.Enabled = HistMode;
            }
            CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
        }

        #region FormKomponenty

        #region NastavMetaDataInfo

        /// <summary>
        /// Declares the grid columns and captions for saved-criteria rows; being virtual, a derived
        /// form can show other columns. gridProperties calls it after the grid has been created and
        /// placed.
        /// </summary>
        protected virtual void NastavMetaDataInfo(AvRWGrid2 grid)
        {

            grid.AddMetaDataInfo("name", "Název výběru", true, null);
            grid.AddMetaDataInfo("criteriaCZ", "Kriteria", true, null);
            grid.AddMetaDataInfo("logicOperatorCZ", "Logický operátor", true, null);
            grid.AddMetaDataInfo("implicit", "Implicitní");
            grid.AddMetaDataInfo("count", "Zjišťovat počet");
        }

        #endregion
        #region gridProperties
        /// <summary>
        /// Creates the saved-criteria grid on tpgKriteria; the two event subscriptions added here
        /// are the ones OdstranSiObjekty removes, and IdForXML "FilterGrid" is the key used both to
        /// load and to save the layout.
        /// </summary>
        private void gridProperties()
        {
            this.grid = new AvRWGrid2();
            this.tpgKriteria.Controls.Add(grid);
            this.grid.Size = new System.Drawing.Size(648, 185);
            this.grid.Location = new System.Drawing.Point(8, 8);
            this.grid.IsMultiSelect = true;
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // A single color rule tied to the value "-" in the logicOperatorCZ column.
            this.grid.ColorStyles = new ZaltevexGridStyle[1] { new ZaltevexGridStyle(ColorConditionsEnum.Equal_ValueRow, "-", null, "logicOperatorCZ", ZaltevexGridStyle.GridColors.TaskNeedNewApproveByOwner) };

            NastavMetaDataInfo(grid);

            AvMenuItem[] amiArr = new AvMenuItem[2];
            amiArr[0] = new AvMenuItem("Označit vše", oznacitVse);
            // Icons are loaded at 16 pixels from the Images folder under the application path.
            amiArr[0].Icon = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(CYVETO.CYVETOFramework.Enviroment.GetAppPath() + "\\Images\\univerzalni\\zabalit_vse.ico", 16);
            amiArr[1] = new AvMenuItem("Zrušit označení", zrusitOznaceni);
            amiArr[1].Icon = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(CYVETO.CYVETOFramework.Enviroment.GetAppPath() + "\\Images\\univerzalni\\Stornovat.ico", 16);
            this.grid.ContextMenuStrip = new AvContextMenu(amiArr);

            this.grid.SelectionChanged += new SelectionHandler(this.grid_SelectionChanged);
            this.grid.ColumnValueChanged += new AvRWGrid2.ColumnChangedEventHandler(grid_ColumnValueChanged);
            this.grid.IdForXML = "FilterGrid";
        }

        private void oznacitVse(object sender, EventArgs e)
        {
            grid.SelectAll();
        }

        private void zrusitOznaceni(object sender, EventArgs e)
        {
            grid.ClearSelection();
        }
        #endregion

        #endregion

        #region CtiOptionROFXG

        /// <summary>
        /// Loads the grid layout at most once per form; SqlObjectName is set to the definition UID
        /// plus "_filtrGrid" first, so each filter definition keeps its own layout. Errors are
        /// shown to the user and not rethrown.
        /// </summary>
        private void readOptionFromXMLGrid()
        {
            try
            {

                if (pannaROFXG && grid != null)
                {
                    grid.SqlObjectName = predanaDefinice.UID + "_filtrGrid";
                    grid.ReadOptionFromXML(grid.IdForXML);
                    pannaROFXG = false;
                }
            }
            catch (Exception e)
            {
                CYVETOErrors.UserErrors(e);
            }
        }

        #endregion

        #region FormUnLoad

        /// <summary>
        /// Saves the layout under the same IdForXML key that readOptionFromXMLGrid reads; an error
        /// is reported but the CancelEventArgs is left alone, so closing continues.
        /// </summary>
        private void frmFilterProGrid_ClosingForm(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {

                if (this.grid != null) grid.SaveOptionToXML(grid.IdForXML);
            }
            catch (Exception e2)
            {
                CYVETOErrors.UserErrors(e2);
            }
        }
        #endregion


        public override void OdstranSeZPameti()
        {
            base.OdstranSeZPameti();
        }

        #region InitTpgHistorie
        /// <summary>
        /// Builds the history tab only when the ApplicationSettings\HistWhere client setting equals
        /// "true" in any letter case; otherwise this method creates nothing. The tab holds the
        /// EP_Solution editor on the left and a group box with Add, Edit and Remove buttons
        /// anchored right, and the editor events attached here are the ones OdstranSiObjekty
        /// unsubscribes.
        /// </summary>
        public void InitTpgHistorie()
        {
            if (TransparentProxy.AvClientUserConfigSingl.GetProperty(@"ApplicationSettings\HistWhere", "false").ToString().ToLower() == "true")
            {
                inicializujBtnExportImport();
                this.gpHistorie = new AvGroupBox();
                this.eP_Sol_Hist = new EP_Solution();
                this.tpgHistorie = new System.Windows.Forms.TabPage();
                this.tpgHistorie.SuspendLayout();
                // 
                // tpgHistorie
                // 
                this.tpgHistorie.Controls.Add(this.gpHistorie);
                this.tpgHistorie.Controls.Add(this.eP_Sol_Hist);
                this.tpgHistorie.Location = new System.Drawing.Point(4, 22);
                this.tpgHistorie.Name = "tpgHistorie";
                this.tpgHistorie.Size = new System.Drawing.Size(736, 196);
                this.tpgHistorie.TabIndex = 4;
                this.tpgHistorie.Text = "Výběr dle historie";
                // 
                // btnUpravPodminkuHist
                // 
                this.btnUpravPodminkuHist = new global::CYVETO.WinControls.Basic.AvButton();
                this.btnUpravPodminkuHist.Anchor =
                    ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnUpravPodminkuHist.Location = new System.Drawing.Point(8, 48);
                this.btnUpravPodminkuHist.Name = "btnUpravPodminkuHist";
                this.btnUpravPodminkuHist.TabIndex = 3;
                this.btnUpravPodminkuHist.Text = "Upravit...";
                this.btnUpravPodminkuHist.Click += new System.EventHandler(this.btnUpravPodminkuHist_Click);
                // 
                // btnPridejPodminkuHist
                // 
                this.btnPridejPodminkuHist = new global::CYVETO.WinControls.Basic.AvButton();
                this.btnPridejPodminkuHist.Anchor =
                    ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnPridejPodminkuHist.Location = new System.Drawing.Point(8, 20);
                this.btnPridejPodminkuHist.Name = "btnPridejPodminkuHist";
                this.btnPridejPodminkuHist.TabIndex = 1;
                this.btnPridejPodminkuHist.Text = "Přidat...";
                this.btnPridejPodminkuHist.Click += new System.EventHandler(this.btnPridejPodminkuHist_Click);
                // 
                // btnOdeberPodminkyHist
                // 
                this.btnOdeberPodminkyHist = new global::CYVETO.WinControls.Basic.AvButton();
                this.btnOdeberPodminkyHist.Anchor =
                    ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.btnOdeberPodminkyHist.Location = new System.Drawing.Point(8, 76);
                this.btnOdeberPodminkyHist.Name = "btnOdeberPodminkyHist";
                this.btnOdeberPodminkyHist.TabIndex = 2;
                this.btnOdeberPodminkyHist.Text = "Odebrat";
                this.btnOdeberPodminkyHist.Click += new System.EventHandler(this.btnOdeberPodminkyHist_Click);
                // 
                // gpHistorie
                // 
                this.gpHistorie.Anchor =
                    ((System.Windows.Forms.AnchorStyles)
                     (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                       | System.Windows.Forms.AnchorStyles.Right)));
                this.gpHistorie.SuspendLayout();
                this.gpHistorie.Controls.Add(this.btnUpravPodminkuHist);
                this.gpHistorie.Controls.Add(this.btnPridejPodminkuHist);
                this.gpHistorie.Controls.Add(this.btnOdeberPodminkyHist);
                this.gpHistorie.Location = new System.Drawing.Point(640, 8);
                this.gpHistorie.Name = "gpHistorie";
                this.gpHistorie.Size = new System.Drawing.Size(88, 184);
                this.gpHistorie.TabIndex = 3;
                this.gpHistorie.TabStop = false;
                this.gpHistorie.Text = "Podmínky";
                // 
                // eP_Sol_Hist
                // 
                this.eP_Sol_Hist.Anchor =
                    ((System.Windows.Forms.AnchorStyles)
                     ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                       | System.Windows.Forms.AnchorStyles.Left)
                      | System.Windows.Forms.AnchorStyles.Right)));
                this.eP_Sol_Hist.Appearance = CYVETO.Where.EPSLook.SystemClasic;
                this.eP_Sol_Hist.Location = new System.Drawing.Point(4, 4);
                this.eP_Sol_Hist.Name = "eP_Sol_Hist";
                this.eP_Sol_Hist.Size = new System.Drawing.Size(628, 188);
                this.eP_Sol_Hist.TabIndex = 0;
                this.eP_Sol_Hist.ExpressionChanged += new System.EventHandler(this.eP_Sol_Hist_ExpressionChanged);
                this.eP_Sol_Hist.ConditionEditRequest +=
                    new CYVETO.Where.EP_Solution.ConditionEditRequestHandler(this.eP_Sol_Hist_ConditionEditRequest);
                this.eP_Sol_Hist.AfterDropLastCondEvent += new System.EventHandler(this.eP_Sol_Hist_AfterDropLastCondEvent);

                this.gpHistorie.ResumeLayout(false);
                this.tpgHistorie.ResumeLayout(false);

                // The tab is appended after any pages already in tabFilter.
                this.tabFilter.Controls.Add(tpgHistorie);
            }
        }
        #endregion

        /// <summary>
        /// Removing the last history condition sets HistMode to 0; with expertMode 0 or 1 setMode
        /// then re-enables the detail, simple and history controls.
        /// </summary>
        private void eP_Sol_Hist_AfterDropLastCondEvent(object sender, EventArgs e)
        {
            HistMode = 0;
        }

        private void eP_Sol_Hist_ExpressionChanged(object sender, EventArgs e)
        {
            sestavFilterSimplDetailHist();
        }

        /// <summary>
        /// Requires primaryTableName; null or empty stops with an informational exception before
        /// any dialog. Kriteria gets one row per history column as index, columnNamesHist entry and
        /// publicNamesHist entry, so publicNamesHist must be at least as long as columnNamesHist.
        /// </summary>
        private void btnPridejPodminkuHist_Click(object sender, EventArgs e)
        {
            if (primaryTableName == null || primaryTableName == "")
                throw new OnlyInformationException("Není specifikován název tabulky pro vyhledávání dle historie.");
            frmExpertPodminka frm = new frmExpertPodminka();
            frm.ObjectForHistTable = primaryTableName;
            for (int i = 0; i < columnNamesHist.Length; i++)
                frm.Kriteria.Rows.Add(new object[] { i, columnNamesHist[i], publicNamesHist[i] });
            frm.Pform = this;
            frm.RefreshCiselnik();
            frm.ShowAsDialog();
            // A null or empty Ret means the dialog produced no condition, and nothing changes.
            if (frm.Ret != "" && frm.Ret != null)
            {
                // expertMode is set on the field without running setMode; the HistMode assignment
                // that follows runs setMode if histMode actually changes, and with 1 and 2 only
                // detail and history stay editable.
                expertMode = 1;
                HistMode = 2;
                eP_Sol_Hist.InsertNextCondition(frm.Ret, frm.RetDb, frm.RetCol, "");
                textChanged(null, null);
            }
        }

        /// <summary>
        /// Opens the edit dialog once per selected condition, one after another, through the same
        /// handler the editor raises; a null selection does nothing.
        /// </summary>
        private void btnUpravPodminkuHist_Click(object sender, EventArgs e)
        {
            DataRow[] oznacene = eP_Sol_Hist.VratOznacenePodminky();
            if (oznacene != null)
            {
                foreach (DataRow dr in oznacene)
                    eP_Sol_Hist_ConditionEditRequest(null, dr);
            }
        }

        private void btnOdeberPodminkyHist_Click(object sender, EventArgs e)
        {
            eP_Sol_Hist.PerformDropOperation();
        }

        /// <summary>
        /// Prepared like adding, plus Nacti(dr) to preload the chosen condition. The row's "index"
        /// value is converted to a byte, so an index above 255 makes Convert.ToByte throw
        /// OverflowException. After editing, the history expression handler is called directly so
        /// the combined filter is rebuilt.
        /// </summary>
        private void eP_Sol_Hist_ConditionEditRequest(object sender, DataRow dr)
        {
            if (primaryTableName == null || primaryTableName == "")
                throw new OnlyInformationException("Není specifikován název tabulky pro vyhledávání dle historie.");
            frmExpertPodminka frm = new frmExpertPodminka();
            frm.ObjectForHistTable = primaryTableName;
            for (int i = 0; i < columnNamesHist.Length; i++)
                frm.Kriteria.Rows.Add(new object[] { i, columnNamesHist[i], publicNamesHist[i] });
            frm.RefreshCiselnik();
            frm.Pform = this;
            frm.Nacti(dr);
            frm.ShowAsDialog();
            if (frm.Ret != "" && frm.Ret != null)
            {
                eP_Sol_Hist.EditCondition(frm.Ret, frm.RetDb, frm.RetCol, "", Convert.ToByte(dr["index"]));
                eP_Sol_Hist_ExpressionChanged(null, null);
            }
        }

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

        /// <summary>
        /// The getter reads only ItemUloz, while the setter switches ItemUloz and ItemUlozAPridej
        /// together.
        /// </summary>
        private bool ItemUlozEnabled
        {
            get
            {
                return btnUloz.ItemUloz.Enabled;
            }
            set
            {
                btnUloz.ItemUloz.Enabled = value;
                btnUloz.ItemUlozAPridej.Enabled = value;
            }
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
		public frmFilterProGrid()
		{
			//
			// Required for Windows Form Designer support
			//

            InitializeComponent();
            // After InitializeComponent the split save button is configured: OK becomes the
            // default item labelled to run the filter, and the save, default-settings and
            // save-and-run items are wired to their handlers; ItemUlozAPridej ends up visible
            // because the later assignment wins. RefreshMenu runs once all items are set.
            NastavWorkingNadpisOkna("probíhá inicializace filtru...");
            this.txtFilter.Width = 680;
            this.txtNazev.Width = 680;
            btnUloz.ItemUlozAPridej.Visible = false;
            btnUloz.ItemOK.Visible = true;
            btnUloz.ItemOK.Click += new EventHandler(btnOK_Click);
            btnUloz.ItemUloz.Click += new EventHandler(cmdAddSimple_Click);
            btnUloz.ItemVychoziNastaveni.Visible = true;
            btnUloz.ItemVychoziNastaveni.Click += new EventHandler(cmdShowDefault_Click);
            btnUloz.ItemUlozAPridej.Visible = true;
            btnUloz.ItemUlozAPridej.Click += new EventHandler(cmdAddOK_Click);
            btnUloz.DefaultMenuItem = btnUloz.ItemOK;
            btnUloz.ItemOK.Text = "&Spustit";
            btnUloz.ItemUlozAPridej.Text = "Uložit a S&pustit";
            // Switching between AND and OR runs textChanged just like editing a field.
            rbtAnd.CheckedChanged += new EventHandler(this.textChanged);
            rbtOr.CheckedChanged += new EventHandler(this.textChanged);
            this.ClosingForm += new System.ComponentModel.CancelEventHandler(this.frmFilterProGrid_ClosingForm);
            eP_Sol_Exp.ExpressionChanged += new System.EventHandler(this.eP_Sol_Exp_ExpressionChanged);
            eP_Sol_Exp.ConditionEditRequest += new EP_Solution.ConditionEditRequestHandler(eP_Sol_Exp_ConditionEditRequest);
            eP_Sol_Exp.AfterDropLastCondEvent += new EventHandler(eP_Sol_Exp_AfterDropLastCondEvent);

            btnUloz.RefreshMenu();
            // The expert tab and the export/import buttons are added only when ExpertWhere is
            // "true" or the form is in design mode.
            allowExpert = TransparentProxy.AvClientUserConfigSingl.GetProperty(@"ApplicationSettings\ExpertWhere", "false").ToString().ToLower() == "true";
            if (this.DesignMode || allowExpert)
            {
                inicializujBtnExportImport();
                tabFilter.Controls.Add(tpgExpert);
            }
            if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                testovaciMod();
        }

        #region HistExp
        /// <summary>
        /// Builds the WHERE text for the selected tab. With the history tab selected it uses the
        /// detail tab, after sestavDetailFiltr refills it from vratSimple(null, true), when
        /// pannaDetailFiltr is false, else the simple tab; any other tab, the criteria tab
        /// included, is passed to SetavWhere unchanged. The definition's AdditionalParms go in by
        /// reference and addParamVyraz is refreshed as a side effect.
        /// </summary>
        private string sestavVyraz()
        {
            string retValue = null;
            TabPage tpg = tabFilter.SelectedTab;
            if (tpg == tpgHistorie)
            {
                if (!pannaDetailFiltr)
                {
                    sestavDetailFiltr(vratSimple(null, true));
                    tpg = tpgDetail;
                }
                else
                {
                    tpg = tpgSimple;
                }
            }
            // Runs on the first call and on every call for a definition not read from SQL Server;
            // only the latter hides both save items.
            if (open || !predanaDefinice.ReadFromSQLServer)
            {
                if (!predanaDefinice.ReadFromSQLServer)
                {
                    btnUloz.ItemUloz.Visible = false;
                    btnUloz.ItemUlozAPridej.Visible = false;
                }
                open = false;
            }

            btnUloz.RefreshMenu();
            string logicOperator = getLogicOperator();
            Hashtable ht = predanaDefinice.AdditionalParms;
            retValue = SetavWhere(tpg, ref ht, logicOperator, out addParamVyraz);

            return retValue;
        }

        #endregion

        #region SetavWHEREVstatic
        /// <summary>
        /// Vraci k zadane TabPage correct where
        /// </summary>
        /// <param name="tpg">TabPage</param>
        /// <returns>Sestaveny vyraz</returns>
        public static string SetavWhere(Control tpg)
        {
            // Uses a fresh parameter table, " and " as operator, and false for both pospichej and
            // cesky.
            Hashtable ht = new Hashtable();
            return SetavWhere(tpg, ref ht, " and ", false, false);
        }

        /// <summary>
        /// Vraci k zadane TabPage correct where
        /// </summary>
        /// <param name="tpg">TabPage</param>
        /// <returns>Sestaveny vyraz</returns>
        public static string SetavWhere(Control tpg, ref Hashtable addp, string logicOperator, out string addParamVyraz)
        {
            // The only overload that hands addParamVyraz back to the caller; it passes true as the
            // final flag, where every other overload ends with false.
            return setavWhere(tpg, ref addp, logicOperator, false, false, null, out addParamVyraz, true);
        }

        /// <summary>
        /// Vraci k zadane TabPage correct where
        /// </summary>
        /// <param name="tpg">TabPage</param>
        /// <returns>Sestaveny vyraz</returns>
        public static string SetavWhere(Control tpg, ref Hashtable addp, string logicOperator, bool pospichej, bool cesky)
        {
            // Same as the six-argument overload with no VyplneneHodnoty.
            return SetavWhere(tpg, ref addp, logicOperator, pospichej, cesky, null);
        }

        /// <summary>
        /// Vraci k zadane TabPage correct where
        /// </summary>
        /// <param name="tpg">TabPage</param>
        /// <returns>Sestaveny vyraz</returns>
        public static string SetavWhere(Control tpg, ref Hashtable addp, string logicOperator, bool pospichej, bool cesky, VyplneneHodnoty hodnoty)
        {
            // The addParamVyraz produced here is discarded.
            string addParamVyraz = null;
            return setavWhere(tpg, ref addp, logicOperator, pospichej, cesky, hodnoty, out addParamVyraz, false);
        }
        #endregion

        /// <summary>
        /// Vrati pole TAvSeznamySCudlyWhere se vsemi dostupnymi objekty pro TabPage se kterym se nachazime
        /// </summary>
        /// <returns></returns>
        public AvSeznamSCudlyWhere[] GetAvSeznamySCudlyWhere()
        {
            return getAvSeznamySCudlyWhere(false, null);
        }

        /// <summary>
        /// /vrati pole se seznamem SeznamuSCudlyWhere within zvolenym TabPage
        /// </summary>
        /// <param name="onlyFilled">true pokud budou v poli obsazeny pouze dyleite SeznamSCudlyWhere</param>
        /// <returns></returns>
        private AvSeznamSCudlyWhere[] getAvSeznamySCudlyWhere(bool onlyFilled, TabPage curTpg)
        {
            // Collects the AvSeznamSCudlyWhere controls placed directly on a tab page, or with
            // onlyFilled only those with a non-empty Syntax. A null curTpg means the selected tab,
            // with criteria and history redirected to the detail tab (refilled from simple) when
            // pannaDetailFiltr is false, else to simple. Results come back in Hashtable key order,
            // which need not follow the tab's control order; no match gives an empty array, not
            // null.
            Hashtable uzZadane = new Hashtable();
            if (curTpg == null)
            {
                curTpg = this.tabFilter.SelectedTab;
                if (curTpg == tpgKriteria || curTpg == tpgHistorie)
                {
                    if (!pannaDetailFiltr)
                    {
                        sestavDetailFiltr(vratSimple(null, true));
                        curTpg = tpgDetail;
                    }
                    else
                        curTpg = tpgSimple;
                }
            }
            int vysledne = 0;
            foreach (Control ctrl in curTpg.Controls)
            {
                if (ctrl is AvSeznamSCudlyWhere)
                {
                    if (onlyFilled)
                    {
                        if (((AvSeznamSCudlyWhere)ctrl).Syntax != null && ((AvSeznamSCudlyWhere)ctrl).Syntax.Length > 0)
                        {
                            uzZadane.Add(ctrl, null);
                            vysledne++;
                        }
                    }
                    else
                    {
                        uzZadane.Add(ctrl, null);
                        vysledne++;
                    }
                }
            }
            // vysledne counts matches in the first pass and is reused as the write index in the
            // second.
            AvSeznamSCudlyWhere[] vysl = new AvSeznamSCudlyWhere[vysledne];
            vysledne = 0;
            foreach (object asc in uzZadane.Keys)
            {
                vysl[vysledne] = (AvSeznamSCudlyWhere)asc;
                vysledne++;
            }
            return vysl;
        }

        /// <summary>
        /// getTabPageForPodSeznamCriteria
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns>TabPage</returns>
        private TabPage getTabPageForPodSeznamCriteria(DataRow dr)
        {
            if (dr == null)
                dr = grid.CurrentDataRow;
            if (dr == null)
                throw new Exception("Ze seznamu ktiterii nebyl vybran zadny zaznam!");
            string v = dr["nazvyPodseznamu"].ToString();
            v = v.Replace(@"/**/", "|");
            string[] strings = v.Split('|');
            TabPage tpg = tpgSimple;
            AvSeznamSCudlyWhere[] asswset = getAvSeznamySCudlyWhere(false, tpg);
            bool nalezeno = false;
            foreach (string s in strings)
            {
                nalezeno = false;
                foreach (AvSeznamSCudlyWhere swset in asswset)
                {
                    if (swset.UID == s)
                    {
                        nalezeno = true;
                        break;
                    }
                }
                if (!nalezeno)
                    return tpgDetail;
            }
            return tpgSimple;
        }

        /// <summary>
        /// getAvSeznamySCudlyWhereCriteria
        /// </summary>
        /// <param name="cloneControls">bool</param>
        /// <param name="dr">DataRow</param>
        /// <returns>AvSeznamSCudlyWhere[]</returns>
        private AvSeznamSCudlyWhere[] getAvSeznamySCudlyWhereCriteria(bool cloneControls, DataRow dr, string[] aPodseznamNazvy, string[] aPodseznamSyntax)
        {
            // Returns the lists named by a saved row, or by the given arrays, each with its Syntax
            // set to the matching expression. From a row, names and expressions come from
            // nazvyPodseznamu and vyrazyPodseznamu, split as in getTabPageForPodSeznamCriteria, on
            // the tab that method picks; explicit arrays are always resolved on the detail tab.
            // The result has one slot per name in the same order, and a name with no list of that
            // UID leaves its slot null.
            string[] strings = null;
            string[] vyrazy = null;
            TabPage tpg = null;
            if (aPodseznamNazvy == null)
            {
                if (dr == null)
                    dr = grid.CurrentDataRow;
                // Null comes back without throwing when there is no row, when the row has no list
                // names, or when the row is no longer in its table.
                if (dr == null)
                    return null;
                try
                {
                    string v = dr["nazvyPodseznamu"].ToString();
                    string vyr = dr["vyrazyPodseznamu"].ToString();
                    if (v == null || v.Length < 1)
                        return null;
                    v = v.Replace(@"/**/", "|");
                    vyr = vyr.Replace(@"/**/", "|");
                    strings = v.Split('|');
                    vyrazy = vyr.Split('|');
                    tpg = getTabPageForPodSeznamCriteria(dr);
                }
                catch (RowNotInTableException)
                {
                    return null;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else
            {
                strings = aPodseznamNazvy;
                vyrazy = aPodseznamSyntax;
                tpg = tpgDetail;
            }
            AvSeznamSCudlyWhere[] asswSource = getAvSeznamySCudlyWhere(false, tpg);
            AvSeznamSCudlyWhere[] aret = new AvSeznamSCudlyWhere[strings.Length];
            // vyrazy is indexed by the name's position, so it needs at least as many entries as
            // strings; if two lists share a UID, the later one found fills the slot.
            for (int i = 0; i < strings.Length; i++)
            {
                foreach (AvSeznamSCudlyWhere swSource in asswSource)
                {
                    if (swSource.UID == strings[i])
                    {
                        // With cloneControls the Syntax is written to the object Clone returned;
                        // otherwise it is written straight onto the control on the tab.
                        if (cloneControls)
                            aret[i] = (AvSeznamSCudlyWhere)swSource.Clone();
                        else
                            aret[i] = swSource;
                        aret[i].Syntax = vyrazy[i];
                    }
                }
            }
            return aret;
        }
    }
}
