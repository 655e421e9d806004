using System;
using CYVETO.Sys;

namespace CYVETO.Prizpusobeni
{
    public class CYVETOAplication
    {
        /// <summary>
        /// Defaults are Wincontrols, Normal and AVME until the setters change them.
        /// </summary>
        private CYVETOTypRozhrani cyvetoRozhrani = CYVETOTypRozhrani.Wincontrols;
        private CYVETOTypZobrazeni cyvetoZobrazeni = CYVETOTypZobrazeni.Normal;
        private ApplicationIdentifierEnum applicationIdentifier = ApplicationIdentifierEnum.AVME;
        private static CYVETOAplication instance = null;

        /// <summary>
        /// Static rather than per instance, so its value survives replacing Instance.
        /// </summary>
        static string clientConfigCache = null;
        public static string ClientConfigCache
        {
            get { return clientConfigCache; }
            set { clientConfigCache = value; }
        }

        // Objekty rozhranì
        internal IMessageBox messageBox = null;
        /// <summary>
        /// Each service stays null until its Set method runs. The static helper classes below
        /// dereference it without a check, so calling a helper before registration throws
        /// NullReferenceException.
        /// </summary>
        internal IMainAppForm mainAppForm = null;
        internal IShowReport showReport = null;
        internal ICekaciOkno cekaciOkno = null;
        internal ISSWErrors cyvetoErrors = null;
        internal IInfoWindow infoWindows = null;
        internal IGetDataGridProAgendu getDataGridAgendaObject = null;
        internal IGetTreeViewProAgendu getTreeViewAgendaObject = null;

