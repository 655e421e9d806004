/*
 * Static helpers that run SQL procedures for a session through SQLDataObjectSingl_Proxy and
 * rebuild the results as DataTable or DataSet objects. The same class also stops running SQL
 * processes, reads DBF files over OLE DB and raises an error for long-open transactions. Table and
 * data set fetches each pick one of three transfer paths based on Enviroment.BezimClientServer,
 * Session.IsClient and Sys.AvTrace.TypNacitaniDat. These paths are a delimited-string transfer
 * decoded locally, a ready serialized table or set, or a plain LoadDataset call. On the string
 * path, VratDataSetPresStringInArray calls VratTabulkuPresStringInArray, which builds columns with
 * GetSchemaTableFromString and then fills rows with GetTableFromStringInArray. Both sides use the
 * separators from SQLDataObject, and GetStringFromTable and GetStringFromSchemaTable write the
 * same layout in the other direction.
 */
#region Using directives

using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Data.OleDb;
using CYVETO;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

#endregion

namespace CYVETO.CYVETOFramework
{	
	/// <summary>
	/// Base class for classes communicating with AppServer
	/// </summary>
	public abstract class cBaseDataCommunication
	{	
		///<summary>
		///Koeficient pro převod času na sekundy 10 000 000 Ticků je 1 sekunda
		///</summary>
		public static int ZTickNaSec =  10000000;
		
		///<summary>
		///Instance pro klonování datasetu (kde je typová knihovna dynamická) - jako SID musí byt formát SQLDataObject!!!!!!
		///</summary>
		public static DBGuid CloneGuid = (DBGuid)"12DFD88E-8680-4B67-A157-FB5627D872AB";


		#region signatura pro cache
		/// <summary>
		/// Slovník pro cache procedury, které mají "propFillEmpty" true.
		/// </summary>
		internal static Hashtable cacheProFillEmpty = null;
		#endregion



		/// <summary>
		/// Passes straight through to the connection stack, with no filtering here.
		/// </summary>
		public static string[] GetSessionIds_ServerOnly()
		{
			return Sys.Obj.ConnectionStack.GetSessionIds();
		}

		/// <summary>
		/// Zjistí, zda nějaká transakce existuje déle než je povolený čas (set jako konfig parametr).
		/// </summary>
		public static void ZjistiJeVTranACasOdPoslAkceAVyvChybu_ServerOnly(string sessionId)
		{
			// Starts false so that if the connection stack check throws InvalidOperationException,
			// the error is only logged and no transaction exception follows.
			bool jeVTrans = false;
			try
			{
				jeVTrans = Sys.Obj.ConnectionStack.ZjistiJeVTranACasOdPoslAkceARollback_ServerOnly(sessionId);
			}
			catch (InvalidOperationException e)
			{
				CYVETOError.ZalogujExceptionANikdyNespadni(e);
			}
			// The exception is raised only when a positive timeout is configured and the stack
			// reported the session as in a transaction; a timeout of 0 or less turns the check
			// off.
			if (Sys.AvTrace.TimeoutUncommTran > 0 && jeVTrans)
			{
				// Gathers the transaction info so it can travel with the exception as compressed
				// XML; it stays empty if reading the info fails.
				DataSet tOsetrena = new DataSet();
				string trans = "";
				try
				{
					// vrátí info k aktuální neukončené transakci
					DataTable tInfoT  = Sys.Obj.ConnectionStack.GetTransations(sessionId);
					// Only the first row's transbegin and transend go into the message text, while
					// the whole table is attached below.
					if (tInfoT != null && tInfoT.Rows.Count > 0) 
					{
						trans = "Začátek transakce: " + tInfoT.Rows[0]["transbegin"].ToString();
						trans += "\n\rKonec transakce: " + tInfoT.Rows[0]["transend"].ToString();
						trans += "\n\r\n\r";
					}
					// If tInfoT is null, Tables.Add throws ArgumentNullException and the catch
					// only logs it, leaving tOsetrena empty.
					tOsetrena.Tables.Add(tInfoT);
				}
				catch (Exception e)
				{
					CYVETOError.ZalogujExceptionANikdyNespadni(e);
				}
				
				// Thrown even when gathering details failed; then trans is empty and the attached
				// XML describes an empty data set.
				CYVETO.CYVETOFramework.Exceptions.NeukoncenaTransakceException ex = new Exceptions.NeukoncenaTransakceException("Byla zjištěna neukončená transakce.\n\r\n\r" + trans + "Při ukončení (rollback) mohlo dojít ke ztrátě dat uložených v této transakci." + "\n\r\n\r"  + "Při odeslání chyby e-mailem bude přiložen soubor s popisem transakce.");
				ex.InnerXmlOfTransaction = Compression.TextCompress(tOsetrena.GetXml());
				throw ex;
			}	
		}

