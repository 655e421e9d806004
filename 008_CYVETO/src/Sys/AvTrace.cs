/*
 * Holds process-wide settings read from an XML config file and writes diagnostics through
 * System.Diagnostics.Trace and through a separate XML action log. The first trace call, or a read
 * of BezimBezDatabaze, runs nactiConfigPoprve. That method loads the client or server file through
 * zmenaConfig and then watches that file, so each save reloads it. nactiConfigZXml resets most
 * settings to defaults, reads the nacitaniDat, misc, provider, automat and listeners elements into
 * static fields, and rebuilds the Trace listener collection. Public static properties expose the
 * parsed values, and misc values fall back to fixed defaults when they are absent or cannot be
 * parsed.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using CYVETO.Prizpusobeni;


namespace CYVETO.Sys
{
	public class AvTrace
	{
        /// <summary>
        /// The config loader only picks DataSet or SqlDataReader. SQLReader is another name for
        /// SqlDataReader, since both are 0.
        /// </summary>
        public enum TypNacitaniDatEnum { SqlDataReader = 0, DataSet = 1, Serializace = 2, SQLReader = SqlDataReader};

        /// <summary>
        /// The config loader only ever chooses StringBuilder or MemoryStream, so the other members
        /// are reached only through other code.
        /// </summary>
        public enum TypSerializaceNactenychDatServerEnum { StringBuilder = 0, MemoryStream = 1, Class = 2, Normalni = 3, dataSetBezSchemat = 4, KompromovaneUdaje = 5 };

		/// <summary>
		/// Filter used by innerWriteToTrace. Unknown in the config lets every call through; any
		/// other value passes only calls made with that exact subtype.
		/// </summary>
		public enum TraceSubType 
		{
			Unknown = 0, 
			SQLCommands = 1, 
			RemotingCall = 2,
			Begin = 3
		}

		/// <summary>
		/// The member name becomes the Trace category, so Trace.WriteLine prefixes the message with
		/// it, e.g. "Warning: ...". Aliased members share a number: ERROR and Error are both 2.
		/// </summary>
		public enum TraceType
		{
			Info = 0,
			Warning = 1,
			Error = 2,
			ERROR = Error,
			Information = Info,
			databaseOperation = 3,
			Zvetseny = 4,
			Obycejny = 5,
			Pomaly = 6,
			WebMethodException = 7,
			TraceOn = 8
		}

		/// <summary>
		/// The config loader maps only developer, administrator, tester and automat, in any letter
		/// case, and gives User for anything else. Every other member, including the many aliases
		/// with equal numbers, reaches userType only through the UserType setter.
		/// </summary>
		public enum UserTypeEnum
		{
			Developer = 0,
			Tester = 1,
			User = 2,
			Automat = 3,
			Administrator = 4,
			developer = Developer,
			tester = Tester,
			Vyvojar = Developer,
			OnlyDeveloper = Developer,
			TypeProgramator = Developer,
			DEBUG = Developer,
			Uzivatel = User,
			Normal = User,
			ProUsera = User,
			Test = Tester,
			testerGUI = 5,
			CYVETOTestingUser = 6,
			Superadmin = 7,
			Power = 8,
			Builder = 9,
			BuilderPlus = 10,
			BuildIn = 11,
			INTERNAL = 12,
			Bart = 13,
			Seneca = 14,
			RobotneUcetnictviFakturace = 15
		}

		/// <summary>
		/// The loader picks String only for the text "string"; any other value gives Char.
		/// </summary>
		public enum OddelovacRadkuSloupcuSerializaceServerEnum { String = 0, Char = 1 };

        /// <summary>
        /// Base name of the client config; FileNameClientConfigApplicationIdentifier may add an
        /// application suffix to it.
        /// </summary>
        private static string fileNameClientConfig = "client.config";
        private static bool _jsemNaKlientu;
        /// <summary>
        /// Name of the config file last chosen by zmenaConfig, or empty when neither file exists.
        /// The watcher filters on this name.
        /// </summary>
        private static string clientVsServer = "";
        /// <summary>
        /// Set at the start of the first nactiConfigPoprve call, so the first load and the watcher
        /// setup happen once per process even when that load fails.
        /// </summary>
        private static bool zapnutiFSWProbehlo = false;
        /// <summary>
        /// Unlike most settings, nactiConfigZXml does not reset this, so a reload without
        /// traceSubType keeps the previously parsed value.
        /// </summary>
        private static TraceSubType proJakySubtypeTrasovat = TraceSubType.Unknown;		
        private static bool traceZapnut = false;
        private static TypNacitaniDatEnum typNacitaniDat = TypNacitaniDatEnum.SqlDataReader;
        private static TypSerializaceNactenychDatServerEnum typSerializaceNactenychDatServer = TypSerializaceNactenychDatServerEnum.MemoryStream;
        private static OddelovacRadkuSloupcuSerializaceServerEnum oddelovacRadkuSloupcuSerializaceServer = OddelovacRadkuSloupcuSerializaceServerEnum.Char;
		private static bool compressSink = false;		
        private static string traceFilePath = "";
        private static bool versionHardCheck = true;  // true znamená, že je kontrolována shoda verze třídy mezi serverem a clientem
        private static bool onlyOneProxy = true;  // true značí, že se používá pouze jeden proxy

		/// <summary>
		/// Config loading here never changes this object, so it keeps Komprimovat=false and
		/// OdJakeVelikosti=1024 unless other code sets them.
		/// </summary>
		private static CompressProperties compress = new CompressProperties();
		private static bool casovaneSablony = false;
		private static bool bezimBezDatabaze = false;
		/// <summary>
		/// Null until a config carries uncAdresarNemazat. It is not reset, so reloads without that
		/// attribute keep the old value.
		/// </summary>
		private static string uncAdresarKterySeNemaze = null;
        private static bool zakazatRemoting = false;
        private static bool oneProxyWS = false;

        /// <summary>
        /// Writer of the automat XML log. getWriter creates it on first use and CloseAutomatLog
        /// closes it.
        /// </summary>
        private static StreamWriter openWriter;

        public static bool jsemNaKlientu
        {
            get
            {
                return _jsemNaKlientu;
            }
        }

        public static string FileNameClientConfigApplicationIdentifier
        {
            get
            {
                // Prefers client.config + "." + application identifier (e.g. client.config.3 for
                // identifier 3) when that file is in the application folder. Otherwise the plain
                // name is returned, even if that file is missing too.
                if (File.Exists(Path.Combine(SharedFramework.GetAppPath(), fileNameClientConfig + "." + CYVETOAplication.Instance.ApplicationIdentifier.ToString())))
                    return fileNameClientConfig + "." + CYVETOAplication.Instance.ApplicationIdentifier.ToString();
                else
                    return fileNameClientConfig;
            }
        }

        /// <summary>
        /// Optional values parsed from the config. nactiConfigZXml sets the table to null on each
        /// load, so every getter that reads it returns its default until the new load stores a
        /// value.
        /// </summary>
        private static System.Collections.Hashtable htMiscParams = null;

        /// <summary>
        /// Null values are ignored, so no key is ever stored as null. An existing key is
        /// overwritten, and the table is created on first use.
        /// </summary>
        private static void setMiscParam(string name, object value)
        {
            if(value != null)
            {
                if(htMiscParams == null)
                    htMiscParams = new System.Collections.Hashtable();

                if (htMiscParams.Contains(name))
                    htMiscParams[name] = value;
                else
                    htMiscParams.Add(name, value);
            }
            
        }

        private static object getMiscParam(string name)
        {
            object result = null;
            if (htMiscParams != null && htMiscParams.Contains(name))
                result = htMiscParams[name];
            
            return result;
        }

        /// <summary>
        /// Returns the stored value as text: a stored false becomes "False" and 300 becomes "300".
        /// Returns null when the current load did not set the key.
        /// </summary>
        public static string GetMiscParam(string name)
        {
            object result = getMiscParam(name);
            if (result != null)
                return result.ToString();
            else
                return null;
        }

		#region ZmenaUserTypeEvent

		public static event EventHandler ZmenaUserTypeEvent;

        private static UserTypeEnum userType = UserTypeEnum.User;	

		#endregion

		/// <summary>
		/// An explicit static constructor, even an empty one, makes the static field initializers
		/// run just before the class is first used rather than at a time the runtime chooses.
		/// </summary>
		static AvTrace()
		{
		}


		public AvTrace()
		{
		}

		public static UserTypeEnum UserType
		{
			get
			{
				return userType;
			}
			set
			{
				// The event fires only on a real change, with a null sender. nactiConfigZXml
				// writes the field directly, so a user type read from the config raises no event;
				// the error paths in zmenaConfig go through this setter and do raise it.
				if (userType != value)
				{
					userType = value;

					if (ZmenaUserTypeEvent != null)
						ZmenaUserTypeEvent(null, new EventArgs());
				}
			}
		}		



        #region Automatické zalogování akcí

		/// <summary>
		/// Opens the log in the current working directory, trying automatTime_0.xml through
		/// automatTime_99.xml. File.CreateText overwrites an existing file, so a name is skipped
		/// only when it cannot be created, e.g. because another process holds it. If all 100
		/// attempts fail, null is returned.
		/// </summary>
		private static StreamWriter getWriter()
		{
			if (openWriter == null)
			{
				int x = 0;

				while (x < 100)
				{
					try
					{
						openWriter = File.CreateText(string.Format("automatTime_{0}.xml",x));
						openWriter.WriteLine("<root>");                        
					}
					catch 
					{
						x += 1;
						continue;
					}

					break;
				}
			}

			return openWriter;
		}

		/// <summary>
		/// Writes the closing root element that pairs with the one getWriter wrote, so the file
		/// ends as well-formed XML.
		/// </summary>
		public static void CloseAutomatLog()
		{
			if (openWriter != null)
			{
				openWriter.WriteLine("</root>");
				openWriter.Close();
			}
		}


		public static void WriteToAutomatLog(string idAkce, string _text)
		{
			WriteToAutomatLog(idAkce, _text, DateTime.MinValue);
		}

		/// <summary>
		/// Appends one zaznam element and flushes it at once. DateTime.MinValue means no duration;
		/// otherwise trvani holds the whole seconds since zacatek, truncated, so 2.9 s gives
		/// trvani="2".
		/// </summary>
		public static void WriteToAutomatLog(string idAkce, string _text, DateTime zacatek)
		{
			string trvani = "";
			string id = "";


			if (zacatek != DateTime.MinValue)
			{
				int sec = (int)(DateTime.Now - zacatek).TotalSeconds;
				trvani =  "trvani=\"" + sec.ToString() + "\"";
			}

			if (!string.IsNullOrEmpty(idAkce))
			{
                id = "idAkce=\"" + idAkce + "\"";
			}

			// With idAkce "A1", text "Start" and no start time, the line reads <zaznam idAkce="A1"
			// popisek="Start"  />. An empty idAkce leaves out the idAkce attribute.
			getWriter().WriteLine("<zaznam " + id + " popisek=\"" + _text + "\" " + trvani + " /> ");
			getWriter().Flush();

		}


        #endregion		

		public static event EventHandler ZmenaConfigEvent;

        /// <summary>
        /// nactiConfigZXml resets most members on every load. Prodleva, MaxPocetAgend and
        /// DobaBehuAutomatu are not reset and keep their values when the attributes are absent or
        /// cannot be parsed.
        /// </summary>
        private static AutomatProperties automat = new AutomatProperties();

		public class AutomatProperties
		{
			/// <summary>
			/// The loader sets only Standard, LowLevelSingle or LowLevelInGroup.
			/// </summary>
			public enum TypAutomatuEnum { Standard = 0, LowLevelSingle = 1, LowLevelInGroup = 2, Dokumentace = 3, LowLevelNajednou = 4, LowLevelPostupne = 5};

			#region fields
			private DateTime casSpusteniApplikace = DateTime.MinValue;
			private TypAutomatuEnum typAutomatu = TypAutomatuEnum.Standard;
			private int pocetInstanciApp = 1;
			private int pocetRestartAppPoDokonceni = 1;
			private bool potlacitVeskereChyby = false;
			private bool automatickyZalogovat = false;
			private int pocetCyklu = 0;
			private int prodleva = 0;
			private int maxPocetAgend = 15;
			private int dobaBehuAutomatu = 0;
			private int pocetOpravVAgende = 0;
			private string[] agendy = null;
			private string[] sestavy = null;
			#endregion			

			#region public properties
			public DateTime CasSpusteniApplikace 
			{
				get
				{
					return this.casSpusteniApplikace;
				}
				set
				{
					this.casSpusteniApplikace = value;
				}
			}

			public TypAutomatuEnum TypAutomatu 
			{
				get
				{
					return this.typAutomatu;
				}
				set
				{
					this.typAutomatu = value;
				}
			}

			public int PocetInstanciApp 
			{
				get
				{
					return this.pocetInstanciApp;
				}
				set
				{
					this.pocetInstanciApp = value;

					// Clamps to at least 1: setting 0 or -5 stores 1.
					if(this.pocetInstanciApp < 1)
						this.pocetInstanciApp = 1;
				}
			}			

			public int PocetRestartAppPoDokonceni
			{
				get
				{
					return this.pocetRestartAppPoDokonceni;
				}
				set
				{
					this.pocetRestartAppPoDokonceni = value;

					// Same clamp, so the loader's reset to 0 and its fallback to 0 both store 1.
					if(this.pocetRestartAppPoDokonceni < 1)
						this.pocetRestartAppPoDokonceni = 1;
				}
			}

			public bool PotlacitVeskereChyby 
			{
				get
				{
					return this.potlacitVeskereChyby;
				}
				set
				{
					this.potlacitVeskereChyby = value;
				}
			}

			public bool AutomatickyZalogovat 
			{
				get
				{
					return this.automatickyZalogovat;
				}
				set
				{
					this.automatickyZalogovat = value;
				}
			}

			public int PocetCyklu 
			{
				get
				{
					return this.pocetCyklu;
				}
				set
				{
					this.pocetCyklu = value;
				}
			}			

			public int Prodleva 
			{
				get
				{
					return this.prodleva;
				}
				set
				{
					this.prodleva = value;
				}
			}

			public int MaxPocetAgend 
			{
				get
				{
					return this.maxPocetAgend;
				}
				set
				{
					this.maxPocetAgend = value;
				}
			}

			public int DobaBehuAutomatu 
			{
				get
				{
					return this.dobaBehuAutomatu;
				}
				set
				{
					this.dobaBehuAutomatu = value;
				}
			}

			public int PocetOpravVAgende 
			{
				get
				{
					return this.pocetOpravVAgende;
				}
				set
				{
					this.pocetOpravVAgende = value;
				}
			}

			public string[] Agendy 
			{
				get
				{
					return this.agendy;
				}
				set
				{
					this.agendy = value;
				}
			}

			public string[] Sestavy 
			{
				get
				{
					return this.sestavy;
				}
				set
				{
					this.sestavy = value;
				}
			}
			#endregion
		}


		public static AutomatProperties Automat 
		{
			get
			{
				return automat;
			}
		}


		public class CompressProperties
		{
			#region fields
			private bool komprimovat = false;
			private int odJakeVelikosti = 1024;
			#endregion

			#region public properties
			public bool Komprimovat 
			{
				get
				{
					return this.komprimovat;
				}
				set
				{
					this.komprimovat = value;
				}
			}

			public int OdJakeVelikosti 
			{
				get
				{
					return this.odJakeVelikosti;
				}
				set
				{
					this.odJakeVelikosti = value;
				}
			}
			#endregion
		}		

        /// <summary>
        /// Serves both the first load, called with a null sender and null args, and each
        /// FileSystemWatcher Changed event. It picks the client file over server.config, loads it
        /// with XmlDataDocument, caches the raw XML and hands the document to nactiConfigZXml. Any
        /// failure turns tracing off and sets the user type to User.
        /// </summary>
        private static void zmenaConfig(object sender, FileSystemEventArgs ea)
        {
            try
            {
                #region Nacteni AV_TRACE a DELETE_TEMP_USER z cfg souboru
                // The watcher can report a change while the saving program still has the file
                // open; this 100 ms pause comes before any read.
                System.Threading.Thread.Sleep(100);
                // The client file is preferred: if both a client and a server file exist, the
                // program counts as running on the client.
                // The file is found into a local first: runs of the watcher overlap, and the shared
                // clientVsServer must never be seen empty while another run loads it.
                string soubor = "";
                if (File.Exists(Path.Combine(SharedFramework.GetAppPath(), FileNameClientConfigApplicationIdentifier)))
                {
                	soubor = FileNameClientConfigApplicationIdentifier;
                    _jsemNaKlientu = true;
                }
                else if (File.Exists(Path.Combine(SharedFramework.GetAppPath(), "server.config")))
                {
                    soubor = "server.config";
                    _jsemNaKlientu = false;
                }
                clientVsServer = soubor;

                // When neither file is present nothing is loaded: every setting keeps its value
                // and _jsemNaKlientu stays as it was.
                if (soubor != "")
                {
                    XmlDataDocument myXmlDocument = new XmlDataDocument();
                    // With no resolver, external DTDs or entities referenced by the file are not
                    // fetched during Load.
                    myXmlDocument.XmlResolver = null;
                    myXmlDocument.Load(Path.Combine(SharedFramework.GetAppPath(), soubor));
                    // The XML is cached before parsing, so the cache holds the new text even when
                    // nactiConfigZXml then throws.
                    CYVETOAplication.ClientConfigCache = myXmlDocument.InnerXml;
                    nactiConfigZXml(myXmlDocument);
                }
                #endregion
            }
            catch (System.Reflection.TargetInvocationException)
            {
				// Assembly.CreateInstance wraps an exception thrown by a listener constructor in
				// TargetInvocationException, e.g. a TextWriterTraceListener whose file is locked.
				// The message box appears only when running on the client.
				if (jsemNaKlientu)			
					MessageBox.Show("Chyba při přístupu k souboru pro výstup trasování. Přístup byl odepřen." + "\n\r" + "\n\r" +
						"Ověřte, zda není spuštěna další instance aplikace, která by již trasovala do tohoto souboru," + "\n\r" +
						"zda soubor není používán jinou aplikací a zda máte práva pro zápis na disk či do souboru." + "\n\r" +
						"Bude použito defaultní nastavení [trace zapnout=false usertype=user].", 
					"Info", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Listeners added before the failure stay registered, but with tracing off
                // innerWriteToTrace writes nothing. UserType is set through its property here, so
                // a change raises ZmenaUserTypeEvent.
                traceZapnut = false;
                UserType = UserTypeEnum.User;
            }
            catch (System.Xml.XmlException)
            {
                // Malformed XML lands here; the message names the file held in clientVsServer.
                if (jsemNaKlientu) 
                    MessageBox.Show("V souboru '" + clientVsServer + "' došlo k chybě v XML struktuře dat." + "\n\r" +
					"Bude použito defaultní nastavení [trace zapnout=false usertype=user].", 
                    "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);

                traceZapnut = false;
                UserType = UserTypeEnum.User;
            }
            catch (System.Threading.ThreadAbortException)
            {
                // The program is ending (its threads are aborted): no settings error to show.
            }
            catch (Exception e)
            {
                // Covers everything else, such as an unknown traceSubType name rejected by
                // Enum.Parse or a created listener that is not a TraceListener.
                if (jsemNaKlientu) 
                    MessageBox.Show("Při inicializaci funkce trasování došlo k následující chybě: " + e.Message + "\n\r" + 
                        "Bude použito defaultní nastavení [trace zapnout=false usertype=user].", 
                        "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);

                traceZapnut = false;
                UserType = UserTypeEnum.User;
            }
            finally
            {
                // Raised after both success and failure; on the first load both arguments are
                // null.
                if (ZmenaConfigEvent != null)
                    ZmenaConfigEvent(sender, ea);
            }
        }

        /// <summary>
        /// Parses a document given by the caller without touching the chosen file name, the watcher
        /// or the config cache. There is no catch here, so errors such as a bad traceSubType reach
        /// the caller.
        /// </summary>
        public static void NactiConfigZXML(XmlDocument myXmlDocument)
        {
            nactiConfigZXml(myXmlDocument);
        }

        /// <summary>
        /// Restores defaults first, so a reload reflects only what the new document contains, then
        /// reads each section. Only the first nacitaniDat, misc, automat and listeners element is
        /// used, while every provider element is checked. Element and attribute names must match
        /// exactly; most values are trimmed and compared in lower case.
        /// </summary>
        private static void nactiConfigZXml(XmlDocument myXmlDocument)
        {
			const string cPovGCCollect = "povGCCollect", cUncAdresarNemazat = "uncAdresarNemazat", cTimeoutUncommTran = "timeoutUncommTran", cTimeOutSqlDataReader = "timeOutSqlDataReader";
			
			string ss = "";
			System.Xml.XmlNode n = null;

            // onlyOneProxy and oneProxyWS are reset here too, so a value set through
            // SetOnlyOneProxy lasts only until the next load.
            versionHardCheck = true;
            userType = UserTypeEnum.User;
            traceZapnut = false;
            typNacitaniDat = TypNacitaniDatEnum.SqlDataReader;
            typSerializaceNactenychDatServer = TypSerializaceNactenychDatServerEnum.MemoryStream;
            oddelovacRadkuSloupcuSerializaceServer = OddelovacRadkuSloupcuSerializaceServerEnum.Char;

            // Dropping the table sends every misc getter back to its default until this load
            // stores new values.
            htMiscParams = null;
            onlyOneProxy = true;
            oneProxyWS = false;

            // Presence alone counts: any casovaneSablony element, whatever its content, turns the
            // flag on.
            casovaneSablony = myXmlDocument.GetElementsByTagName(nameof(casovaneSablony)).Count > 0;

            if(myXmlDocument.GetElementsByTagName("nacitaniDat").Count  > 0)
            {
                n = myXmlDocument.GetElementsByTagName("nacitaniDat")[0];
                if(n.Attributes["typNacitaniDat"] != null)
                {
                    // Only "dataset" selects DataSet; any other text, e.g. "serializace", gives
                    // SqlDataReader.
                    ss = n.Attributes["typNacitaniDat"].Value.Trim().ToLower();
                    switch (ss)
                    {
                        case "dataset":
                            typNacitaniDat = TypNacitaniDatEnum.DataSet;
                            break;
                        default:
                            typNacitaniDat = TypNacitaniDatEnum.SqlDataReader;
                            break;
                    }
                }

                if (n.Attributes["typSerializaceNactenychDatServer"] != null)
                {
                    ss = n.Attributes["typSerializaceNactenychDatServer"].Value.Trim().ToLower();
                    switch (ss)
                    {
                        case "stringbuilder":
                            typSerializaceNactenychDatServer = TypSerializaceNactenychDatServerEnum.StringBuilder;
                            break;
                        default:
                            typSerializaceNactenychDatServer = TypSerializaceNactenychDatServerEnum.MemoryStream;
                            break;
                    }
                }

                if (n.Attributes["oddelovacRadkuSloupcuSerializaceServer"] != null)
                {
                    ss = n.Attributes["oddelovacRadkuSloupcuSerializaceServer"].Value.Trim().ToLower();
                    switch (ss)
                    {
                        case "string":
                            oddelovacRadkuSloupcuSerializaceServer = OddelovacRadkuSloupcuSerializaceServerEnum.String;
                            break;
                        default:
                            oddelovacRadkuSloupcuSerializaceServer = OddelovacRadkuSloupcuSerializaceServerEnum.Char;
                            break;
                    }
                }
			
			
                // Each optional value is parsed on its own. An unparsable value, such as "yes" for
                // a bool or "5m" for an int, is skipped, and its getter returns the default.
                try
                { if(n.Attributes["povolitSerializaciDTPodleMasky"] != null) setMiscParam("povolitSerializaciDTPodleMasky", bool.Parse(n.Attributes["povolitSerializaciDTPodleMasky"].Value)); } 
                catch{}

                try
                { if(n.Attributes["povolitSqlCommandCancelServer"] != null) setMiscParam("povolitSqlCommandCancelServer", bool.Parse(n.Attributes["povolitSqlCommandCancelServer"].Value)); } 
                catch{}

                try
                { if(n.Attributes[cTimeoutUncommTran] != null) setMiscParam(cTimeoutUncommTran, int.Parse(n.Attributes[cTimeoutUncommTran].Value)); } 
                catch{}

                try
                { if(n.Attributes[cTimeOutSqlDataReader] != null) setMiscParam(cTimeOutSqlDataReader, int.Parse(n.Attributes[cTimeOutSqlDataReader].Value)); } 
                catch{}
            }
			
            if(myXmlDocument.GetElementsByTagName("misc").Count  > 0)
            {
                n = myXmlDocument.GetElementsByTagName("misc")[0];
                if(n.Attributes["userType"] != null)
                {
                    ss = n.Attributes["userType"].Value.Trim().ToLower();
                    switch (ss)
                    {
                        case "developer":
                            userType = UserTypeEnum.Developer;
                            break;
                        case "administrator":
                            userType = UserTypeEnum.Administrator;
                            break;
                        case "tester":
                            userType = UserTypeEnum.Tester;
                            break;
                        case "automat":
                            userType = UserTypeEnum.Automat;
                            break;
                        default:
                            userType = UserTypeEnum.User;
                            break;
                    }
                }

                // Only "true" turns tracing on; any other value, or a missing attribute, leaves
                // the reset value false.
                if (n.Attributes["traceZapnout"] != null)
                    if (n.Attributes["traceZapnout"].Value.Trim().ToLower() == "true") 
                        traceZapnut = true;


				if (n.Attributes["traceSubType"] != null)
				{
					// Enum.Parse here is case-sensitive and accepts member names or numbers, e.g.
					// "SQLCommands" or "1". An unknown name throws and stops the rest of the load.
					proJakySubtypeTrasovat = (TraceSubType)(System.Enum.Parse(typeof (TraceSubType), n.Attributes["traceSubType"].Value));
				}
				

                // These three differ: versionHardcheck is turned off by any value other than
                // "true", onlyOneProxy only by "false", and onlyOneProxyWS is turned on only by
                // "true".
                if (n.Attributes["versionHardcheck"] != null)
                    if (n.Attributes["versionHardcheck"].Value.Trim().ToLower() != "true")
                        versionHardCheck = false;

                if (n.Attributes["onlyOneProxy"] != null)
                    if (n.Attributes["onlyOneProxy"].Value.Trim().ToLower() == "false")
                        onlyOneProxy = false;

                if (n.Attributes["onlyOneProxyWS"] != null)
                    if (n.Attributes["onlyOneProxyWS"].Value.Trim().ToLower() == "true")
                        oneProxyWS = true;

                // This setting and uncAdresarNemazat are not reset at the start, so they change
                // only when their attribute is present.
                if (n.Attributes["bezimBezDatabaze"] != null)
                    SetBezimBezDatabaze(n.Attributes["bezimBezDatabaze"].Value.Trim().ToLower() == "true");

                if (n.Attributes[cUncAdresarNemazat] != null)
                    uncAdresarKterySeNemaze = n.Attributes[cUncAdresarNemazat].Value.Trim();					

                try
                { if(n.Attributes["deleteUserMinutes"] != null) setMiscParam("deleteUserMinutes", int.Parse(n.Attributes["deleteUserMinutes"].Value)); } 
                catch{}

                try
                { if(n.Attributes["logBigQueryLimit"] != null) setMiscParam("logBigQueryLimit", int.Parse(n.Attributes["logBigQueryLimit"].Value)); } 
                catch{}

                // These two are stored only as false. "true" or a missing attribute leaves them
                // unset, and their getters read unset as true.
                if(n.Attributes["povReqVeVlakne"] != null) if(n.Attributes["povReqVeVlakne"].Value.Trim().ToLower() != "true") setMiscParam("povReqVeVlakne", false);
                if(n.Attributes[cPovGCCollect] != null) if(n.Attributes[cPovGCCollect].Value.Trim().ToLower() != "true") setMiscParam(cPovGCCollect, false);
            }

			
			
			
			
			// Becomes true when any provider element's type contains CompressionSink, matched
			// case-sensitively. It is reset first, so a reload without such a provider clears the
			// flag.
			compressSink = false;

			if (myXmlDocument.GetElementsByTagName("provider").Count > 0)
			{
				XmlNodeList xnl = myXmlDocument.GetElementsByTagName("provider");
				foreach (System.Xml.XmlNode n1 in xnl) 
				{
					if ((n1.Attributes["type"] != null) && (n1.Attributes["type"].Value.IndexOf("CompressionSink")) > -1)
						compressSink = true;
				}
			}


			
			
			
			// Automat defaults for this load; the 0 given to PocetRestartAppPoDokonceni is raised
			// to 1 by its setter.
			automat.TypAutomatu = AutomatProperties.TypAutomatuEnum.Standard;
			automat.PotlacitVeskereChyby = false;
			automat.AutomatickyZalogovat = false;
			automat.CasSpusteniApplikace = DateTime.MinValue;
			automat.PocetInstanciApp = 1;
			automat.PocetRestartAppPoDokonceni = 0;
			automat.PocetCyklu = 1;
			automat.PocetOpravVAgende = 0;
			automat.Agendy = null;
			automat.Sestavy = null;

			if (myXmlDocument.GetElementsByTagName(nameof(automat)).Count > 0)
			{
				n = myXmlDocument.GetElementsByTagName(nameof(automat))[0];
						
				if (n.Attributes["type"] != null)
				{
					try
					{
						// Only these two names are recognized; any other type, e.g. "dokumentace",
						// leaves Standard.
						if (n.Attributes["type"].Value.ToLower().Trim() == "lowlevelsingle")
							automat.TypAutomatu = AutomatProperties.TypAutomatuEnum.LowLevelSingle;

						if (n.Attributes["type"].Value.ToLower().Trim() == "lowlevelingroup")
							automat.TypAutomatu = AutomatProperties.TypAutomatuEnum.LowLevelInGroup;
					}
					catch (Exception)
					{
						automat.TypAutomatu = AutomatProperties.TypAutomatuEnum.Standard;
					}
				}


				if (n.Attributes["potlacitVyjimky"] != null)
				{
					try
					{
						if (n.Attributes["potlacitVyjimky"].Value.ToLower().Trim() == "true")
							automat.PotlacitVeskereChyby = true;
					}
					catch (Exception)
					{
						automat.PotlacitVeskereChyby = false;
					}
				}

						
				if (n.Attributes["logovat"] != null)
				{
					try
					{
						if (n.Attributes["logovat"].Value.ToLower().Trim() == "true")
							automat.AutomatickyZalogovat = true;
					}
					catch (Exception)
					{
						automat.AutomatickyZalogovat = false;
					}
				}

						
				if (n.Attributes["casSpusteniApplikace"] != null)
				{
					try
					{
						// Convert.ToDateTime uses the current culture, so the accepted format
						// depends on the machine's regional settings. An unparsable value leaves
						// DateTime.MinValue.
						automat.CasSpusteniApplikace = System.Convert.ToDateTime(n.Attributes["casSpusteniApplikace"].Value);
					}
					catch (Exception)
					{
						automat.CasSpusteniApplikace = DateTime.MinValue;
					}
				}
						

				if (n.Attributes["pocetInstanciApp"] != null)
				{
					try
					{
						// The setter clamps a value below 1 to 1; text that is not an integer
						// falls back to 1.
						automat.PocetInstanciApp = System.Convert.ToInt32(n.Attributes["pocetInstanciApp"].Value);
					}
					catch (Exception)
					{
						automat.PocetInstanciApp = 1;
					}
				}

						
				if (n.Attributes["pocetRestartAppPoDokonceni"] != null)
				{
					try
					{
						automat.PocetRestartAppPoDokonceni = System.Convert.ToInt32(n.Attributes["pocetRestartAppPoDokonceni"].Value);
					}
					catch (Exception)
					{
						automat.PocetRestartAppPoDokonceni = 0;
					}
				}
						

				if (n.Attributes["pocetcyklu"] != null)
				{
					try
					{
						automat.PocetCyklu = System.Convert.ToInt32(n.Attributes["pocetcyklu"].Value);
					}
					catch (Exception)
					{
						automat.PocetCyklu = 1;
					}
				}
						
				if (n.Attributes["pocetOpravVAgende"] != null)
				{
					try
					{
						automat.PocetOpravVAgende = System.Convert.ToInt32(n.Attributes["pocetOpravVAgende"].Value);
					}
					catch (Exception)
					{
						automat.PocetOpravVAgende = 0;
					}
				}

						
				

				// Unlike the fields above, these three are not reset and keep their earlier value
				// on a parse error.
				if (n.Attributes["prodleva"] != null)
				{
					try
					{
						automat.Prodleva = System.Convert.ToInt32(n.Attributes["prodleva"].Value);
					}
					catch (Exception){}
				}

				
				if (n.Attributes["maxPocetAgend"] != null)
				{
					try
					{
						automat.MaxPocetAgend = System.Convert.ToInt32(n.Attributes["maxPocetAgend"].Value);
					}
					catch (Exception){}
				}


				if (n.Attributes["dobaBehuAutomatu"] != null)
				{
					try
					{
						automat.DobaBehuAutomatu = System.Convert.ToInt32(n.Attributes["dobaBehuAutomatu"].Value);
					}
					catch (Exception){}
				}


				//Zjistume si cisla agend, ktere pujdou spustit
				int cntr = 0;
				System.Collections.Hashtable htAgendy = new System.Collections.Hashtable();
				System.Collections.Hashtable htSestavy = new System.Collections.Hashtable();

				// Collects each child named agenda or sestava, in any letter case, that has a
				// non-empty guid. The key is the child's position, counted over every child node,
				// so keys never collide and duplicate guids are all kept.
				foreach (object o in n.ChildNodes)
				{
					System.Xml.XmlNode z = (System.Xml.XmlNode)(o);

					if (
						(
						(z.Name.ToLower() == "agenda") || 
						(z.Name.ToLower() == "sestava")
						) && 
						(z.Attributes["guid"] != null) && (z.Attributes["guid"].Value != "")
						)
					{
						if (z.Name.ToLower() == "sestava")
							htSestavy.Add(cntr, z.Attributes["guid"].Value);
						else
							htAgendy.Add(cntr, z.Attributes["guid"].Value);
					}
					cntr += 1;
				}

				cntr = 0;
				string[] agendy = new string[htAgendy.Count];						
				// The arrays take the Hashtable's enumeration order, which the Hashtable does not
				// tie to the order of the children in the file. An automat element with no
				// matching children gives empty arrays; without an automat element both stay null.
				foreach (object o in htAgendy.Values)
				{
					agendy[cntr] = o.ToString();
					cntr += 1;
				}
				automat.Agendy = agendy;


				cntr = 0;
				string[] sestavy = new string[htSestavy.Count];						
				foreach (object o in htSestavy.Values)
				{
					sestavy[cntr] = o.ToString();
					cntr += 1;
				}
				automat.Sestavy = sestavy;

			}




            try
            {
                // The listener collection is rebuilt on every load. Clear also removes the default
                // listener, so with tracing off, Trace output goes nowhere.
                Trace.Close();
                Trace.Listeners.Clear();				
            }
            catch (Exception) {}


			// Stays empty unless a TextWriterTraceListener with initializeData is configured.
			traceFilePath = "";
            if (traceZapnut)
			{
				#region Nacteni Listerneru

				if (myXmlDocument.GetElementsByTagName("listeners").Count > 0)
				{
					n = myXmlDocument.GetElementsByTagName("listeners")[0];
					for (int cntr = 0; cntr < n.ChildNodes.Count; cntr++)
					{
						if (n.ChildNodes[cntr].Name == "add")
						{
							// The type attribute is split at its first comma: for
							// "System.Diagnostics.TextWriterTraceListener, System" the assembly is
							// "System" and the type is the text before the comma. A value with no
							// comma makes the type-name Substring below throw.
							string assemblyName = n.ChildNodes[cntr].Attributes["type"].Value.Substring(n.ChildNodes[cntr].Attributes["type"].Value.IndexOf(",") + 1,
								n.ChildNodes[cntr].Attributes["type"].Value.Length - n.ChildNodes[cntr].Attributes["type"].Value.IndexOf(",") - 1).Trim();

							string typname = n.ChildNodes[cntr].Attributes["type"].Value.Substring(0, n.ChildNodes[cntr].Attributes["type"].Value.IndexOf(",")).Trim();
							
							Assembly assembly = System.Reflection.Assembly.LoadWithPartialName(assemblyName);
							object listener;

							if (n.ChildNodes[cntr].Attributes["initializeData"] != null)
							{
								ss = n.ChildNodes[cntr].Attributes["initializeData"].Value.ToString().Trim();
								if (typname == "System.Diagnostics.TextWriterTraceListener")
								{
									traceFilePath = ss;

									#region otestuju velikost souboru a když je moc velký, shodím ho

									// Errors during the rename are swallowed, and the listener
									// then opens the existing large file.
									try
									{
										if (System.IO.File.Exists(traceFilePath))
										{
											System.IO.FileInfo fi = new System.IO.FileInfo(traceFilePath);										
										
											// Files over 512000 bytes are renamed before the
											// listener opens the path, so the listener starts a
											// new file.
											if (fi.Length > 512000)
											{
												DateTime dtn = DateTime.Now;

												// The rename target adds "_" and the current
												// DateTime.ToString() text to the name. In that text
												// slashes become dots, backslashes and spaces become
												// underscores and colons become dashes; the
												// extension is kept.
												string tname = System.IO.Path.GetDirectoryName(traceFilePath) + "\\" +
													System.IO.Path.GetFileNameWithoutExtension(traceFilePath) + "_" +
													dtn.ToString().Replace("/",".").Replace("\\","_").Replace(":","-").Replace(" ", "_") + System.IO.Path.GetExtension(traceFilePath);								

												string tname2 = "";
												int ip = 0;

												// Starting with no suffix, each taken name leads to
												// the next suffix: no suffix, then _0, then _1, and
												// so on. Doubled backslashes are collapsed before
												// each check.
												while(System.IO.File.Exists((System.IO.Path.GetDirectoryName(tname) + @"\" + System.IO.Path.GetFileNameWithoutExtension(tname) + tname2 +
													System.IO.Path.GetExtension(traceFilePath)).Replace(@"\\", @"\")))
												{
													tname2 = "_" + ip;
													ip += 1;
												}
										
												System.IO.File.Move(traceFilePath, (System.IO.Path.GetDirectoryName(tname) + @"\" + System.IO.Path.GetFileNameWithoutExtension(tname) + tname2 +
													System.IO.Path.GetExtension(traceFilePath)).Replace(@"\\", @"\"));
											}
										}

									}
									catch {}

									#endregion
								}

                                // initializeData becomes the single constructor argument; the type
                                // name is matched case-insensitively. Without initializeData the
                                // parameterless constructor is used.
                                listener = assembly.CreateInstance(typname, true, BindingFlags.Default, null, new object[] { ss }, null, null);
							}
							else
							{
                                listener = assembly.CreateInstance(typname, true, BindingFlags.CreateInstance, null, new object[] {}, null, null);
							}
							
							// A created object that is not a TraceListener makes this cast throw
							// InvalidCastException.
							Trace.Listeners.Add((TraceListener)listener);
						}
					}
				}

				#endregion
			}
        }

		/// <summary>
		/// Every overload ends in the five-argument version, which fills in Info, a null object or
		/// session, and the Unknown subtype when these are not given.
		/// </summary>
		public static void WriteToTrace(string text)
		{
			WriteToTrace(text, null, TraceType.Info, null);
		}

		public static void WriteToTrace(string text, string sId)
		{
			WriteToTrace(text, null, TraceType.Info, sId);
		}

		public static void WriteToTrace(string text, object o)
		{
			WriteToTrace(text, o, TraceType.Info, null);
		}

		public static void WriteToTrace(string text, object o, TraceType type)
		{
			WriteToTrace(text, o, type, null);
		}

		public static void WriteToTrace(string text, object o, TraceType type, string sId)
		{
			WriteToTrace(text, o, type, sId, TraceSubType.Unknown);
		}

		public static void WriteToTrace(string text, object o, TraceType type, string sId, TraceSubType _subType)
		{
			// Under the Xaml interface nothing is traced, and this path never triggers the config
			// load.
			if (CYVETOAplication.Instance.CYVETORozhrani != CYVETOAplication.CYVETOTypRozhrani.Xaml)
				innerWriteToTrace(text, o, type, sId, _subType);
		}

		/// <summary>
		/// One-time setup: loads the config via zmenaConfig(null, null) and then starts watching that file.
		/// </summary>
		private static void nactiConfigPoprve()
		{
			if (zapnutiFSWProbehlo == false)
			{
				zapnutiFSWProbehlo = true;
				zmenaConfig(null, null);

				// The watcher starts only if a config file existed at the first load. It watches
				// that single name, so a file that appears later, or the other config file, is
				// never watched.
				if ((clientVsServer != "") && File.Exists(System.IO.Path.Combine(SharedFramework.GetAppPath(), clientVsServer)))
				{
                    try
                    {
                        FileSystemWatcher f = new FileSystemWatcher(SharedFramework.GetAppPath(), clientVsServer);
                        f.Changed += new FileSystemEventHandler(zmenaConfig);
                        // The last-write time is watched, so saving the file raises a change
                        // event.
                        f.NotifyFilter = NotifyFilters.LastWrite;
                        f.EnableRaisingEvents = true;
                    }
                    catch {}
				}
			}
		}

		private static void innerWriteToTrace(string text, object o, TraceType type, string sId, TraceSubType _subType)
		{
			if (CYVETOAplication.Instance.CYVETORozhrani != CYVETOAplication.CYVETOTypRozhrani.Xaml)
				nactiConfigPoprve();

			// With traceSubType SQLCommands in the config, a call that uses the default Unknown
			// subtype is skipped. A filter of Unknown lets every call through.
			if (traceZapnut && ((proJakySubtypeTrasovat == TraceSubType.Unknown) || (proJakySubtypeTrasovat == _subType)))
			{
				string perem = ";";

				// Semicolons separate the fields, so any in the text become underscores. Once
				// tracing is on, a null text throws here.
				text = text.Replace(perem, "_");
				string s = "";

                // Milliseconds are left-padded to three digits, so 7 becomes 007. For text "a;b",
                // no object and session S1, the message is ;Time=;<time>:007;a_b;
                // Objekt.Name=;null; sessionId=;S1; User_Name=;<machine name>.
                s += perem + "Time=" + perem + System.DateTime.Now.ToLongTimeString() + ":" + System.DateTime.Now.Millisecond.ToString().PadLeft(3, System.Convert.ToChar("0"));
				s += perem + text;

				string objStr = "null";
				string sIde = "";

				if (o != null) 
					objStr = o.ToString();

				s += perem + " Objekt.Name=" + perem + objStr;

				if (sId != null)
					sIde = sId.ToString();
				
				s += perem + " sessionId=" + perem + sIde;

                // The User_Name field carries the machine name, not the account name.
                s += perem + " User_Name=" + perem + Environment.MachineName;

				// Listener errors are swallowed; the caller never sees them.
				try
				{
					System.Diagnostics.Trace.WriteLine(s, type.ToString());
					System.Diagnostics.Trace.Flush();
				}
				catch (Exception)
				{}
			}
		}

		public static void WriteToTrace(string text, object o, string sId)
		{
			WriteToTrace(text, o, TraceType.Info, sId);
		}

		/// <summary>
		/// This getter, like every other getter except BezimBezDatabaze, does not trigger the first
		/// load. Before any trace call it returns the initial false.
		/// </summary>
		public static bool TraceZapnut
		{
			get
			{
				return traceZapnut;
			}
		}

		public static TypNacitaniDatEnum TypNacitaniDat
		{
			get
			{
				return typNacitaniDat;
			}
		}

		public static TypSerializaceNactenychDatServerEnum TypSerializaceNactenychDatServer
		{
			get
			{
				return typSerializaceNactenychDatServer;
			}
		}

		public static OddelovacRadkuSloupcuSerializaceServerEnum OddelovacRadkuSloupcuSerializaceServer
		{
			get
			{
				return oddelovacRadkuSloupcuSerializaceServer;
			}
		}

		/// <summary>
		/// Returns true when the value is absent, could not be parsed, or is not a bool.
		/// </summary>
		public static bool PovolitSerializaciDTPodleMasky
		{
			get
			{
                object hlp = getMiscParam("povolitSerializaciDTPodleMasky");
                if (hlp != null && hlp is bool)
                    return (bool)hlp;

                return true;
			}
		}

		public static bool PovolitSqlCommandCancelServer
		{
			get
			{
                object hlp = getMiscParam("povolitSqlCommandCancelServer");
                if (hlp != null && hlp is bool)
                    return (bool)hlp;

                return true;
			}
		}

		/// <summary>
		/// Each integer getter returns its built-in default (60 here, then 100000000, 300 and 180)
		/// when the current load stored no integer for its key.
		/// </summary>
		public static int DeleteUserMinutes
		{
			get
			{
                object hlp = getMiscParam("deleteUserMinutes");
                if (hlp != null && hlp is int)
                    return (int)hlp;

                return 60;
                
			}
		}

		public static int LogBigQueryLimit
		{
			get
			{
                object hlp = getMiscParam("logBigQueryLimit");
                if (hlp != null && hlp is int)
                    return (int)hlp;

                return 100000000;				
			}
		}

		public static int TimeoutUncommTran
		{
			get
			{
                object hlp = getMiscParam("timeoutUncommTran");
                if (hlp != null && hlp is int)
                    return (int)hlp;

                return 300; 
			}
		}

		public static int TimeOutSqlDataReader
		{
			get
			{
                object hlp = getMiscParam("timeOutSqlDataReader");
                if (hlp != null && hlp is int)
                    return (int)hlp;

                return 180;
			}
		}

		public static bool PovolitVolaniGCCollect
		{
			get
			{
                object hlp = getMiscParam("povGCCollect");
                if (hlp != null && hlp is bool)
                    return (bool)hlp;

                return true;
			}
		}

		public static bool PovolitRequeryVeVlakne
		{
			get
			{
                object hlp = getMiscParam("povReqVeVlakne");
                if (hlp != null && hlp is bool)
                    return (bool)hlp;

                return true;
			}
		}

		public static bool CompressSink
		{
			get
			{
				return compressSink;
			}
		}

		/// <summary>
		/// Path taken from the TextWriterTraceListener's initializeData in the last load; empty
		/// otherwise.
		/// </summary>
		public static string TraceFilePath
		{
			get
			{
				return traceFilePath;
			}
		}

		/// <summary>
		/// Udává zda je kontrolována shoda verze třídy mezi serverem a clientem.
		/// </summary>
		public static bool VersionHardCheck
		{
			get
			{
				return versionHardCheck;
			}
		}

		/// <summary>
		/// Globální indikátor značící zda používat pouze jeden proxy pro link na server a zpět.
		/// </summary>
		public static bool OnlyOneProxy
		{
			get
			{
				return onlyOneProxy;
			}
		}

		/// <summary>
		/// Globální nastavení značící chtěné používaní pouze jednoho Proxy pro link na server a zpět.
		/// </summary>
		/// <param name="useOnlyOneProxy"></param>
		public static void SetOnlyOneProxy(bool useOnlyOneProxy)
		{
			// Lasts until the next load, which resets the value to true unless the config says
			// "false".
			onlyOneProxy = useOnlyOneProxy;
		}

		public static CompressProperties Compress
		{
			get
			{
				return compress;
			}
		}

		public static bool CasovaneSablony
		{
			get
			{
				return casovaneSablony;
			}
		}

		/// <summary>
		/// Nastavení indikující že se appka spouští native, tedy bez databáze.
		/// </summary>
		public static bool BezimBezDatabaze
		{
			get
			{
				// The setting comes from the config file, so it is loaded first if nothing has
				// been traced yet.
				nactiConfigPoprve();
				return bezimBezDatabaze;
			}
		}

		public static void SetBezimBezDatabaze(bool bezDB)
		{
			// The config overwrites this only when its misc element carries bezimBezDatabaze.
			bezimBezDatabaze = bezDB;
		}

		public static string UNCAdresarKterySeNemaze
		{
			get
			{
				return uncAdresarKterySeNemaze;
			}
		}

		public static bool ZakazatRemoting
		{
			get
			{
				// Set only through this property; config loading never touches it.
				return zakazatRemoting;
			}
			set
			{
				zakazatRemoting = value;
			}
		}

        public static bool OneProxyWS
        {
            // Read from onlyOneProxyWS in misc; false unless that attribute is "true".
            get { return AvTrace.oneProxyWS; }
        }
	}
}
