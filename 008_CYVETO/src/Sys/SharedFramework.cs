using System;
using System.Data.SqlClient;

namespace CYVETO.Sys
{
    /// <summary>
    /// Sluzby spolecne klientu i serveru: adresar aplikace, trvaly adresar, rezim (klient, IIS, navrhar).
    /// </summary>
    public static class SharedFramework
    {
        private static bool isClient = false;

        /// <summary>
        /// Jednorazovy odberatel zprav PRINT z prave spoustene procedury (DBServis ho pripoji a po dobehu odpoji).
        /// </summary>
        public static SqlInfoMessageEventHandler infoMessageNaJednoPouziti = null;

        public static bool IsClient
        {
            get { return isClient; }
            set { isClient = value; }
        }

        public static bool BezimPodIIS
        {
            get { return System.Web.Hosting.HostingEnvironment.IsHosted; }
        }

        public static bool NotDesignMode
        {
            get { return System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime; }
        }

        public static string GetAppPath()
        {
            if (BezimPodIIS)
                return System.Web.HttpRuntime.AppDomainAppPath.TrimEnd('\\', '/');
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }

        /// <summary>
        /// Adresar aplikace; s cestaKBinarkam adresar jejich knihoven (pod IIS podadresar bin).
        /// </summary>
        public static string GetAppPath(bool cestaKBinarkam)
        {
            if (cestaKBinarkam && !string.IsNullOrEmpty(AppDomain.CurrentDomain.RelativeSearchPath))
                return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.RelativeSearchPath).TrimEnd('\\', '/');
            return GetAppPath();
        }

        /// <summary>
        /// Adresar, ktery se pri aktualizaci aplikace nemaze; vytvori se, kdyz chybi.
        /// </summary>
        public static string GetAndCreatePermanentDirectory
        {
            get
            {
                string adr = System.IO.Path.Combine(GetAppPath(), string.IsNullOrEmpty(AvTrace.UNCAdresarKterySeNemaze) ? "_Nemazat_" : AvTrace.UNCAdresarKterySeNemaze);
                if (!System.IO.Directory.Exists(adr))
                    System.IO.Directory.CreateDirectory(adr);
                return adr;
            }
        }

        /// <summary>
        /// Zrusi pozadavek na preruseni vlakna (vola se v catch ThreadAbortException).
        /// </summary>
        public static void ResetAbort()
        {
            try
            {
                System.Threading.Thread.ResetAbort();
            }
            catch (Exception)
            {
            }
        }
    }
}