		/// <summary>
		/// Ukončení rozběhnutého SQL procesu pomocí session ID a přihlašovači DatMed uživatele
		/// </summary>
		/// <param name="procName">procName</param>
		/// <param name="sId">Session ID</param>
		/// <param name="provedl">Přihlašovač uživatele kvůli zjištění jména uživatele, z pohledu uživatele je vhodné v exceptionech tento uvádět</param>
		public static DataTable UkonciSQLProcesZaSessionID(string procName, DBGuid sId, string provedl)
		{
			// Targets only procName in this session, because neither of the two 'all' flags is
			// set.
			return killProcess(procName, sId, provedl, false, false);
		}

		/// <summary>
		/// Ukončení SQL procesu pomocí ukončení všech procesů sessionID
		/// </summary>
		/// <param name="sId">Session ID</param>
		/// <param name="provedl">Přihlašovač uživatele kvůli zjištění jména uživatele, z pohledu uživatele je vhodné v exceptionech tento uvádět</param>
		public static DataTable UkonciVsechnySQLProcesyZaSessionID(DBGuid sId, string provedl)
		{
			// No procedure name is given; the first flag asks the proxy for every process of this
			// session.
			return killProcess(null, sId, provedl, true, false);

		}
		
		/// <summary>
		/// Ukončení SQL procesu pomocí kill aux_general_10
		/// </summary>
		/// <param name="provedl">Přihlašovač uživatele kvůli zjištění jména uživatele, z pohledu uživatele je vhodné v exceptionech tento uvádět</param>
		public static DataTable UkonciVsechnySQLProcesyZaVsechnySessionID(string provedl)
		{
			// A null string is cast to DBGuid for the session argument, and the second flag asks
			// for the processes of all sessions.
			return killProcess(null, (DBGuid)(String)null, provedl, false, true);
		}

		/// <summary>
		/// Shared worker for the three public kill methods: it makes one proxy call, which the
		/// markers keep out of any retry, and translates SqlException into OnlyErrorLogException.
		/// </summary>
		private static DataTable killProcess(string procName, DBGuid sId, string provedl, bool vseZaSessionId, bool vseZaVsechnySessionId)
		{
			DataTable table = null;

			try 
			{
				// NON RETRY
				SQLDataObjectSingl_Proxy.UkonciSQLProces(procName, sId.ToString(), provedl, vseZaSessionId, vseZaVsechnySessionId);
				// END NON RETRY
			}
			catch (SqlException e)
			{
				string msg;
				// SQL error number 6102 gets a fixed message saying server permissions do not
				// allow ending the process early; any other SQL error keeps its own message.
				if (e.Number == 6102)
					msg = "Nastavení práv na SQL serveru nedovoluje předčasně ukončit spuštěný proces, procedura na SQL serveru nemohla být ukončena.\r\n\r\nToto může vést k zahlcení a výraznému zpomalení SQL serveru.";
				else
					msg = e.Message;
				// Only SqlException is translated; any other exception from the proxy propagates
				// unchanged.
				throw new OnlyErrorLogException(msg);
			}

			return table;
		}

		/// <summary>
		/// Vraci tabulku se strukturou pro offline data
		/// </summary>
		/// <param name="DBFFileName"></param>
		/// <returns></returns>
		public static DataTable VratTabulkuZDBF(string DBFFileName, string sloupce)
		{

			// A null column list selects every column.
			if (sloupce == null)
				sloupce = "*";

			OleDbConnectionStringBuilder connBuilder = new OleDbConnectionStringBuilder();
			// The data source is the file path, and the table name in the query is that file's
			// name without extension, so d:\x\kli.dbf with sloupce null gives "select * from kli".
			connBuilder.Provider = "vfpoledb.1";
			connBuilder.DataSource = DBFFileName;
			string connString = connBuilder.ConnectionString;
			// sloupce is copied into the SQL text as written, so it must be a column list the
			// provider accepts.
			string sqlStr = "select " + sloupce + " "
				+ " from " + System.IO.Path.GetFileNameWithoutExtension(DBFFileName); 

			OleDbConnection myConnection = new OleDbConnection(connString);
			myConnection.Open();
			OleDbCommand myCommand = new OleDbCommand(sqlStr, myConnection);
			OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(myCommand);

			DataSet ds = new DataSet();
			myDataAdapter.Fill(ds);
			myConnection.Close();

			// Only the first table of the filled set is returned.
			return ds.Tables[0];
		}


		/// <summary>
		/// Vraci tabulku se strukturou pro offline data
		/// </summary>
		/// <param name="nazevProcedury"></param>
		/// <param name="sId"></param>
		/// <returns></returns>
		public static DataTable VratTabulkuZSQL(string nazevProcedury, DBGuid sId)
		{
			// These shorter overloads only fill in missing arguments: uid, where and
			// additionalParms default to null, and permanentConnection and zpracovatPoCastech
			// default to true.
			return VratTabulkuZSQL(null, nazevProcedury, sId, null, null);
		}

		/// <summary>
		/// Vraci tabulku se strukturou pro offline data
		/// </summary>
		/// <param name="nazevProcedury"></param>
		/// <param name="sId"></param>
		/// <param name="where"></param>
		/// <returns></returns>
		public static DataTable VratTabulkuZSQL(string nazevProcedury, DBGuid sId, string where)
		{
			return VratTabulkuZSQL(null, nazevProcedury, sId, where, null);
		}