        /// <summary>
        /// The instance is created on first read with the defaults above. The setter can replace
        /// it, and null makes the next read create a fresh default. Every static helper reads
        /// Instance at each call, so a replacement takes effect immediately, and services
        /// registered on the old object are no longer used.
        /// </summary>
        public static CYVETOAplication Instance
        {
            get
            {
                if (instance == null)
                    instance = new CYVETOAplication();
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        public CYVETOAplication.CYVETOTypRozhrani CYVETORozhrani
        {
            get
            {
                return cyvetoRozhrani;
            }
            set
            {
                cyvetoRozhrani = value;
            }
        }

        public CYVETOAplication.CYVETOTypZobrazeni CYVETOZobrazeni
        {
            get
            {
                return cyvetoZobrazeni;
            }
            set
            {
                cyvetoZobrazeni = value;
            }
        }

        public CYVETOAplication.ApplicationIdentifierEnum ApplicationIdentifier
        {
            get
            {
                return applicationIdentifier;
            }
            set
            {
                applicationIdentifier = value;
            }
        }

        /// <summary>
        /// Only AVME, ISP and EDS have long names. Every other value falls back to its enum name,
        /// e.g. VIS gives "VIS".
        /// </summary>
        public static string GetApplicationIdentifierLong(ApplicationIdentifierEnum ai)
        {
            string strReturn = ai.ToString();

            switch (ai)
            {
                case ApplicationIdentifierEnum.AVME:
                    strReturn = "LanbeVan";
                    break;
                case ApplicationIdentifierEnum.ISP:
                    strReturn = "ISPROFIN 2005";
                    break;
                case ApplicationIdentifierEnum.EDS:
                    strReturn = "EDS - ISPROFIN 2008";
                    break;
            }

            return strReturn;
        }

        /// <summary>
        /// Nastavi rozhrani pro messageBox objekt
        /// </summary>
        /// <param name="_messObj">objekt uzivatelskeho rozhrani</param>
        public virtual void SetMessageBoxObject(IMessageBox _messObj)
        {
            // Replaces any previously registered object. Null is accepted, after which
            // MessageBox.Show throws until a new object is set.
            this.messageBox = _messObj;
        }

        /// <summary>
        /// Vraci true, pokud je aplikae formularem
        /// </summary>
        public bool BezimJakoFormular()
        {
            bool bReturn = false;
            // Reads the shared Instance, not this object, so on any other instance the answer
            // still reflects Instance. Only EDSForm and SMVSForm count as running as a form.
            switch (Instance.ApplicationIdentifier)
            {
                case ApplicationIdentifierEnum.EDSForm:
                case ApplicationIdentifierEnum.SMVSForm:
                    bReturn = true;
                    break;
            }
            return bReturn;
        }

        /// <summary>
        /// Nastavi rozhrani pro mainAppForm objekt
        /// </summary>
        /// <param name="_mainAppForm">objekt uzivatelskeho rozhrani</param>
        public virtual void SetMainAppFormObject(IMainAppForm _mainAppForm)
        {
            this.mainAppForm = _mainAppForm;
        }

        /// <summary>
        /// Nastavi rozhrani pro showReport objekt
        /// </summary>
        /// <param name="_ShowReport">objekt uzivatelskeho rozhrani</param>
        public virtual void SetShowReportObject(IShowReport _ShowReport)
        {
            this.showReport = _ShowReport;
        }

        /// <summary>
        /// Nastavi rozhrani pro CekaciOkno objekt
        /// </summary>
        /// <param name="_cekOkn">objekt uzivatelskeho rozhrani</param>
        public virtual void SetCekaciOknoObject(ICekaciOkno _cekOkn)
        {
            this.cekaciOkno = _cekOkn;
        }

        /// <summary>
        /// Nastavi rozhrani pro CYVETOErrors objekt
        /// </summary>
        /// <param name="_cyvetoErr">objekt uzivatelskeho rozhrani</param>
        public virtual void SetCYVETOErrorsObject(ISSWErrors _cyvetoErr)
        {
            this.cyvetoErrors = _cyvetoErr;
        }

        /// <summary>
        /// 	Nastavi rozhrani pro InfoWindow objekt
        /// </summary>
        /// <param name="_infoWin">objekt uzivatelskeho rozhrani</param>
        public virtual void SetInfoWindowObject(IInfoWindow _infoWin)
        {
            this.infoWindows = _infoWin;
        }

        /// <summary>
        /// Has no public setter; SetStateServerObject is the only way to assign it.
        /// </summary>
        IStateServer _stateServerObjekt = null;
        /// <summary>
        /// Pristup k StateServeru - klientska knihovna pro wsHttpBinding a cache
        /// </summary>
        public IStateServer StateServerObjekt
        {
            get { return _stateServerObjekt; }
        }

        /// <summary>
        /// Only SetStateServerObject changes this, and only from false to true. Nothing resets it.
        /// </summary>
        bool _stateServerNastaven = false;
        /// <summary>
        /// Uchovava informaci, zda byl StateServerObjekt v aplikaci nastaven. StateServer je nastaven pouze v SmartClientech a v EDS
        /// </summary>
        public bool StateServerNastaven
        {
            get { return _stateServerNastaven; }
        }

        /// <summary>
        /// Nastavi rozhrani pro StateServer objekt
        /// </summary>
        /// <param name="_stateSer">pripadna implementace ciziho softwaru</param>
        public virtual void SetStateServerObject(IStateServer _stateSer)
        {
            // Each call appends a BEGIN and an END line to odhlasovani.txt in the application
            // path, recording the null states before and after. An I/O exception here propagates
            // before anything is assigned.
            System.IO.File.AppendAllText(System.IO.Path.Combine(SharedFramework.GetAppPath(), "odhlasovani.txt"), "CYVETO.Prizpusobeni.CYVETOAplication.SetStateServerObject BEGIN now: " + System.DateTime.Now + " | _stateSer == null: " + (_stateSer == null) + " | this._stateServerObjekt == null: " + (this._stateServerObjekt == null) + " | this._stateServerNastaven: " + this._stateServerNastaven + "\r\n");
            // A null argument keeps the previously registered client, but the flag below is still
            // set to true. StateServerNastaven can therefore be true while StateServerObjekt is
            // null.
            if (_stateSer != null)
                this._stateServerObjekt = _stateSer;
            this._stateServerNastaven = true;
            System.IO.File.AppendAllText(System.IO.Path.Combine(SharedFramework.GetAppPath(), "odhlasovani.txt"), "CYVETO.Prizpusobeni.CYVETOAplication.SetStateServerObject END now: " + System.DateTime.Now + " | _stateSer == null: " + (_stateSer == null) + " | this._stateServerObjekt == null: " + (this._stateServerObjekt == null) + " | this._stateServerNastaven: " + this._stateServerNastaven + "\r\n");
        }

        /// <summary>
        /// Registers the provider used by DataGridProAgendu and replaces any earlier one.
        /// </summary>
        public virtual void SetDataGridAgenda(IGetDataGridProAgendu _getDataGridAgendaObject)
        {
            this.getDataGridAgendaObject = _getDataGridAgendaObject;
        }

        /// <summary>
        /// Registers the provider used by TreeViewProAgendu and replaces any earlier one.
        /// </summary>
        public virtual void SetTreeViewAgenda(IGetTreeViewProAgendu _getTreeViewAgendaObject)
        {
            this.getTreeViewAgendaObject = _getTreeViewAgendaObject;
        }

        /// <summary>
        /// Zobrazeni MessageBoxu
        /// </summary>
        public class MessageBox
        {
            #region Public methods

            /// <summary>
            /// Staticka rozsirena metoda Show z objektu tridy messageBox
            /// </summary>
            /// <param name="text">Text hlasky</param>
            /// <param name="caption">Nadpis</param>
            /// <param name="buttons">tlacitka</param>
            /// <param name="icon">typ ikony</param>
            public static CYVETODialogResult Show(string text, string caption, CYVETOMessageBoxButtons buttons, CYVETOMessageBoxIcon icon)
            {
                return CYVETOAplication.Instance.messageBox.Show(text, caption, buttons, icon);
            }

            /// <summary>
            /// Staticka metoda Show z objektu tridy messageBox
            /// </summary>
            /// <param name="text">Text hlasky</param>
            /// <param name="caption">Nadpis</param>
            /// <param name="buttons">tlacitka</param>
            public static CYVETODialogResult Show(string text, string caption, CYVETOMessageBoxButtons buttons)
            {
                // Passes CYVETOMessageBoxIcon.None explicitly. The two shorter overloads below
                // call the service's own shorter overloads, so their defaults come from the
                // implementation.
                return CYVETOAplication.Instance.messageBox.Show(text, caption, buttons, CYVETOMessageBoxIcon.None);
            }

            /// <summary>
            /// Staticka metoda Show z objektu tridy messageBox
            /// </summary>
            /// <param name="text">Text hlasky</param>
            /// <param name="caption">Nadpis</param>
            public static CYVETODialogResult Show(string text, string caption)
            {
                return CYVETOAplication.Instance.messageBox.Show(text, caption);
            }

            /// <summary>
            /// Staticka metoda Show z objektu tridy messageBox
            /// </summary>
            /// <param name="text">Text hlasky</param>
            public static CYVETODialogResult Show(string text)
            {
                return CYVETOAplication.Instance.messageBox.Show(text);
            }
            #endregion
        }

        /// <summary>
        /// Zobrazeni ReportGridu
        /// </summary>
        public class ShowReport
        {
            #region Public methods

            /// <summary>
            /// Staticka rozsirena metoda ReportGrid z objektu tridy showReport
            /// </summary>
            public static void ReportGrid(object avSeznamSCudly, object agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce, bool bOrientationPortrail, bool bZobrazitMoznosti, System.Data.DataSet dataSource, bool bgrid, string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis, System.EventHandler poTisku, string[] summaryFields)
            {
                CYVETOAplication.Instance.showReport.ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce, bOrientationPortrail, bZobrazitMoznosti, dataSource, bgrid, ceskyVyraz, jmenoSestavy, titulek, titulekPopis, poTisku, summaryFields);
            }

            public static void ReportGrid(object avSeznamSCudly, object agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce, bool bOrientationPortrail, bool bZobrazitMoznosti, System.Data.DataTable dt, bool bgrid, string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis, System.EventHandler poTisku, string[] summaryFields)
            {
                // Wraps the table in a new DataSet so the single ReportGrid implementation
                // receives a DataSet. If dt already belongs to another DataSet, Tables.Add throws
                // ArgumentException.
                System.Data.DataSet ds = new System.Data.DataSet();
                ds.Tables.Add(dt);

                CYVETOAplication.Instance.showReport.ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce, bOrientationPortrail, bZobrazitMoznosti, ds, bgrid, ceskyVyraz, jmenoSestavy, titulek, titulekPopis, poTisku, summaryFields);
            }

            public static void TiskHistorie(object Agenda, string ProcName, string historicObjectTable, string popisObjektu, string UID, string nazevObjektu)
            {
                CYVETOAplication.Instance.showReport.TiskHistorie(Agenda, ProcName, historicObjectTable, popisObjektu, UID, nazevObjektu);
            }

            #endregion
        }

