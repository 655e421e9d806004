/*
 * Static, process-wide settings that are fetched lazily and cached in static fields. Default
 * currency and state IDs, Rok, RokLimitky and the NavrhyPovoleny group come from cIsprofinMain or
 * its proxy on first read. The three budget-node values are saved to and loaded from the user
 * config as one delimited string. ZmenaDB and NavrhyPovolenyReset clear their caches so the next
 * read fetches again.
 */
using System;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using System.Globalization;
using TransparentProxy = CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.EDS.Base 
{
	public class caMain
	{
		/// <summary>
		/// The constructor is private so the class is only used through its static members.
		/// </summary>
		private caMain()
		{
		}

		private static cDataFormu dataFormu = new cDataFormu();
		public static cDataFormu DataFormu{get{return dataFormu;}set{dataFormu = value;}}

		private static string defaultMena_ID;
		public static string DefaultMena_ID
		{
			get
			{
				// Both null and empty trigger a fetch, so an empty answer is requested again on
				// every read.
				if(defaultMena_ID == null || defaultMena_ID == "")
					defaultMena_ID = cIsprofinMain_Proxy.vratDefaultMena(Session.Current.ID).ToString();

				return defaultMena_ID;
			}
		}

		private static string defaultStat_ID;
		public static string DefaultStat_ID
		{
			get
			{
				if(defaultStat_ID == null || defaultStat_ID == "")
					defaultStat_ID = cIsprofinMain_Proxy.vratDefaultStat(Session.Current.ID).ToString();

				return defaultStat_ID;
			}
		}

		private static DBGuid uzelRozpoctucStredisko_ID = null;
		private static DBGuid uzelRozpoctuVlastnikcStredisko_ID = null;
		private static DBGuid uzelRozpoctucSystemovyRok_ID = null;
		private static int uzelRozpoctucSystemovyRok = 0;
		/// <summary>
		/// SaveOptionToXML and LoadOptionFromXML store their string under this key, at the path
		/// mainNode\Body.
		/// </summary>
		private static string mainNode = "EDSUzelRozpoctuNastaveni";
		
		public static DBGuid UzelRozpoctucStredisko_ID
		{
			get
			{
				// A null id triggers LoadOptionFromXML, which assigns all three stored values at
				// once, not just this one.
				if(uzelRozpoctucStredisko_ID.IsNull) LoadOptionFromXML();

				return uzelRozpoctucStredisko_ID;
			}
			set{uzelRozpoctucStredisko_ID = value;}
		}

		public static DBGuid UzelRozpoctuVlastnikcStredisko_ID
		{
			get
			{
				// This value falls back to the session's CStredisko_id, and SaveOptionToXML does
				// not save it.
				if(uzelRozpoctuVlastnikcStredisko_ID.IsNull)
					uzelRozpoctuVlastnikcStredisko_ID = Session.Current.CStredisko_id;

				return uzelRozpoctuVlastnikcStredisko_ID;
			}
			set{uzelRozpoctuVlastnikcStredisko_ID = value;}
		}

		public static DBGuid UzelRozpoctucSystemovyRok_ID
		{
			get
			{
				if(uzelRozpoctucSystemovyRok_ID.IsNull) LoadOptionFromXML();

				return uzelRozpoctucSystemovyRok_ID;
			}
			set{uzelRozpoctucSystemovyRok_ID = value;}
		}


		public static int UzelRozpoctucSystemovyRok
		{
			get
			{
				// A value of 0 means not loaded, so a stored 0 is reloaded on every read.
				if(uzelRozpoctucSystemovyRok == 0) LoadOptionFromXML();

				return uzelRozpoctucSystemovyRok;
			}
			set{uzelRozpoctucSystemovyRok = value;}
		}
		

		/// <summary>
		/// The three values are written in a fixed order, each followed by "~|~"; for example, ids
		/// A and B with value 2 give "A~|~2~|~B~|~". Reading them through the properties can itself
		/// call LoadOptionFromXML.
		/// </summary>
		public static void SaveOptionToXML()
		{
			TransparentProxy.PoleProSetProperty pole = new TransparentProxy.PoleProSetProperty();

			string data = "";
			string oddelovac = "~|~";
			data += UzelRozpoctucStredisko_ID.ToString() + oddelovac;
			data += UzelRozpoctucSystemovyRok.ToString() + oddelovac;
			data += UzelRozpoctucSystemovyRok_ID.ToString() + oddelovac;

			TransparentProxy.AvClientUserConfigSingl.SetProperty(mainNode + "\\Body", data, true, false);
		}

		public static void LoadOptionFromXML()
		{
			string data;
			data = TransparentProxy.AvClientUserConfigSingl.GetProperty(mainNode + "\\Body", null);
			// When nothing is stored, the fields stay as they are, so the lazy getters try loading
			// again later.
			if(data != null)
			{
				// The three-character delimiter is replaced by a single character so Split(char)
				// can cut on it. The trailing delimiter leaves an empty fourth element, which is
				// ignored.
				data = data.Replace("~|~",Convert.ToChar(0x11).ToString());
				string[] pole = data.Split(Convert.ToChar(0x11));
				// The order must match SaveOptionToXML. Fewer than three parts throws
				// IndexOutOfRangeException, and a non-numeric second part makes Convert.ToInt32
				// throw FormatException.
				UzelRozpoctucStredisko_ID = pole[0];
				UzelRozpoctucSystemovyRok = Convert.ToInt32(pole[1]);
				UzelRozpoctucSystemovyRok_ID = pole[2];
			}
		}

		public static string PrvniSynchro = "prvniSynchro";

		/// <summary>
		/// This clears only the cached Rok and RokLimitky, so both are fetched again; the other
		/// cached values are kept.
		/// </summary>
		public static void ZmenaDB()
		{
			rok = 0;
			rokLimitky = 0;
			cIsprofinMain.ZmenaDB();
		}
		private static int rok =0;
		public static int Rok
		{
			get
			{
				if(rok == 0)
				{
					// Without a session ID (and with a server) the value stays 0, so a later read tries again.
					if(Session.Current.ID!= null || cIsprofinMain.BezimBezServeru)
					{
						rok = cIsprofinMain.VratRok(Session.Current.ID);
					}
					else
						rok =0;
				}
				return rok;
			}
		}

		private static int rokLimitky = 0;
		public static int RokLimitky
		{
			get
			{
				if(rokLimitky == 0)
				{
					// Unlike Rok, there is no BezimBezServeru path here, so without a session ID
					// this stays 0 and is retried on the next read.
					if(Session.Current.ID!= null)
					{
						rokLimitky = cIsprofinMain.VratRokLimitky(Session.Current.ID);
					}
					else
						rokLimitky =0;
				}
				return rokLimitky;
			}
		}

		private static bool navrhyPovoleny = false;
		private static bool nastavenoNavrhyPovoleny = false;
		public static bool NavrhyPovoleny
		{
			get
			{
				// A single load fills navrhyPovoleny and both ZamknoutSchvalenaAkceUctem values.
				// The reset runs first, also calling cIsprofinMain.NavrhyPovolenyReset, before the
				// flag is set and the values are fetched.
				if(!nastavenoNavrhyPovoleny)
				{
					NavrhyPovolenyReset();
					nastavenoNavrhyPovoleny = true;
					navrhyPovoleny = cIsprofinMain.NavrhyPovoleny(Session.Current.ID);
					zamknoutSchvalenaAkceUctem = cIsprofinMain.ZamknoutSchvalenaAkceUctem(Session.Current.ID);
					zamknoutSchvalenaAkceUctem_ID = cIsprofinMain.ZamknoutSchvalenaAkceUctem_ID(Session.Current.ID);
				}
				return navrhyPovoleny;
			}
		}

		/// <summary>
		/// After this, the next read of NavrhyPovoleny or of either ZamknoutSchvalenaAkceUctem
		/// property fetches all three values again.
		/// </summary>
		public static void NavrhyPovolenyReset()
		{
			nastavenoNavrhyPovoleny = false;
			cIsprofinMain.NavrhyPovolenyReset(Session.Current.ID);
		}


		private static string zamknoutSchvalenaAkceUctem;
		public static string ZamknoutSchvalenaAkceUctem
		{
			get
			{
				if(!nastavenoNavrhyPovoleny)
				{
					// NavrhyPovoleny is read here only for its side effect of loading this field.
					bool pp = NavrhyPovoleny;
				}
				return zamknoutSchvalenaAkceUctem;
			}
		}

		private static string zamknoutSchvalenaAkceUctem_ID;
		public static string ZamknoutSchvalenaAkceUctem_ID
		{
			get
			{
				if(!nastavenoNavrhyPovoleny)
				{
					bool pp = NavrhyPovoleny;
				}
				return zamknoutSchvalenaAkceUctem_ID;
			}
		}

		public static string KontolaNarodnihoProstredi()
		{
			string chyba = "";
			// Each failed check appends a line ending in CRLF, and an empty result means every
			// check passed.
			if(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString() != ",") chyba += "Oddělovačem desetinných míst musí být desetinná čárka\r\n";
			return chyba;
		}

	}
}
