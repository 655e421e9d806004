/*
 * Holds process-wide environment state for the client and server code: culture and date formats,
 * visual style, the main MDI container size, the shutdown start time and a clock offset to the
 * application server. Mode flags such as BezimClientServer and BezimBezDatabaze are recomputed on
 * every read from AvTrace and SharedFramework, so changes there show up immediately. The domestic
 * currency and country getters read session-specific values from cParametry. ServerInfo keeps a
 * time offset set by SesynchronizujCasSeServerem and passes its other calls straight to
 * cServerInfo_Proxy.
 */
using System;
using System.Collections;
using System.Globalization;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Prostredi, ve kterem aplikace bezi: cesty, rezim (bez databaze, klient-server), formaty, cas serveru a stav ukoncovani.
    /// </summary>
    public static class Enviroment
    {
        public enum VisualStyleEnum
        {
            Standard, Classic, XP, XPStyle, W2K_XPStyle, WinXp, WindowsXP, Luna, Office, OfficeXp, Office2003,
            Vista, Canonical, eyesSoft, CYVETO1, CYVETO2, vsPUR_G, vsPUR_XP, Zakazat
        }

        private static VisualStyleEnum visualStyleClient = VisualStyleEnum.Standard;
        /// <summary>
        /// The false argument ignores user overrides from the machine's regional settings, so
        /// client and server start with the culture's default formats.
        /// </summary>
        private static CultureInfo clientCultureFormat = new CultureInfo(1029, false);
        private static CultureInfo serverCultureFormat = new CultureInfo(1029, false);
        /// <summary>
        /// This comes from its own CultureInfo instance, not from clientCultureFormat, so changing
        /// one of them does not alter the other.
        /// </summary>
        private static DateTimeFormatInfo dateTimeFormat = new CultureInfo(1029, false).DateTimeFormat;
        /// <summary>
        /// DateTime.MaxValue is the sentinel for "shutdown not started"; ZaviraniAplikaceZahajenoB
        /// and NastavZaviraniAplikaceZahajeno both compare against it.
        /// </summary>
        private static DateTime zaviraniAplikaceZahajeno = DateTime.MaxValue;
        private static System.Drawing.Rectangle mainMdiContainerSize;

        /// <summary>
        /// Adresar (pod adresarem aplikace), jehoz obsah se pri aktualizaci nemaze: logy, cache.
        /// </summary>
        public static string AdresarKterySeNemaze
        {
            // When the configured directory is null or empty, the fixed name "_Nemazat_" is used.
            get { return string.IsNullOrEmpty(AvTrace.UNCAdresarKterySeNemaze) ? "_Nemazat_" : AvTrace.UNCAdresarKterySeNemaze; }
        }

        public static string GetAppPath()
        {
            return SharedFramework.GetAppPath();
        }

        public static string GetAppPath(bool cestaKBinarkam)
        {
            return SharedFramework.GetAppPath(cestaKBinarkam);
        }

        public static string GetTempPath()
        {
            return System.IO.Path.GetTempPath();
        }

        public static bool BezimBezDatabaze
        {
            get { return AvTrace.BezimBezDatabaze; }
        }

        /// <summary>
        /// Klient vola aplikacni server (trojvrstva architektura); jinak bezi serverovy kod v procesu klienta.
        /// </summary>
        public static bool BezimClientServer
        {
            // All three conditions must hold. For example, a client process with ZakazatRemoting
            // set gets false and runs the server code in its own process.
            get { return SharedFramework.IsClient && !AvTrace.ZakazatRemoting && !AvTrace.BezimBezDatabaze; }
        }

        /// <summary>
        /// Vyvojarske pracoviste (userType="developer" v konfiguraci): zapina hlasky pro vyvojare.
        /// </summary>
        public static bool JsemNaProseku()
        {
            return AvTrace.UserType == AvTrace.UserTypeEnum.Developer;
        }

        /// <summary>
        /// Zapisovat prubeh odhlasovani do odhlasovani*.txt: pri zapnutem trasovani (traceZapnout v konfiguraci).
        /// </summary>
        public static bool LogujOdhlasovani
        {
            get { return AvTrace.TraceZapnut; }
        }

        public static VisualStyleEnum VisualStyleClient
        {
            get { return visualStyleClient; }
            set { visualStyleClient = value; }
        }

        public static CultureInfo ClientCultureFormat
        {
            get { return clientCultureFormat; }
            set { clientCultureFormat = value; }
        }

        public static CultureInfo ServerCultureFormat
        {
            get { return serverCultureFormat; }
            set { serverCultureFormat = value; }
        }

        public static DateTimeFormatInfo DateTimeFormat
        {
            get { return dateTimeFormat; }
            set { dateTimeFormat = value; }
        }

        public static System.Drawing.Rectangle MainMdiContainerSize
        {
            get { return mainMdiContainerSize; }
            set { mainMdiContainerSize = value; }
        }

        /// <summary>
        /// Cas, kdy bylo zahajeno ukoncovani aplikace (DateTime.MaxValue, dokud nezacalo).
        /// </summary>
        public static DateTime ZaviraniAplikaceZahajeno
        {
            get { return zaviraniAplikaceZahajeno; }
        }

        public static bool ZaviraniAplikaceZahajenoB
        {
            get { return zaviraniAplikaceZahajeno != DateTime.MaxValue; }
        }

        public static void NastavZaviraniAplikaceZahajeno()
        {
            // Only the first call records a time; later calls keep it, so the value stays the
            // moment shutdown began.
            if (zaviraniAplikaceZahajeno == DateTime.MaxValue)
                zaviraniAplikaceZahajeno = DateTime.Now;
        }

        public static DBGuid GetCDomaciMena_id(DBGuid sId)
        {
            // DejHodnotu looks the key up for the given session, and the explicit cast converts
            // its result to DBGuid; GetKodDomaciMeny returns the same lookup without conversion.
            return (DBGuid)cParametry.DejHodnotu("cDomaciMena_id", sId);
        }

        public static DBGuid GetCDomaciStat_id(DBGuid sId)
        {
            return (DBGuid)cParametry.DejHodnotu("cDomaciStat_id", sId);
        }

        public static string GetKodDomaciMeny(DBGuid sId)
        {
            return cParametry.DejHodnotu("kodDomaciMeny", sId);
        }

        /// <summary>
        /// Udaje o aplikacnim serveru; cas serveru se na klientu drzi jako posun proti mistnim hodinam.
        /// </summary>
        public static class ServerInfo
        {
            /// <summary>
            /// The offset is server time minus local time. It stays zero until the first sync, so
            /// Now matches the local clock until then.
            /// </summary>
            private static TimeSpan posunCasu = TimeSpan.Zero;

            public static DateTime Now
            {
                // Example: if the server reported 10:00:05 when the local clock read 10:00:00, the
                // offset is 5 s, and a local 10:30:00 gives 10:30:05.
                get { return DateTime.Now + posunCasu; }
            }

            public static void SesynchronizujCasSeServerem(DateTime casServeru)
            {
                // Any delay between the server reading its clock and this call ends up inside the
                // offset, so the call should follow receipt of casServeru directly.
                posunCasu = casServeru - DateTime.Now;
            }

            public static string GetServerPath
            {
                // Each read makes a new proxy call; nothing is cached here.
                get { return cServerInfo_Proxy.GetServerPath(); }
            }

            public static Hashtable GetDbCollection()
            {
                return cServerInfo_Proxy.GetDbCollection();
            }

            public static void GetUserDbInfo(DBGuid sessionId, ref DBString dbServerName, ref DBString dbName)
            {
                // Both ref arguments are overwritten with the fields of the returned holder,
                // whatever the caller passed in.
                NH_DBString_DBString_ServerDBName nh = cServerInfo_Proxy.GetUserDbInfo(sessionId);
                dbServerName = nh.DBServerName;
                dbName = nh.DBName;
            }

            public static string GetDefaultDbInfo(ref DBString dbServerName, ref DBString dbName)
            {
                NH_String_String_String_ServerDBName nh = cServerInfo_Proxy.GetDefaultDbInfo();
                // The holder carries plain strings, which are assigned to the DBString parameters
                // through DBString's conversion from string.
                dbServerName = nh.DBServerName;
                dbName = nh.DBName;
                return nh.RetValue;
            }
        }
    }
}