        /// <summary>
        /// Zobrazeni Cekaciho okna
        /// </summary>
        public class CekaciOkno
        {
            #region Public methods

            /// <summary>
            /// Staticka metoda NahodOkno z objektu tridy cekaciOkno
            /// </summary>
            /// <param name="text">Text hlasky</param>
            /// <returns>Unikatni identifikator cekaciho okna</returns>
            public static string NahodOkno(string text)
            {
                // The returned identifier is what ShodOkno needs to close this window, so callers
                // must keep it.
                return CYVETOAplication.Instance.cekaciOkno.NahodOkno(text);
            }

            public static string NahodOkno(string text, bool zobrazOkno)
            {
                return CYVETOAplication.Instance.cekaciOkno.NahodOkno(text, zobrazOkno);
            }

            /// <summary>
            /// Staticka metoda ShodOkno z objektu tridy cekaciOkno
            /// </summary>
            /// <param name="guid">unikatni identifikator cekaciho okna</param>
            public static void ShodOkno(string guid)
            {
                // Expects an identifier returned by NahodOkno.
                CYVETOAplication.Instance.cekaciOkno.ShodOkno(guid);
            }
            #endregion
        }

        /// <summary>
        /// Zobrazeni uzivatelskych chyb
        /// </summary>
        public class CYVETOErrors
        {
            #region Public methods

