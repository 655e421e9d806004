/*
 * Hosts a detail form in a tab control, next to an optional history tab and extra form tabs, and
 * loads the selected tab from a UID and DataRow delivered by SynchronizeEvent. The constructors
 * chain: the parameterless one builds the layout and registers the instance guid with
 * KontrolaPameti. Setting DetailForm places the form and subscribes the handler. The history
 * constructors then append a TabPageHistorie. The last UID and row are cached so that switching
 * tabs reloads the new tab with the same data. OdstranSiObjekty and FreeMemory stop later loads
 * and error reports before cleanup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Interfaces;


namespace CYVETO.WinControls.Agendy
{
    public class AvDetailTabProAgendu : AvDetailTab
    {
        #region privatni atributy
        private AvFormBasedOnUserControl detailForm;
        /// <summary>
        /// Cached together with lastUid by the synchronize handler so that
        /// AvTabControl1_SelectedIndexChanged can replay the last load on a newly selected tab.
        /// </summary>
        private DataRow lastDr;
        
        #endregion

        #region Uvolnení paměti

        /// <summary>
        /// Removes the registration made with the same guid in the parameterless constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            KontrolaPameti.OdmazniObjektZTabulky(guid);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting probihaDisposing first stops the synchronize handler from reporting errors that
        /// occur while the control tree is being emptied.
        /// </summary>
        public void FreeMemory()
        {
            probihaDisposing = true;
            znicControly(this);
        }

        /// <summary>
        /// Depth-first walk: each child's own descendants are visited, and any IOptionToXML among
        /// them saves its options, before that child's Controls collection is cleared, so nested
        /// options are saved before their containers lose them.
        /// </summary>
        private void znicControly(Control control)
        {
            foreach (Control curControlObject in control.Controls )
            {
                if (curControlObject is IOptionToXML)
                    ((IOptionToXML)curControlObject).SaveOptionToXML();

                znicControly(curControlObject);
                curControlObject.Controls.Clear();
                if (curControlObject is frmHistorieDoDetailu)
                {

                }
            }
        }

        #endregion

        /// <summary>
        /// Generated once per instance and used as the key for both KontrolaPameti calls.
        /// </summary>
        private string guid = System.Guid.NewGuid().ToString();

        /// <summary>
        /// Once true, exceptions in the synchronize handler are swallowed instead of going to
        /// CYVETOErrors.
        /// </summary>
        private bool probihaDisposing = false;
        /// <summary>Objekty detailu se uvolňují (OdstranSiObjekty); synchronizace se už neprovádí.</summary>
        private bool synchronizaceZastavena = false;

        #region Konstruktory
        public AvDetailTabProAgendu() : base()
        {
            InitializeComponent();
            KontrolaPameti.ZapisObjektDoTabulky(guid, "DetailTabProAgendu ");
            
        }

        /// <summary>
        /// The DetailForm setter does the placement; an exception there is reported, not thrown, so
        /// the instance still exists without a placed form.
        /// </summary>
        public AvDetailTabProAgendu(AvFormBasedOnUserControl detailForm) : this()
        {
            try
            {
                DetailForm = detailForm;
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Defaults: with an empty historicSQLObjectName the history case in the handler never
        /// loads, and ObjectTable stays null unless a table is passed.
        /// </summary>
        string historicObjectTable = null;
        string historicSQLObjectName = "";
        TabPageHistorie tabPageHistorie = null;

        /// <summary>
        /// The history tab is added after the detail setup, so it follows tabPage1 and, for
        /// frmDoklad2, the "Řádky" tab.
        /// </summary>
        public AvDetailTabProAgendu(AvFormBasedOnUserControl detailForm, string historicObject) : this(detailForm)
        {
            try
            {
                this.historicSQLObjectName = historicObject;
                inicializujHistorii();
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }

        public AvDetailTabProAgendu(AvFormBasedOnUserControl detailForm, string historicObject, string historicObjectTable) : this(detailForm)
        {
            try
            {
                this.historicSQLObjectName = historicObject;
                this.historicObjectTable = historicObjectTable;
                inicializujHistorii();
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }
        /// <summary>
        /// When non-empty, this names a column of the synchronized row whose value is passed to
        /// NactiHistorii instead of the UID.
        /// </summary>
        string iDProHistorii = "";
        public AvDetailTabProAgendu(AvFormBasedOnUserControl detailForm, string historicObject, string historicObjectTable,string idProHistorii)
            : this(detailForm)
        {
            try
            {
                this.historicSQLObjectName = historicObject;
                this.historicObjectTable = historicObjectTable;
                // IDProHistorii must be set before any synchronize call; this is the only
                // constructor that sets it.
                this.IDProHistorii = idProHistorii;
                inicializujHistorii();
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }
        #endregion
        #region public properties

        /// <summary>
        /// Both accessors throw rather than return null when tabPage1 does not exist.
        /// </summary>
        public string TpgDetailText
        {
            get
            {
                if (tabPage1 != null)
                    return tabPage1.Text;
                else
                    throw new Exception("tabPage detail neexistuje");
            }
            set
            {
                if (tabPage1 != null)
                    tabPage1.Text = value;
                else
                    throw new Exception("tabPage detail neexistuje");
            }
        }

        public AvFormBasedOnUserControl DetailForm
        {
            get { return detailForm; }
            // Every assignment runs inicializujDetail, which adds controls and a SynchronizeEvent
            // subscription; a null assignment adds neither.
            set { detailForm = value; 
            inicializujDetail();
            }
        }

        public string HistoricSQLObjectName
        {
            get { return historicSQLObjectName; }
            set { historicSQLObjectName = value; }
        }

        #endregion

        #region inicializace komponenty

        private void InitializeComponent()
        {            
            this.AvTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // AvTabControl1
            // 
            this.AvTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AvTabControl1.Size = new System.Drawing.Size(336, 224);
            this.AvTabControl1.SelectedIndexChanged += new System.EventHandler(this.AvTabControl1_SelectedIndexChanged);

            // 
            // tabPage1
            // 
            this.tabPage1.Size = new System.Drawing.Size(328, 198);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.AvTabControl1});
            this.Name = "AvDetailTabProAgendu";
            this.AvTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);            

        }

        #endregion
        
        
 
        /// <summary>
        /// Sets synchronizaceZastavena and detaches both handlers so no further loads run while the base removes its
        /// objects.
        /// </summary>
        public override void OdstranSiObjekty()
        {
            synchronizaceZastavena = true;
            this.AvTabControl1.SelectedIndexChanged-=new EventHandler(AvTabControl1_SelectedIndexChanged);
            SynchronizeEvent -= new CYVETO.WinControls.Interfaces.SynchronizeDelegate(AvDetailTabProAgendu_SynchronizeEvent);
            base.OdstranSiObjekty();
        }
        /// <summary>
        /// Two layouts: a frmDoklad2 is not added itself; only the header and row controls it
        /// returns are placed, and the rows go into a new tab. Any other form is docked into
        /// tabPage1 and made read-only.
        /// </summary>
        private void inicializujDetail()
        {
            if (detailForm != null)
            {
                if (this.DetailForm is frmDoklad2)
                {
                    this.tabPage1.Controls.Add(
                        ((frmDoklad2)this.detailForm).GetControlProHlavickuDetailu());
                    AvTabPage tpgRadkyDokladu = new AvTabPage("Řádky");
                    // This name matches a case in the synchronize handler, so selecting the rows
                    // tab reloads the same detailForm as tabPage1.
                    tpgRadkyDokladu.Name = "tabPageRadkyDokladu";
                    tpgRadkyDokladu.Controls.Add(
                        ((frmDoklad2)this.detailForm).GetControlProRadkyDetailu());
                    this.AvTabControl1.TabPages.Add(tpgRadkyDokladu);
                }
                else
                {
                    detailForm.HorniPanel.AutoScroll = true;
                    this.tabPage1.Controls.Add(detailForm);
                    detailForm.Dock = DockStyle.Fill;
                    
                    detailForm.SetReadOnly();
                }
                // Only a non-null form subscribes, so without one SynchronizeEvent never reaches
                // the handler; tab switches still call it directly.
                SynchronizeEvent += new CYVETO.WinControls.Interfaces.SynchronizeDelegate(AvDetailTabProAgendu_SynchronizeEvent);
            }
        }
        public TabPageHistorie TabPageHistorie
        {
            get
            {
                return tabPageHistorie;
            }
            set
            {
                tabPageHistorie = value;
            }
        }
 
        private void inicializujHistorii()
        {
            tabPageHistorie = new TabPageHistorie();
            // The name must stay "tabPageHistorie" because the synchronize handler selects the
            // history case by this exact name.
            tabPageHistorie.Name = "tabPageHistorie";
            this.AvTabControl1.TabPages.Add(tabPageHistorie);
            tabPageHistorie.ObjectTable = historicObjectTable;
            tabPageHistorie.SQLObjectName = historicSQLObjectName;
        }

        public void AddTabPage(TabPage tpg)
        {
            this.AvTabControl1.TabPages.Add(tpg);
        }
        public void RemoveTabPage(TabPage tpg)
        {
            this.AvTabControl1.TabPages.Remove(tpg);
        }

        public void AddFormAsTabPage(AvFormBasedOnUserControl form, string tabText)
        {
            AddFormAsTabPage(form, tabText, false);
        }

        /// <summary>
        /// With noDock the form keeps its own size inside an auto-scrolling page; otherwise it
        /// fills the page. The page takes form.Name, so the handler reaches it through its default
        /// case.
        /// </summary>
        public void AddFormAsTabPage(AvFormBasedOnUserControl form, string tabText, bool noDock)
        {
            AvTabPageWithForm tpgTemp = new AvTabPageWithForm(tabText);
            tpgTemp.Form = form;
            tpgTemp.Name = form.Name;
            tpgTemp.Controls.Add(tpgTemp.Form);
            if(noDock)
                tpgTemp.AutoScroll = true;
            else
                tpgTemp.Form.Dock = DockStyle.Fill;
            tpgTemp.Form.SetReadOnly();
            this.AvTabControl1.TabPages.Add(tpgTemp);
        }

        /// <summary>
        /// Throws InvalidCastException when the page at index is not an AvTabPageWithForm, and an
        /// out-of-range index throws as well.
        /// </summary>
        public AvFormBasedOnUserControl VratFormTabControl(int index)
        {
            return ((AvTabPageWithForm)AvTabControl1.TabPages[index]).Form;
        }
        string lastUid="";

        /// <summary>
        /// Dispatches on the selected tab's Name. Example: if IDProHistorii is "ParentId" and the
        /// row holds 42 there, the history tab calls NactiHistorii("42"); with an empty
        /// IDProHistorii it gets the UID. A null row skips every load.
        /// </summary>
        public void AvDetailTabProAgendu_SynchronizeEvent(string UID,DataRow dr)
        {
            if (!this.synchronizaceZastavena)
            {
                // The handle returned here goes to ShodOkno in finally, so that call runs even
                // when a load throws.
                string guidCO=CekaciOkno.NahodOkno("Probíhá načítání záložky.", false);
                lastUid = UID;
                lastDr = dr;
                try
                {                    
                    switch (this.AvTabControl1.SelectedTab.Name)
                    {
                        case "tabPageRadkyDokladu":                            
                        case "tabPage1":
                            // A null GuidProPravo means no rights check; otherwise the user needs
                            // execute access to that guid before Nacti runs.
                            if (detailForm != null &&
                                (detailForm.GuidProPravo == null || Session.Current.Rights.IsAccessExecute(detailForm.GuidProPravo)))

                                if (dr != null)
                                {
                                    ((IDetailForm)detailForm).Nacti(UID, dr);
                                }
                            break;
                        case "tabPageHistorie":                                
                            if (this.historicSQLObjectName.Length > 0)
                            {
                                if (this.iDProHistorii != "")
                                {
                                    if (dr != null)
                                    {
                                        tabPageHistorie.NactiHistorii(dr[this.iDProHistorii].ToString());
                                    }
                                }
                                else
                                {
                                    if (dr != null)
                                    {
                                        // The UID path still requires a non-null row even though
                                        // the row is not passed on.
                                        tabPageHistorie.NactiHistorii(UID);
                                    }
                                }
                                
                            }
                            break;
                        default:
                            // The tab itself must implement IDetailForm; it is cast to
                            // AvTabPageWithForm only to read the form's rights guid, and Nacti is
                            // called on the tab, not the form.
                            if (this.AvTabControl1.SelectedTab is IDetailForm)
                            {
                                AvFormBasedOnUserControl form = ((AvTabPageWithForm)this.AvTabControl1.SelectedTab).Form;
                                if ((dr!=null) && (form.GuidProPravo == null || Session.Current.Rights.IsAccessExecute(form.GuidProPravo)))
                                {
                                    ((IDetailForm)this.AvTabControl1.SelectedTab).Nacti(UID,dr);
                                }

                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    if (!probihaDisposing)
                        CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                }
                finally
                {
                    CekaciOkno.ShodOkno(guidCO);
                }
            }
        }

        public string IDProHistorii
        {
            get { return iDProHistorii; }
            set { iDProHistorii = value; }
        }

        /// <summary>
        /// Replays the cached values; before the first synchronize call the row is null, so every
        /// case skips loading and only the wait window is shown and dismissed.
        /// </summary>
        private void AvTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            AvDetailTabProAgendu_SynchronizeEvent(lastUid, lastDr);
        }
    }
}