		/// <summary>
		/// Vraci tabulku se strukturou pro offline data
		/// </summary>
		/// <param name="nazevProcedury"></param>
		/// <param name="sId"></param>
		/// <param name="where"></param>
		/// <param name="additionalParms"></param>
		/// <returns></returns>
		public static DataTable VratTabulkuZSQL(string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms)
		{
			return VratTabulkuZSQL(null, nazevProcedury, sId, where, additionalParms);
		}

		/// <summary>
		/// Vraci tabulku se strukturou pro offline data
		/// </summary>
		/// <param name="nazevProcedury"></param>
		/// <param name="sId"></param>
		/// <returns></returns>
		public static DataTable VratTabulkuZSQL(string uid, string nazevProcedury, DBGuid sId)
		{
			return VratTabulkuZSQL(uid, nazevProcedury, sId, null, null);
		}

		/// <summary>
		/// Vraci tabulku se strukturou pro offline data
		/// </summary>
		/// <param name="nazevProcedury"></param>
		/// <param name="sId"></param>
		/// <param name="where"></param>
		/// <returns></returns>
		public static DataTable VratTabulkuZSQL(string uid, string nazevProcedury, DBGuid sId, string where)
		{
			return VratTabulkuZSQL(uid, nazevProcedury, sId, where, null);
		}

		/// <summary>
		/// Vraci tabulku
		/// </summary>
		/// <param name="nazevProcedury"></param>
		/// <param name="sId"></param>
		/// <param name="where"></param>
		/// <param name="additionalParms"></param>
		/// <returns></returns>
		public static DataTable VratTabulkuZSQL(string uid, string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms)
		{
			return VratTabulkuZSQL(uid, nazevProcedury, sId, where, additionalParms, true);
		}

		/// <summary>
		/// Vraci tabulku
		/// </summary>
		/// <param name="nazevProcedury"></param>
		/// <param name="sId"></param>
		/// <param name="where"></param>
		/// <param name="additionalParms"></param>
		/// <returns></returns>
		public static DataTable VratTabulkuZSQL(string uid, string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms, bool permanentConnection)
		{
			return VratTabulkuZSQL(uid, nazevProcedury, sId, where, additionalParms, permanentConnection, true);
		}