            /// <summary>
            /// NOT USING ANYMORE!
            /// Konkretni implementaci v LanbeVan nebo v DLLce s implementaci ISSWErrors musi byt externi metoda
            /// </summary>
            /// <param name="ex">vyjimka</param>
            /// <param name="session">unikatni identifikator sesion</param>
            /// <param name="loginName">unikatni jmeno nabehle sesion</param>
            public static void UserErrors(System.Exception ex, CYVETO.CYVETOFramework.DBGuid session, CYVETO.CYVETOFramework.DBString loginName, string AgendaLabel, bool Modalni, int LifeTime, bool Logovat, bool IsMultiError, bool zmenPopisek)
            {
            }

            /// <summary>
            /// Staticka metoda z objektu tridy cyvetoErrors
            /// </summary>
            /// <param name="ex">vyjimka</param>
            /// <param name="session">unikatni identifikator sesion</param>
            /// <param name="loginName">unikatni jmeno nabehle sesion</param>
            public static void UserErrors(System.Exception ex, CYVETO.CYVETOFramework.DBGuid session, CYVETO.CYVETOFramework.DBString loginName)
            {
                // Session and login name are passed through unchanged to the registered ISSWErrors
                // object.
                CYVETOAplication.Instance.cyvetoErrors.UserErrors(ex, session, loginName);
            }

            /// <summary>
            /// Staticka metoda z objektu tridy cyvetoErrors
            /// </summary>
            /// <param name="ex">vyjimka</param>
            public static void UserErrors(System.Exception ex)
            {
                CYVETOAplication.Instance.cyvetoErrors.UserErrors(ex);
            }
            #endregion
        }

