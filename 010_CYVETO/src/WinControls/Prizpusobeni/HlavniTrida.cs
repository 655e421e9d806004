/*
 * Supplies the application's customization object and an error forwarder. WinCYVETOErrors passes
 * every error call straight to CYVETOErrors. HlavniTrida keeps one static IPrizpusobeni, creating
 * a default ViditelnePrvky on first read unless one was assigned. ViditelnePrvky answers the
 * IPrizpusobeni members with factories for list, agenda-list and report-form objects and with
 * fixed texts and flags. Its constructors and its web-interface flag also write to the shared
 * CYVETOAplication.Instance.
 */
using System;
using System.IO;
using System.Reflection;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;
using CYVETO.Prizpusobeni;
using static CYVETO.CYVETOFramework.Enviroment;

namespace CYVETO.WinControls.Prizpusobeni
{
    /// <summary>
    /// Summary description for WinCYVETOErrors.
    /// </summary>
    public class WinCYVETOErrors : ISSWErrors
    {
        #region ISSWErrors Members

        public void UserErrors(Exception ex)
        {
            CYVETOErrors.UserErrors(ex);
        }

        public void UserErrors(Exception ex, DBGuid session, DBString loginName)
        {
            CYVETOErrors.UserErrors(ex, session, loginName);
        }

        #endregion
    }

    /// <summary>
    /// Trida pro zapouzdření instance IPrizpusobeni
    /// </summary>
    public class HlavniTrida
    {
        private static IPrizpusobeni instance = null;
        /// <summary>
        /// Lazily created on first read. Assigning null makes the next read build a fresh
        /// ViditelnePrvky; assigning another implementation replaces the default for every later
        /// caller.
        /// </summary>
        public static IPrizpusobeni Instance
        {
            get
            {
                if (instance == null)
                    instance = new ViditelnePrvky();
                return instance;
            }
            set { instance = value; }
        }
    }

    public class ViditelnePrvky : IPrizpusobeni
    {
        #region Attributes

        /// <summary>
        /// When true, PouzitPrepsaneMenu reports false. It can only be set through the constructor.
        /// </summary>
        private bool lightMode = false;
        private ISestavyOld objektProStareSestavy;

        #endregion Attributes

        #region Constructor

        public ViditelnePrvky()
        {
            // Both constructors write the application identifier into the shared CYVETOAplication
            // instance, so creating one changes that global setting.
            CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier = CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.IndentifierAppLanbeVanME;
        }

        public ViditelnePrvky(bool lightMode)
        {
            CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier = CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.IndentifierAppLanbeVanME;
            this.lightMode = lightMode;
        }

        #endregion Constructor

        #region IPrizpusobeni Members        

        public virtual  ISeznamSCudlySeVsemaVlastnostma VratSeznamSCudly(PraAgenda agenda)
        {
            return new AvSeznamSCudly(agenda);
        }

        public virtual ISeznamSCudlySeVsemaVlastnostma VratSeznamSCudly()
        {
            return new AvSeznamSCudly();
        }

        public virtual ISeznamSCudlySeVsemaVlastnostma VratSeznamSCudly(System.ComponentModel.IContainer components)
        {
            return new AvSeznamSCudly(components);
        }

        public virtual ISeznamSpustenychAgend VratSeznamSpustenychAgend()
        {
            return new SeznamSpustenychAgend();
        }

        public virtual bool PouzitPrepsaneMenu
        {
            // Override menus are used exactly when light mode is off.
            get { return !lightMode; }
        }

        public virtual IfrmReportsSeVsemaVlastnostma VratFrmReports()
        {
            return new frmFilter();
        }

        public virtual string PrefixProCisloSestavy
        {
            get { return "AVME/"; }
        }

        public ISestavyOld ObjektProStareSestavy
        {
            get
            {
                // Loads the assembly only if the file exists relative to the working directory. If
                // it is missing, the field stays null and the check repeats on every read.
                // Assembly.CreateInstance returns null when the type is not found.
                if (objektProStareSestavy == null && File.Exists("ZaltevexSestavy.dll"))
                {
                    objektProStareSestavy = (ISestavyOld)Assembly.LoadFrom("ZaltevexSestavy.dll").
                                                                  CreateInstance("CYVETO.Sestavy.cDefiniceFiltruOld");
                }
                return objektProStareSestavy;
            }
            set { objektProStareSestavy = value; }
        }

        public CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum ApplicationIdentifier
        {
            get
            {
                return CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier;
            }
        }

        public virtual string PostfixProUlozeniNastaveniDoRegistru
        {
            get
            {
                return "";
            }
        }

        public bool LightMode
        {
            get { return lightMode; }
        }

        public virtual void GetServerInfo()
        {
            // Fetches the server info through the proxy and aligns local time with the server's
            // reported time; a proxy failure propagates to the caller.
            KumulativniServerInfo info = cServerInfo_Proxy.VratServerInfo();
            ServerInfo.SesynchronizujCasSeServerem(info.ServerTime);
        }

        private bool bezimSWebovymRozhranim = false;
        public bool BezimSWebovymRozhranim
        {
            get
            {
                return bezimSWebovymRozhranim;
            }
            set
            {
                // Setting true switches the shared interface type to Web. Setting false leaves
                // that shared value as it was. ShowReport reads this flag to choose between the
                // desktop form and the web path.
                bezimSWebovymRozhranim = value;
                if (bezimSWebovymRozhranim)
                    CYVETO.Prizpusobeni.CYVETOAplication.Instance.CYVETORozhrani = CYVETO.Prizpusobeni.CYVETOAplication.CYVETOTypRozhrani.Web;
            }
        }

        public virtual bool PoPrihlaseniPrepnoutDoAktualUcRoku
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns no icon by default; the members marked virtual here can be overridden to supply
        /// values.
        /// </summary>
        public virtual  System.Drawing.Icon GetMainIcon
        {
            get
            {
                return null;
            }
        }

        public virtual System.Drawing.Image GetMainImage
        {
            get
            {
                return null;
            }
        }

        public virtual string NazevAplikaceDoSplashScreen
        {
            get
            {
                return "LanbeVan - automatizovaný vnitřní informační systém nové generace.";
            }
        }

        public virtual bool NadpisNadAgendouPovolen
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Empty hook called on logout; nothing happens by default.
        /// </summary>
        public virtual void UzivatelOdhlasen()
        {

        }

        #endregion
    }
}