		/// <summary>
		/// Vraci tabulku
		/// </summary>
		/// <param name="nazevProcedury"></param>
		/// <param name="sId"></param>
		/// <param name="where"></param>
		/// <param name="additionalParms"></param>
		/// <returns></returns>
		public static DataTable VratTabulkuZSQL(string uid, string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms, bool permanentConnection, bool zpracovatPoCastech)
		{
			DataTable table = null;
			int pocetRadek = 0;

			try 
			{
				// The string transfer is used only on a client in client-server mode with
				// serialization loading. The server sends delimited strings, compressed when
				// configured from a given size, and they are decoded locally.
				if (Enviroment.BezimClientServer && Session.IsClient && Sys.AvTrace.TypNacitaniDat == Sys.AvTrace.TypNacitaniDatEnum.Serializace)
				{
					// With zpracovatPoCastech the server splits the text into chunks of at most
					// SerializStringRozdelitNaPocZnaku characters; false passes int.MaxValue
					// instead.
					NH_ArrayObject_Int objectTable = SQLDataObjectSingl_Proxy.GetTableStringFromSrvInArray(uid, nazevProcedury, sId.ToString(), where, additionalParms, permanentConnection, Sys.AvTrace.Compress.Komprimovat, Sys.AvTrace.Compress.OdJakeVelikosti, (zpracovatPoCastech ? SerializStringRozdelitNaPocZnaku : int.MaxValue), pocetRadek, Session.IsClient && Enviroment.BezimClientServer);
					pocetRadek = objectTable.PocetRadek;
					// The name handed on is built as "dsp_" + procedure + "_select", so "Klienti"
					// becomes "dsp_Klienti_select"; it appears only in the duplicate-column
					// notice.
					table = VratTabulkuPresStringInArray(objectTable.Data, "dsp_" + nazevProcedury + "_select", pocetRadek);
				}
				else
				{
					if (Sys.AvTrace.TypNacitaniDat == Sys.AvTrace.TypNacitaniDatEnum.Serializace)
					{
						// In serialization mode off the client string path, the proxy returns a
						// finished DataTable together with its row count.
						NH_DataTable_Int serTable = SQLDataObjectSingl_Proxy.GetTableFromSrv(uid, nazevProcedury, sId.ToString(), where, additionalParms, permanentConnection, pocetRadek, Session.IsClient && Enviroment.BezimClientServer);
						table = serTable.Data;
						pocetRadek = serTable.PocetRadek;
					}
					else
					{
						CYVETO.Sys.Data.DataSetMain dataset = SQLDataObjectSingl_Proxy.LoadDataset(uid, nazevProcedury, sId.ToString(), where, additionalParms, permanentConnection, Session.IsClient && Enviroment.BezimClientServer);

						// Only the first table is kept; clearing the set detaches that table from
						// it so it can be returned on its own.
						if (dataset != null && dataset.Tables.Count > 0)
						{
							table = dataset.Tables[0];
							dataset.Tables.Clear();
						}

						dataset = null;
						// table stays null when the proxy returned no data set or one with no
						// tables.
						if (table != null)
							pocetRadek = table.Rows.Count;
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			
			return table;
		}


		///<summary>
		///Konstanta určující nejvýše možný počet znaků v jednom serializovaném stringu
		///</summary>
		public static int SerializStringRozdelitNaPocZnaku
		{
			get
			{
				// Chunk size in characters (12,000,000), passed to the proxy as the split size for
				// string transfers of tables and data sets.
				return 12000000;
			}
		}
		
		public static DataSet VratDataSetZSQL(string nazevProcedury, DBGuid sId)
		{
			return VratDataSetZSQL(null, nazevProcedury, sId, null, null);
		}
		public static DataSet VratDataSetZSQL(string nazevProcedury, DBGuid sId, string where)
		{
			return VratDataSetZSQL(null, nazevProcedury, sId, where, null);
		}
		public static DataSet VratDataSetZSQL(string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms)
		{
			return VratDataSetZSQL(null, nazevProcedury, sId, where,additionalParms);
		}
		public static DataSet VratDataSetZSQL(string uid, string nazevProcedury, DBGuid sId)
		{
			return VratDataSetZSQL(uid, nazevProcedury, sId, null, null);
		}
		public static DataSet VratDataSetZSQL(string uid, string nazevProcedury, DBGuid sId, string where)
		{
			return VratDataSetZSQL(uid, nazevProcedury, sId, where, null);
		}
		public static DataSet VratDataSetZSQL(string uid, string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms)
		{
			return VratDataSetZSQL(uid, nazevProcedury, sId, where,additionalParms,true);
		}
		public static DataSet VratDataSetZSQL(string uid, string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms, bool permanentConnection)
		{
			DataSet table = null;
			int pocetRadek = 0;
			
			try 
			{
				// Uses the same three paths as VratTabulkuZSQL but keeps every result table. It
				// passes false in the argument position where SpustSQLProceduru passes true.
				if(Enviroment.BezimClientServer && Session.IsClient && Sys.AvTrace.TypNacitaniDat == Sys.AvTrace.TypNacitaniDatEnum.Serializace)
				{
					NH_ArrayList_Int arrayTable = SQLDataObjectSingl_Proxy.GetDataSetStringFromSrvInArray(uid, nazevProcedury, sId.ToString(), where, additionalParms, permanentConnection, Sys.AvTrace.Compress.Komprimovat, Sys.AvTrace.Compress.OdJakeVelikosti, SerializStringRozdelitNaPocZnaku, false, pocetRadek, Session.IsClient && Enviroment.BezimClientServer); 
					pocetRadek = arrayTable.PocetRadek;
					// Here the message name uses the "dsp_..._select" form, while
					// SpustSQLProceduru passes the bare procedure name.
					table = VratDataSetPresStringInArray(arrayTable.Data, "dsp_" + nazevProcedury + "_select", pocetRadek);
				}
				else
				{
					if(Sys.AvTrace.TypNacitaniDat == Sys.AvTrace.TypNacitaniDatEnum.Serializace)
					{
						NH_DataSet_Int serTable = SQLDataObjectSingl_Proxy.GetDataSetFromSrv(uid, nazevProcedury, sId.ToString(), where, additionalParms, permanentConnection, false, pocetRadek, Session.IsClient && Enviroment.BezimClientServer);
						table = serTable.Data;
						pocetRadek = serTable.PocetRadek;
					}
					else
					{
						table = SQLDataObjectSingl_Proxy.LoadDataset(uid, nazevProcedury, sId.ToString(), where, additionalParms, permanentConnection, Session.IsClient && Enviroment.BezimClientServer);

						// On this path a data set with no tables is turned into null.
						if (table != null && table.Tables.Count == 0)
							table = null;
						if(table != null)
						{
							foreach(DataTable tab in table.Tables)
								pocetRadek += tab.Rows.Count;
						}
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			
			return table;
		}

		/// <summary>
		/// The row-count overloads forward to the proxy's VratPocetRadku without building a table;
		/// uid and where default to null and permanentConnection to true.
		/// </summary>
		public static int VratPocetRadkuZSQL(string nazevProcedury, DBGuid sId)
		{
			return VratPocetRadkuZSQL(null, nazevProcedury, sId, null, null);
		}
		public static int VratPocetRadkuZSQL(string nazevProcedury, DBGuid sId, string where)
		{
			return VratPocetRadkuZSQL(null, nazevProcedury, sId, where, null);
		}

		public static int VratPocetRadkuZSQL(string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms)
		{
			return VratPocetRadkuZSQL(null, nazevProcedury, sId, where,additionalParms);
		}
		public static int VratPocetRadkuZSQL(string uid, string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms)
		{
			return VratPocetRadkuZSQL(uid, nazevProcedury, sId, where,additionalParms,true);
		}
		public static int VratPocetRadkuZSQL(string uid, string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms, bool permanentConnection)
		{
			return SQLDataObjectSingl_Proxy.VratPocetRadku(uid, nazevProcedury, sId.ToString(), where, additionalParms, permanentConnection, Session.IsClient && Enviroment.BezimClientServer);
		}

		/// <summary>
		/// Mirrors VratDataSetZSQL except for the true flag passed to the proxy and the bare
		/// procedure name used in messages.
		/// </summary>
		public static DataSet SpustSQLProceduru(string nazevProcedury, DBGuid sId)
		{
			return SpustSQLProceduru(null, nazevProcedury, sId, null, null);
		}
		public static DataSet SpustSQLProceduru(string nazevProcedury, DBGuid sId, string where)
		{
			return SpustSQLProceduru(null, nazevProcedury, sId, where, null);
		}
		public static DataSet SpustSQLProceduru(string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms)
		{
			return SpustSQLProceduru(null, nazevProcedury, sId, where,additionalParms);
		}
		public static DataSet SpustSQLProceduru(string uid, string nazevProcedury, DBGuid sId)
		{
			return SpustSQLProceduru(uid, nazevProcedury, sId, null, null);
		}
		public static DataSet SpustSQLProceduru(string uid, string nazevProcedury, DBGuid sId, string where)
		{
			return SpustSQLProceduru(uid, nazevProcedury, sId, where, null);
		}
		public static DataSet SpustSQLProceduru(string uid, string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms)
		{
			return SpustSQLProceduru(uid, nazevProcedury, sId, where,additionalParms,true);
		}
		public static DataSet SpustSQLProceduru(string uid, string nazevProcedury, DBGuid sId, string where, Hashtable additionalParms, bool permanentConnection)
		{
			DataSet table = null;
			int pocetRadek = 0;

			try 
			{
				if(Enviroment.BezimClientServer && Session.IsClient && Sys.AvTrace.TypNacitaniDat == Sys.AvTrace.TypNacitaniDatEnum.Serializace)
				{
					NH_ArrayList_Int arrayTable = SQLDataObjectSingl_Proxy.GetDataSetStringFromSrvInArray(uid, nazevProcedury, sId.ToString(), where, additionalParms, permanentConnection, Sys.AvTrace.Compress.Komprimovat, Sys.AvTrace.Compress.OdJakeVelikosti, SerializStringRozdelitNaPocZnaku, true, pocetRadek, Session.IsClient && Enviroment.BezimClientServer); 
					pocetRadek = arrayTable.PocetRadek;
					table = VratDataSetPresStringInArray(arrayTable.Data, nazevProcedury, pocetRadek);
				}
				else
				{
					if(Sys.AvTrace.TypNacitaniDat == Sys.AvTrace.TypNacitaniDatEnum.Serializace)
					{
						NH_DataSet_Int serTable = SQLDataObjectSingl_Proxy.GetDataSetFromSrv(uid, nazevProcedury, sId.ToString(), where, additionalParms, permanentConnection, true, pocetRadek, Session.IsClient && Enviroment.BezimClientServer);
						table = serTable.Data;
						pocetRadek = serTable.PocetRadek;
					}
					else
					{
						table = SQLDataObjectSingl_Proxy.LoadDataset(uid, nazevProcedury, sId.ToString(), where, additionalParms, permanentConnection, Session.IsClient && Enviroment.BezimClientServer);

						if (table != null && table.Tables.Count == 0)
							table = null;
						if(table != null)
						{
							foreach(DataTable tab in table.Tables)
								pocetRadek += tab.Rows.Count;
						}
					}
				}
			}
			catch (Exception)
			{
				throw;
			}

			return table;
		}


		public static DataTable VratTabulkuPresStringInArray(object[] tabObjects, string nazevProcedury, int pocetRadek)
		{
			// tabObjects holds the schema at index 0 (a string or byte array) and the row data at
			// index 1. The schema is built first because the row parser converts each value by its
			// column's type; a null array gives null, not an empty table.
			if (tabObjects != null)
			{
				DataTable table = null;

				if (tabObjects[0] is byte[])
					table = GetTableFromStringInArray(tabObjects[1],GetSchemaTableFromString(null,(byte[])tabObjects[0], nazevProcedury));
				else
					table = GetTableFromStringInArray(tabObjects[1],GetSchemaTableFromString(tabObjects[0].ToString(), null, nazevProcedury));
				
				// Blanks both slots so the caller's array stops referencing the large payloads
				// once the table exists.
				tabObjects[0] = "";
				tabObjects[1] = "";
				tabObjects = null;
				return table;
			}
			else
				return null;
		}
		/// <summary>
		/// Each element of tabObjects is one result table's two-slot array. Tables are named Table,
		/// Table1, Table2 and so on in order, like DataSet's default naming.
		/// </summary>
		public static Sys.Data.DataSetMain VratDataSetPresStringInArray(System.Collections.ArrayList tabObjects, string nazevProcedury, int pocetRadek)
		{
			if (tabObjects != null)
			{
				DataTable dt;
				int i = 0;

				Sys.Data.DataSetMain datSet = new Sys.Data.DataSetMain();

				foreach (object tabEl in tabObjects)
				{
					dt = VratTabulkuPresStringInArray((object[])tabEl, nazevProcedury, 0);

					if (i > 0)
						dt.TableName = "Table" + i.ToString();
					else
						dt.TableName = "Table";

					datSet.Tables.Add(dt);
					i++;
				}

				return datSet;
			}
			else
				return null;
		}

		/// <summary>
		/// The schema text is a list of entries, each a column name and a full .NET type name, with
		/// SQLDataObject's row separator between entries and the column separator inside them.
		/// GetStringFromSchemaTable writes this format.
		/// </summary>
		public static DataTable GetSchemaTableFromString(string tableString, byte[] tableObj, string nazevProcedury)
		{
			// A byte array overrides tableString and is turned into text the same way as on the
			// app server.
			if (tableObj != null)
			{
				tableString = SQLDataObject.prevedPoleBNaStringJakoNaAppServeru(tableObj);
				tableObj = null;
			}

			// When the configured separators are multi-character strings, they are first replaced
			// by their single-character forms so String.Split on a char can be used.
			if (SQLDataObject.GetOddelovacRadku().Length > 1)
			{
				tableString = tableString.Replace(SQLDataObject.GetOddelovacRadku(), SQLDataObject.GetOddelovacRadkuCharDef().ToString());
				tableString = tableString.Replace(SQLDataObject.GetOddelovacSloupcu(), SQLDataObject.GetOddelovacSloupcuCharDef().ToString());
			}

			string[] radek = tableString.Split(SQLDataObject.GetOddelovacRadkuCharDef());
			tableString = "";
			tableString = null;

			int cnt = 0;
			Hashtable duplicity = null;

			DataTable table = new DataTable();
			foreach (string radekString in radek)
			{
				string[] dilcik = radekString.Split(SQLDataObject.GetOddelovacSloupcuCharDef());
				radek[cnt] = "";
				cnt++;
				int iterator = 1;

				string nazev = dilcik[0];

				// Repeated names get a numeric suffix starting at 1 and are counted. For example,
				// columns A, A, A become A, A1, A2 and duplicity["A"] ends at 3.
				if (table.Columns.Contains(nazev))
				{
					if (duplicity == null)
						duplicity = new Hashtable();
					if (duplicity.ContainsKey(nazev))
						duplicity[nazev] = Convert.ToInt32(duplicity[nazev]) + 1;
					else
						duplicity.Add(nazev, 2);

					while (table.Columns.Contains(nazev))
					{
						nazev = dilcik[0] + iterator.ToString();
						iterator++;
					}
				}

				// The second part must be a full .NET type name such as System.Int32, because
				// GetTableFromStringInArray switches on exactly that text.
				table.Columns.Add(nazev, Type.GetType(dilcik[1]));
			}

			// On the client, duplicates raise a user notice listing each name with its count;
			// elsewhere they are only renamed.
			if(Session.IsClient && duplicity != null)
			{
				DataTable duplDT = new DataTable();
				duplDT.Columns.Add("sloupec");
				duplDT.Columns.Add("pocetOpakovani");

				string msg = "Duplicitní sloupce mohou prodloužit dobu načítání a přenosu dat z SQL.\r\nProcedura: " + nazevProcedury + "\r\nJedná se o tyto sloupce:";

				string msgStr = "";

				foreach (object ke in duplicity.Keys)
				{
					DataRow newRow = duplDT.NewRow();
					newRow["sloupec"] = ke.ToString();
					newRow["pocetOpakovani"] = duplicity[ke].ToString();
					duplDT.Rows.Add(newRow);
					msgStr += "\r\n" + ke.ToString() + " - " + duplicity[ke].ToString() + "x";
				}

				Hashtable colsNames = new Hashtable();
				colsNames.Add("sloupec", "Sloupec");
				colsNames.Add("pocetOpakovani", "Počet opakování");
				CYVETO.CYVETOFramework.InfoWindows.UserInfo("Výsledek SQL procedury obsahuje více sloupců se stejným názvem.", msg, msg + msgStr, duplDT, colsNames, Session.Current.ID);
			}

			radek = null;
			radek = null;

			return table;
		}

		/// <summary>
		/// Runs ZjistiNastaveniDatumuACisla through the string transfer and returns the first data
		/// chunk split into fields by the column separator. Only that chunk is read, and it is not
		/// split into rows.
		/// </summary>
		public static string[] VratDatumNaSQLServeruVeStringu(DBGuid sId)
		{
			int pocetRadek = 0;
			// Compression is off, the split size is -1, and the last flag is fixed to true instead
			// of being computed from the session as in the other calls.
			NH_ArrayObject_Int objectTable = SQLDataObjectSingl_Proxy.GetTableStringFromSrvInArray(null, "ZjistiNastaveniDatumuACisla", sId.ToString(), null, null, false, false, 1024, -1, pocetRadek, true);
			pocetRadek = objectTable.PocetRadek;
			object obj = ((ArrayList)objectTable.Data[1])[0];
			string serDatumuAdalsiNastaveni = null;
			if (obj is byte[])
				serDatumuAdalsiNastaveni = SQLDataObject.prevedPoleBNaStringJakoNaAppServeru((byte[])obj);
			else
				serDatumuAdalsiNastaveni = obj.ToString();

			if (SQLDataObject.GetOddelovacSloupcu().Length > 1)
				serDatumuAdalsiNastaveni = serDatumuAdalsiNastaveni.Replace(SQLDataObject.GetOddelovacSloupcu(), SQLDataObject.GetOddelovacSloupcuCharDef().ToString());

			return serDatumuAdalsiNastaveni.Split(SQLDataObject.GetOddelovacSloupcuCharDef());
		}

		/// <summary>
		/// objTable is either the marker from GetNullSloupecRadek, which yields one all-default
		/// row, or an ArrayList of chunks. A chunk can be a string, a byte array converted as on
		/// the app server, or an object array whose first item is compressed text.
		/// </summary>
		public static DataTable GetTableFromStringInArray(object objTable, DataTable table)
		{
			int t = 0;
			if (objTable != null)
			{
				DataRow radekData;
				if (objTable.ToString() == SQLDataObject.GetNullSloupecRadek())
				{
					CYVETO.Sys.AvTrace.WriteToTrace("Begin GetTableFromStringInArray, pocet dilcich str.: 0");
					radekData = table.NewRow();
					table.Rows.Add(radekData);	
				}
				else
				{
					ArrayList tablesAL = (ArrayList) objTable;
					t = tablesAL.Count;
					CYVETO.Sys.AvTrace.WriteToTrace("Begin GetTableFromStringInArray, pocet dilcich str.: " + t.ToString());
					string tableString = null;
					string[] radek = null;
					string[] dilcik = null;
					object[] dataJakoBAOL = null;
					radekData = null;
					
					// The mask setting is read once for all rows. With it on, dates parse exactly
					// by the mask and booleans are true only for "1"; with it off, DateTime.Parse
					// and Boolean.Parse are used.
					string maska = SQLDataObject.GetMaskaProSerializaciDateTimuDef();
					bool parsujPresMasku =  SQLDataObject.GetPovolitSerializaciDTPodleMaskyServer();
					// Limits the unknown-type error notice to one per call, however many values
					// fail.
					bool zobrazit = true;

					// BeginLoadData suspends notifications, index maintenance and constraint
					// checks while rows are added, and EndLoadData turns them back on.
					table.BeginLoadData();

					for (int i = 0; i < tablesAL.Count; i++)
					{
						if (tablesAL[i] is string)
						{
							SQLDataObject.nastavTypSerNacDatSerJenProInfoNaClientu(Sys.AvTrace.TypSerializaceNactenychDatServerEnum.Normalni);
							tableString = tablesAL[i].ToString();
						}

						if (tablesAL[i] is byte[])
						{
							SQLDataObject.nastavTypSerNacDatSerJenProInfoNaClientu(Sys.AvTrace.TypSerializaceNactenychDatServerEnum.KompromovaneUdaje);
							tableString = SQLDataObject.prevedPoleBNaStringJakoNaAppServeru((byte[])tablesAL[i]);
						}

						if (tablesAL[i] is object[])
						{
							dataJakoBAOL = (object[])tablesAL[i];
							tableString = Compression.TextDecompress((byte[])dataJakoBAOL[0]);
							dataJakoBAOL[0] = null;
							dataJakoBAOL = null;
						}

						// Each chunk is removed as soon as it is read, and i steps back so the
						// next chunk, which has moved to the same index, comes next. By the end
						// the list is empty.
						tablesAL[i] = "";
						tablesAL[i] = null;
						tablesAL.RemoveAt(i);
						i--;

						if (SQLDataObject.GetOddelovacRadku().Length > 1)
						{
							tableString = tableString.Replace(SQLDataObject.GetOddelovacRadku(), SQLDataObject.GetOddelovacRadkuCharDef().ToString());
							tableString = tableString.Replace(SQLDataObject.GetOddelovacSloupcu(), SQLDataObject.GetOddelovacSloupcuCharDef().ToString());
						}

						radek = tableString.Split(SQLDataObject.GetOddelovacRadkuCharDef());
						tableString = "";
						tableString = null;
						int iterator;
						iterator = 0;


						// Fields are matched to columns by position, and a row with fewer fields
						// leaves its remaining columns at their defaults.
						foreach (string radekString in radek)
						{
							dilcik = radekString.Split(SQLDataObject.GetOddelovacSloupcuCharDef());
							radek[iterator] = "";
							radek[iterator] = null;
							iterator++;
							int pocetDatRad = 0;
							radekData = table.NewRow();

							foreach (string data in dilcik)
							{
								// An empty field always becomes DBNull whatever the column type,
								// so an empty string and null cannot be told apart after transfer.
								if (data == "")
								{
									radekData[pocetDatRad] = DBNull.Value;
								}
								else
								{
									// Conversion follows the column type name from the schema.
									// Decimals and doubles parse with the server culture; the
									// other numeric types and unmasked dates use the current
									// culture.
									switch (table.Columns[pocetDatRad].DataType.ToString())
									{
										case "System.String":
											radekData[pocetDatRad] = data;
											break;
										case "System.Guid":
											radekData[pocetDatRad] = new Guid(data);
											break;
										case "System.Int32":
											radekData[pocetDatRad] = Int32.Parse(data);
											break;
										case "System.Int16":
											radekData[pocetDatRad] = Convert.ToInt16(data);
											break;
										case "System.Int64":
											radekData[pocetDatRad] = Convert.ToInt64(data);
											break;
										case "System.DateTime":
											if (parsujPresMasku)
												radekData[pocetDatRad] = DateTime.ParseExact(data, maska, null);
											else
												radekData[pocetDatRad] = DateTime.Parse(data);
											break;
										case "System.Decimal":
											radekData[pocetDatRad] = Decimal.Parse(data, Enviroment.ServerCultureFormat);
											break;
										case "System.Boolean":
											if (parsujPresMasku)
												radekData[pocetDatRad] = data == "1";
											else
												radekData[pocetDatRad] = Boolean.Parse(data);
											break;
										case "System.Char":
											radekData[pocetDatRad] = Char.Parse(data);
											break;
										case "System.Byte":
											radekData[pocetDatRad] = Byte.Parse(data);
											break;
										case "System.Double":
											radekData[pocetDatRad] = Double.Parse(data, Enviroment.ServerCultureFormat);
											break;
										default:
											// Unlisted types receive the raw string and rely on
											// DataRow's own conversion; if that fails, the field
											// is left unset and the user is told once.
											try
											{
												radekData[pocetDatRad] = data;
											}
											catch(Exception ex)
											{
												if(zobrazit)
												{
													Exception err = new Exception("Nedefinovaný datový typ (GetTableFromStringInArray): " + table.Columns[pocetDatRad].DataType.ToString() + ": " + data + "\n\r\n\r" + ex.Message);
													CYVETOError.UserErrors(err);
													zobrazit = false;
												}
											}

											break;
									}
								}
								pocetDatRad++;
							}
							dilcik = null;
							table.Rows.Add(radekData);
							radekData = null;
						}

						radek = null;
					}

					table.EndLoadData();

					radek = null;
					dilcik = null;
					radekData = null;
					tablesAL.Clear();
					tablesAL = null;
				}
			}
			CYVETO.Sys.AvTrace.WriteToTrace("End GetTableFromStringInArray, pocet dilcich str.: " + t.ToString());
			// Marks all loaded rows Unchanged so later edits are tracked from here. When objTable
			// is null, the schema table comes back with no rows.
			table.AcceptChanges();
			return table;
		}

		private static void vymazString(out string s)
		{
			s = "";
			s = null;
		}
		/// <summary>
		/// Konvertuje DataTable do stringu
		/// </summary>
		/// <param name="tabulka"></param>
		/// <returns></returns>
		public static string GetStringFromTable(DataTable tabulka, bool oddelChar)
		{
			// Joins rows with the row separator and values with the column separator: rows (1,a)
			// and (2,b) give 1, C, a, R, 2, C, b in sequence, where R and C are those separators.
			// With oddelChar the single-character forms are used, otherwise the configured
			// strings; null and DBNull values add nothing, which reads back as DBNull.
			StringBuilder ret = new StringBuilder();
			bool zacalo = false;
			bool zacalo2 = false;

			string oddelovacRadku;
			string oddelovacSloupcu;

			if (oddelChar)
			{
				oddelovacRadku = SQLDataObject.GetOddelovacRadkuCharDef().ToString();
				oddelovacSloupcu = SQLDataObject.GetOddelovacSloupcuCharDef().ToString();
			}
			else
			{
				oddelovacRadku = SQLDataObject.GetOddelovacRadku();
				oddelovacSloupcu = SQLDataObject.GetOddelovacSloupcu();
			}

			foreach (DataRow row in tabulka.Rows)
			{
				if (zacalo) ret.Append(oddelovacRadku);
				zacalo2 = false;
				foreach (object val in row.ItemArray)
				{
					if (zacalo2) ret.Append(oddelovacSloupcu);
					ret.Append(val);
					zacalo2 = true;
				}
				zacalo = true;
			}
			return ret.ToString();
		}

		public static string GetStringFromSchemaTable(DataTable tabulka, bool oddelChar)
		{
			// Writes one entry per column as name, column separator, full type name, with entries
			// joined by the row separator; this is the layout GetSchemaTableFromString parses.
			StringBuilder ret = new StringBuilder();
			bool zacalo = false;

			string oddelovacRadku;
			string oddelovacSloupcu;

			if (oddelChar)
			{
				oddelovacRadku = SQLDataObject.GetOddelovacRadkuCharDef().ToString();
				oddelovacSloupcu = SQLDataObject.GetOddelovacSloupcuCharDef().ToString();
			}
			else
			{
				oddelovacRadku = SQLDataObject.GetOddelovacRadku();
				oddelovacSloupcu = SQLDataObject.GetOddelovacSloupcu();
			}

			foreach (DataColumn row in tabulka.Columns)
			{
				if (zacalo) ret.Append(oddelovacRadku);
				ret.Append(row.ColumnName);
				ret.Append(oddelovacSloupcu);
				ret.Append(row.DataType.FullName);
				zacalo = true;
			}
			return ret.ToString();
		}
	}
}