        /// <summary>
        /// StateServer
        /// </summary>
        public class StateServer
        {
            #region Public methods

            /// <summary>
            /// Klientska metoda stavoveho serveru
            /// </summary>
            /// <param name="tableName">jmeno dat tabulky na serveru</param>
            /// <param name="klic">klic</param>
            /// <returns>DataRow</returns>
            public static System.Data.DataRow GetDataRow(string tableName, string klic)
            {
                // Collects diagnostic text that is appended to any exception rethrown below.
                string mymsg = "mymsg: ";
                try
                {
                    if (CYVETOAplication.Instance == null)
                    {
                        mymsg += "CYVETO.Prizpusobeni.CYVETOAplication.StateServer.GetDataRow Instance == null now: " + DateTime.Now + " | tableName: " + tableName + " | klic: " + klic + " | UserName: " + Environment.UserName + "\r\n";
                        System.IO.File.AppendAllText(System.IO.Path.Combine(SharedFramework.GetAppPath(), "odhlasovani.txt"), mymsg);
                    }
                    // With no client registered, this appends a line with StateServerNastaven to
                    // odhlasovani.txt. The call below then throws, and that exception's message
                    // carries the same text.
                    if (CYVETOAplication.Instance.StateServerObjekt == null)
                    {
                        mymsg += "CYVETO.Prizpusobeni.CYVETOAplication.StateServer.GetDataRow stateServerObjekt == null now: " + DateTime.Now + " | stateServerNastaven: " + CYVETOAplication.Instance.StateServerNastaven + " | tableName: " + tableName + " | klic: " + klic + " | UserName: " + Environment.UserName + "\r\n";
                        System.IO.File.AppendAllText(System.IO.Path.Combine(SharedFramework.GetAppPath(), "odhlasovani.txt"), mymsg);
                    }
                }
                catch (Exception ex)
                {
                    // A failure while writing diagnostics, such as file I/O, is swallowed so the
                    // state-server call still runs. Only its message is added to the text.
                    mymsg += ex.Message;
                }

                try
                {
                    // Any exception from the state-server call is rethrown as a plain Exception
                    // whose message is the original message plus the diagnostics gathered above.
                    // When nothing was logged, the suffix is just "mymsg: ".
                    return CYVETOAplication.Instance.StateServerObjekt.GetDataRow(tableName, klic);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message + "\r\n\r\n" + mymsg);
                }
            }

            #endregion
        }


        /// <summary>
        /// InfoWindow
        /// </summary>
        public class InfoWindow
        {
            #region Public methods

            /// <summary>
            /// Staticka metoda UserInfo
            /// </summary>
            /// <param name="shortInfoMessage">Informacni zprava</param>
            /// <param name="detailInfoMessage">Detailni informacni zprava</param>
            /// <param name="sessionId">Id session</param>
            public static void UserInfo(string shortInfoMessage, string detailInfoMessage, CYVETO.CYVETOFramework.DBGuid sessionId)
            {
                // Forwards to the registered IInfoWindow; throws NullReferenceException if none is
                // set.
                CYVETOAplication.Instance.infoWindows.UserInfo(shortInfoMessage, detailInfoMessage, sessionId);
            }
            #endregion
        }

        /// <summary>
        /// DataGridProAgendu
        /// </summary>
        public class DataGridProAgendu
        {
            #region Public methods

            /// <summary>
            /// Staticka metoda GetDataGridProAgendu
            /// </summary>
            /// <param name="_praAgenda">Agenda</param>
            public static IDataGridProAgendu GetDataGridProAgendu(object _praAgenda)
            {
                // Returns whatever the registered provider returns for the given agenda object.
                return CYVETOAplication.Instance.getDataGridAgendaObject.GetDataGridProAgendu(_praAgenda);
            }
            #endregion
        }

