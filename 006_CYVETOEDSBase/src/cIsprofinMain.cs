/*
 * Server-side helper that reads year values, default Stat and Mena IDs, a version string and
 * parameter flags, caching several of them in static fields shared by every caller in the process.
 * The static methods do the work, and the [MethodSingl] instance methods only forward to them for
 * use by cIsprofinMain_Proxy. ZmenaDB clears the cached years and version after a database change.
 * The ZmenVerziCiselniku_ methods bump the cache version numbers of named lists through
 * CiselnikCacheCislaVerzi_Proxy.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Base
{
	[ServerSideAttribute(ServerMode.Server)]
	public class cIsprofinMain : cBaseForSingl
	{
		static private bool navrhyPovoleny;

		public cIsprofinMain()
		{
		}

		private static bool nastavenoNavrhyPovoleny = false;
		
		static private bool bezimBezServeru = false;

		static private int rok = 0;
		static private int rokLimitky = 0;
		/// <summary>
		/// These initial values are returned by VratDefaultStat and VratDefaultMena only when
		/// running without a database and before a Nastav call replaces them.
		/// </summary>
		static private Guid defaultStat = new Guid("ea030461-5d41-43cd-954c-66c5323952dd");
		static private Guid defaultMena = new Guid("0023606f-e733-414a-82da-4cb7156e818b");

		/// <summary>
		/// Smaže data v preměnných, které nejsou pomocí cacheDB vymazávány
		/// </summary>
		public static void ZmenaDB()
		{
			// defaultStat, defaultMena and navrhyPovoleny are not reset here, because the default
			// IDs are reread on every call when a database is present.
			rok = 0;
			rokLimitky = 0;
      version=null;
		}
		
		static public bool NavrhyPovoleny(DBGuid sId)
		{
			// Reads the parameter on every call. Only the text true counts as enabled, in any
			// letter case and with surrounding spaces ignored.
			navrhyPovoleny = cParametry.DejHodnotu("PovolitNavrhyRozpoctu", sId).Trim().ToLower() == "true";
			return navrhyPovoleny;
		}
		/// <summary>
		/// znovu načte stav z parametru (při změně)
		/// </summary>
		static public void NavrhyPovolenyReset(DBGuid sId)
		{
			nastavenoNavrhyPovoleny = false;
			NavrhyPovoleny(sId);
		}

		/// <summary>
		/// Zde se načítá zdali schvalená akce se má automaticky zamykat účtem. Je to chování default
		/// </summary>
		/// <returns>login účtu</returns>
		static public string ZamknoutSchvalenaAkceUctem(DBGuid sId)
		{
            return cParametry.DejHodnotu("ZamknoutSchvalenaAkceUctem", sId).Trim().ToLower();
		}
		
        static public string ZamknoutSchvalenaAkceUctem_ID(DBGuid sId)
		{
			string sLogin = ZamknoutSchvalenaAkceUctem(sId);
            // Apostrophes are removed from the login before it is embedded in the filter text.
            DataTable dt = IsDataComunication.GetTable("cUzivatel",  sId, "login='" + sLogin.Replace("'", "") + "'", null);
			// The configured account must exist, and its absence throws with the login in the
			// message. Otherwise the id of the first matching row is returned.
			if(dt.Rows.Count == 0)
				throw new Exception("V tabulce uživatelů není uživatel " + sLogin + ", Který je nezbytný pro funkci systému");
			return dt.Rows[0]["id"].ToString();
		}

		public static void ZmenVerziCiselniku_KodyRadku()
		{
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyDruhoveTrideni");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyOdvetvoveTrideni");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRadkuR150");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRadkuR160");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRadku");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
		}

		public static void ZmenVerziCiselniku_Limitky()
		{
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_KodyRaLimityDD");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_KodyRaBankovniPrikaz");
		}

        public static void ZmenVerziCiselniku_Kapitola()
        {
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_KodyKaDD");
        }
		
		public static void ZmenVerziCiselniku_kodyRadku()
		{
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_KodyRaInvPotrebaDD");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_KodyRaInvZdrojDD");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_KodyRaPotrebyDD");
			// Also bumps the two Limitky lists, so this method covers five lists in total.
			ZmenVerziCiselniku_Limitky();
		}

		public static void ZmenVerziCiselniku_ProgramyPodprogramy()
		{
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_PrgKodyProgramPodprogramRPT");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_PrgKodyProgramPodprogram");
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_PrgKodyProgramRPT");
		}

		public static void ZmenVerziCiselniku_UzelRozpoctu()
		{
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_UzelRozpoctuGrid");
		}

		public static bool BezimBezServeru
		{
			get
			{
                return AvTrace.BezimBezDatabaze;
			}
		}

		public static int VratRok(DBGuid sID)
		{
			if(!BezimBezServeru)
			{
				// For the clone session no query runs and the last cached year is returned. That
				// value is 0 if nothing has been loaded since start or since ZmenaDB.
				if (cBaseDataCommunication.CloneGuid != sID)
				{
					DataTable dtResult = IsDataComunication.GetTable("_eGetRok", sID);
					rok = Convert.ToInt32(dtResult.Rows[0]["rok"]);
				}				
			}
			else
			{
				// Without a database, the current year from the server clock is used and cached.
				DateTime dt = Enviroment.ServerInfo.Now;
				rok = dt.Year;
			}
			
			return rok;
		}
		
		public static int VratRokLimitky(DBGuid sID)
		{
			// Follows the same clone-session rule as VratRok but has no no-database branch.
			// rokLimitky comes from the same _eGetRok row.
			if (cBaseDataCommunication.CloneGuid != sID)
			{
				DataTable dtResult = IsDataComunication.GetTable("_eGetRok", sID);
				rokLimitky = Convert.ToInt32(dtResult.Rows[0]["rokLimitky"]);
				
			}
			return rokLimitky;
		}

		public static void NastavDefaultStat(Guid stat_ID)
		{
			// Setting the default takes effect only without a database. With a database,
			// VratDefaultStat overwrites it from Enviroment on each call.
			if(BezimBezServeru)
				defaultStat = stat_ID;
		}
		
		public static Guid VratDefaultStat(DBGuid sID)
		{
			if(!BezimBezServeru)
				defaultStat = Enviroment.GetCDomaciStat_id(sID).ToGuid();
			return defaultStat;
		}
		
		public static void NastavDefaultMena(Guid mena_ID)
		{
			if(BezimBezServeru)
				defaultMena = mena_ID;
		}

		public static Guid VratDefaultMena(DBGuid sID)
		{
			if(!BezimBezServeru)
				defaultMena = Enviroment.GetCDomaciMena_id(sID).ToGuid();
			return defaultMena;
		}
		
		[MethodSingl]
		public int vratRok(DBGuid sID)
		{
			return VratRok(sID);
		}

		[MethodSingl]
		public int vratRokLimitky(DBGuid sID)
		{
			return VratRokLimitky(sID);
		}

		[MethodSingl]
		public Guid vratDefaultStat(DBGuid sID)
		{
			return VratDefaultStat(sID);
		}
		
		[MethodSingl]
		public Guid vratDefaultMena(DBGuid sID)
		{
			return VratDefaultMena(sID);
		}

		[MethodSingl]
		public bool ExistujeBilance(DBGuid sessionId, string is_Akce_ID)
		{
			return existujeRozpocetNeboBilance(sessionId, is_Akce_ID, "bilance");
		}
		
		[MethodSingl]
		public bool ExistujeRozpocet(DBGuid sessionId, string is_Akce_ID)
		{
			return existujeRozpocetNeboBilance(sessionId, is_Akce_ID, "rozpocet");
		}

		[MethodSingl]
		public bool ExistujePrgBilance(DBGuid sessionId, string is_Akce_ID)
		{
			return existujeRozpocetNeboBilance(sessionId, is_Akce_ID, "prgbilance");
		}
		
		[MethodSingl]
		public bool ExistujePrgRozpocet(DBGuid sessionId, string is_Akce_ID)
		{
			return existujeRozpocetNeboBilance(sessionId, is_Akce_ID, "prgrozpocet");
		}
		
		
		public bool existujeRozpocetNeboBilance(DBGuid sessionId, string is_Akce_ID, string tabulka)
		{
            DataTable dtResult = IsDataComunication.GetTable("_ExistujeBilance", sessionId, new string[,] { { "Akce_ID", is_Akce_ID }, { "tabulka", tabulka } });
			// The query must return at least one row, and only the value A in existuje counts as
			// existing. The four Existuje methods differ only in the tabulka value they pass.
			return dtResult.Rows[0]["existuje"].ToString() == "A";
		}

    static private string version = null;
    public static string GetVersion(DBGuid sID)
    {
      if (version == null)
      {
        try
        {
          // The version is loaded once and cached until ZmenaDB clears it, and a missing parameter
          // falls back to 4.0.
          version = cParametr.DejHodnotu("OO", "ISP", "PreVersion", sID);
        }
        catch (CYVETO.CYVETOFramework.Exceptions.NeexistujiciParametrException e)
        {
          version = e.Message;
          version = "4.0";
        }
      }
      return version;
    }

    public static bool ContainVersion41(DBGuid sID)
    {
      if (version == null)
        GetVersion(sID);
      // A version of 4.0 or an empty string gives false, and any other value gives true.
      if (version == "4.0" || version == "")
        return false;
      else
        return true;
    }

	}
}