        /// <summary>
        /// TreeViewProAgendu
        /// </summary>
        public class TreeViewProAgendu
        {
            #region Public methods

            /// <summary>
            /// Staticka metoda GetTreeViewProAgendu
            /// </summary>
            /// <param name="_praAgenda">Agenda</param>
            public static ITreeViewProAgendu GetTreeViewProAgendu(object _praAgenda)
            {
                return CYVETOAplication.Instance.getTreeViewAgendaObject.GetTreeViewProAgendu();
            }
            #endregion
        }

        /// <summary>
        /// MainAppForm
        /// </summary>
        public class MainAppForm
        {
            #region Public methods

            public static void SetStatusBarText(string _key, string _text)
            {
                CYVETOAplication.Instance.mainAppForm.SetStatusBarText(_key, _text);
            }
            #endregion
        }

        /// <summary>
        /// Wincontrols is the default used by CYVETOAplication.
        /// </summary>
        public enum CYVETOTypRozhrani
        {
            /// <summary>
            /// klASICKE OKNA NA FORMU
            /// </summary>
            Wincontrols = 0,
            /// <summary>
            /// jeste se zatim nevyuziva
            /// </summary>
            Web = 1,
            /// <summary>
            /// jeste se zatim nevyuziva
            /// </summary>
            Xaml = 2,
            CYVETO = 3,
            CYVETOSluzby = 4,
            SocketCYVETOApl = 5,
            WebServiceCYVETOApl = 6
        }

        /// <summary>
        /// Normal is the default used by CYVETOAplication.
        /// </summary>
        public enum CYVETOTypZobrazeni
        {
            /// <summary>
            /// normalni zobrazeni
            /// </summary>
            Normal = 0,
            /// <summary>
            /// tabControl se strucnymi ikonami
            /// </summary>
            FlatTabControl = 1,
            Mobil = 2,
            Internet = 3,
            OfficeXP = 4,
            ZdelenaBarevnost = 5
        }

        /// <summary>
        /// Values are numbered explicitly. BezimJakoFormular treats only EDSForm and SMVSForm as
        /// form mode, and GetApplicationIdentifierLong has long names only for AVME, ISP and EDS,
        /// so a new member needs matching cases there.
        /// </summary>
        public enum ApplicationIdentifierEnum
        {
            AVME = 0,
            ISP = 1,
            EMPDT = 2,
            EDS = 3,
            EDSForm = 4,
            VIS = 5,
            SMVS = 6,
            SMVSForm = 7,
            CI = 8,
            Aldevia = 9,
            AsvlsS31 = 10,
            BelroRix = 11,
            BradaTo = 12,
            Broker = 13,
            CDB = 14,
            DOTACE_URM = 15,
            EDSClient = 16,
            EDSReadOnly = 17,
            EDSiSKKOV = 18,
            FONROV = 19,
            FondSoudrznosti = 20,
            GINIS = 21,
            INGZ_EDS = 22,
            INGZ_VZ_EDS = 23,
            IPRO = 24,
            IPROCZU = 25,
            ISPROFIN_SOFTWARE_URM = 26,
            ISPROFIN_SOFTWARE_URM_PROJEKTY_TEST = 27,
            ISPROFIN_SOFTWARE_URM_TEST_AKCE = 28,
            IndentifierAppLanbeVanME = 29,
            Ipo = 30,
            LanbeVan = 31,
            LanbeVanIsProfin = 32,
            Neziskova = 33,
            PeltaVan = 34,
            Profiss = 35,
            RenteNex = 36,
            SMP_OPPI = 37,
            SMP_OPTP = 38,
            SMVSiSKKOV = 39,
            SVMSForm = 40,
            Test = 41,
            UhrnnaNespecifikovana = 42,
            UhrnnaPrava = 43,
            Zafir = 44,
            edsKM = 45,
            edsNabizeneAkce = 46,
            edsPozadavky = 47,
            edsPrioritizace = 48,
            edsUspesnovani = 49
        }

    }

}
