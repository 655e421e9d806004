using System;
using System.Data;
using System.Collections;

using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Remoting;

using CYVETO.Sys.Data;

using CYVETO.DBCore;
using CYVETO.DBCore.DbSvr;

namespace CYVETO.Sys.Obj
{
	public class DBOService
	{
        public static string GetOddelovacRadkuStringDef()
        {
            return DbServer.OddelovacRadkuStringDef;
        }
        public static string GetOddelovacSloupcuStringDef()
        {
            return DbServer.OddelovacSloupcuStringDef;
        }
        public static char GetOddelovacRadkuCharDef()
        {
            return DbServer.OddelovacRadkuCharDef;
        }
        public static char GetOddelovacSloupcuCharDef()
        {
            return DbServer.OddelovacSloupcuCharDef;
        }
        public static string GetOddelovacRadku()
        {
            return DbServer.OddelovacRadku;
        }
        public static string GetOddelovacSloupcu()
        {
            return DbServer.OddelovacSloupcu;
        }
        public static string GetNullSloupecRadek()
        {
            return DbServer.NullSloupecRadek;
        }
        public static string GetMaskaProSerializaciDateTimuDef()
        {
            return DbServer.MaskaProSerializaciDateTimuDef;
        }
        public static string GetLastExecErrorSqlCommand(string sId)
        {
            return DbServer.GetLastExecErrorSqlCommand(sId);
        }
        public static void VymazLastExecErrorSqlCommand(string sId)
        {
            DbServer.VymazLastExecErrorSqlCommand(sId);
        }

        public static void UkonciSQLProces(string procName, string sId, string provedl, bool vseZaSessionId, bool vseZaVsechnySessionId)
        {
            DbServer.UkonciSQLProces(procName, sId, provedl, vseZaSessionId, vseZaVsechnySessionId);
        }

		#region ConnectionPooling

        /// <summary>
        /// Set by BeginTransaction just before it resolves the server, and consumed by the next
        /// PermanentConnection call.
        /// </summary>
        private bool transactionCommand = false;

        /// <summary>
        /// Zjisti zda se ma pouzit trvale spojeni
        /// </summary>
        /// <param name="sessionid"></param>
        /// <returns></returns>
        protected bool PermanentConnection(string sessionid)
        {
            bool rc = false;
            // The result is true only for a permanent-connection instance whose session is already
            // in a transaction, or when a transaction command has just been issued.
            // transactionCommand is a one-shot flag: it is cleared on every call, so only the
            // first server lookup after BeginTransaction sees it.
            rc = permanentConnection && (ConnectionStack.IsInTransaction(sessionid) || transactionCommand);
            // Reset here, not in BeginTransaction, so the flag covers exactly the one getDbServer
            // call that BeginTransaction makes.
            transactionCommand = false;
            return rc;
        }

		#endregion

		/// <summary>
		/// When false, every call gets its own DbServer, and the transaction methods below do
		/// nothing.
		/// </summary>
		private bool permanentConnection = false;

		public DBOService() : this(false)
		{
		}

        public DBOService(bool pConnection)
		{
			// Construction fails outright when the application runs without a database, so no
			// instance exists in that mode.
			if (AvTrace.BezimBezDatabaze)
				throw new Exception("Připojení do databáze není podporováno.");
			permanentConnection = pConnection;
		}

		~DBOService()
		{
		}

		#region Protected

		/// <summary>
		/// Vrati objekt DbServer, nebo null
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <returns></returns>
		private DbServer getDbServer(string sessionid)
		{
			DbServer rc = null;
			// Transactional calls must reuse the session's one shared DbServer so all statements
			// run on the same connection and transaction. Other calls get a fresh DbServer built
			// from the session's connection info.
			if (PermanentConnection(sessionid))
			{
				// With a null session there is no shared server to look up, so rc stays null and
				// the default-database path below is used.
				if (sessionid != null)
					rc = ConnectionStack.GetDbServerOneServer(sessionid);
			}
			else
			{
				if (sessionid != null)
				{
					string dbServerName = null, dbName = null;
					ConnectionStack.GetConnectionInfo(sessionid, ref dbServerName, ref dbName);
					rc = new DbServer(dbServerName, dbName);
				}
			}
			// vytvorim novy db server pro jednoduchy pristup do databaze
			if (rc == null)
			{
				// Falling back to the default database is only allowed when exactly one (or no)
				// database is configured. With several configured, the target cannot be chosen, so
				// an ArgumentException is thrown instead.
				DBInfo dbInfo;

				if (sessionid == null)
				{
					dbInfo = new DBInfo();
					if (dbInfo.GetDbConfigCount() > 1)
						throw new ArgumentException("Session ID není definováno. Nelze zjistit parametry připojení k databázi.");

					// A null session is tolerated but traced, because the connection then ignores
					// any per-user database choice.
					AvTrace.WriteToTrace("WARNING! SessionID is null. Connecting to default database.", "DBOService.GetDbServer");

					string sDefDbServer = null;
					string sDefDbName = null;
					dbInfo.GetDefaultDbInfo(ref sDefDbServer, ref sDefDbName);
					// With a null session PermanentConnection is false, so this overload always
					// builds a new DbServer on the default server and database.
					rc = getDbServer(null, sDefDbServer, sDefDbName);
					dbInfo = null;

					if (rc == null)
						throw new ArgumentException("Session ID není definováno. Nelze zjistit parametry připojení k databázi.");
				}
				else
				{
					dbInfo = new DBInfo();

					if (dbInfo.GetDbConfigCount() > 1)
					{
						throw new ArgumentException("Session ID: " + sessionid + ". Nemohu vytvořit objekt DbServer.");
					}

					string sDefDbServer = null;
					string sDefDbName = null;
					dbInfo.GetDefaultDbInfo(ref sDefDbServer, ref sDefDbName);
					// Reached only when the session-based lookup returned null for a non-null
					// session.
					rc = getDbServer(sessionid, sDefDbServer, sDefDbName);
					dbInfo = null;
				}
			}
			return rc;
		}

		/// <summary>
		/// Same routing as the single-argument overload. The explicit server and database are used
		/// only when the session yields no DbServer, so a known session wins over the arguments.
		/// </summary>
		private DbServer getDbServer(string sessionid, string dbServerName, string dbName)
		{
			DbServer rc = null;
			// This calls PermanentConnection again and therefore consumes transactionCommand if it
			// is still set.
			if (PermanentConnection(sessionid))
			{
				if (sessionid != null)
					rc = ConnectionStack.GetDbServerOneServer(sessionid);
			}
			else
			{
				if (sessionid != null)
				{
					string server = null, db = null;
					ConnectionStack.GetConnectionInfo(sessionid, ref server, ref db);
					rc = new DbServer(server, db);
				}
			}
			// vytvorim novy db server pro jednoduchy pristup do databaze
			if (rc == null)
				rc = new DbServer(dbServerName, dbName);
			return rc;
		}
		#endregion
		/// <summary>
		/// Pripoji se k databazi a prida ji do seznamu. Pokud je databaze uz prihlasena prida ji jeste jednou.
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="dbServerName">Jmeno databazoveho serveru</param>
		/// <param name="dbName">Jmeno databaze</param>
		public void Connect(string sessionid, string dbServerName, string dbName)
		{
			Connect(sessionid, dbServerName, dbName, false);
		}

		/// <summary>
		/// Pripoji se k databazi a prida ji do seznamu. Pokud je databaze uz prihlasena prida ji jeste jednou.
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="dbServerName">Jmeno databazoveho serveru</param>
		/// <param name="dbName">Jmeno databaze</param>
		/// <param name="stateServer">priznak volani state serveru</param>
		public void Connect(string sessionid, string dbServerName, string dbName, bool stateServer)
		{
			// The result is discarded; the call matters only for registering the connection in
			// ConnectionStack for the session.
			DbServer db = ConnectionStack.GetDbServer(sessionid, dbServerName, dbName, stateServer);
		}

		/// <summary>
		/// Odpoji db servery
		/// </summary>
		/// <param name="sessionid"></param>
		public void Disconnect(string sessionid)
		{
			ConnectionStack.RemoveDbServer(sessionid);
		}

		/// <summary>
		/// Unlike Disconnect, this disconnects the session's servers through
		/// ConnectionStack.DisconnectDbServer rather than removing them.
		/// </summary>
		protected void PDisconnect(string sessionid)
		{
			ConnectionStack.DisconnectDbServer(sessionid);
		}

		# region transaction commands
		/// <summary>
		/// Zacne transakci u vsech databazovych serveru
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="transactionTimeout">Cas pro zjisteni zdali neni jina dohlizeci aplikace, ktera zapisuje pokud ne vyhodi vyjimku nebo se muze rozhodnout do nekonecna cekat</param>
		/// <param name="jmenoTridyKeTeriProvetrTransakci">Nazev tridy, ze ktere se provadi transakce</param>
		/// <param name="sqlObjectName">Jmeno SQL objektu rikajici o co jde, pro vyhledani v databazi pokud dojde k chybe</param>
		public void BeginTransaction(string sessionid, int transactionTimeout, string jmenoTridyZeKtereVolano, string sqlObjectName)
		{
			// On a non-permanent instance no transaction is started and no error is raised, so
			// callers get autocommit behaviour silently.
			if (permanentConnection)
			{
				// Must be set before getDbServer so the lookup returns the session's shared server
				// even though no transaction is open yet.
				transactionCommand = true;
				DbServer db = getDbServer(sessionid);
				db.BeginTransaction(transactionTimeout, jmenoTridyZeKtereVolano, sqlObjectName);
			}
		}

		/// <summary>
		/// Same as the overload above, with an explicit isolation level passed through to DbServer.
		/// </summary>
		public void BeginTransaction(string sessionid, int transactionTimeout, IsolationLevel iso, string jmenoTridyZeKtereVolano, string sqlObjectName)
		{
			if (permanentConnection)
			{
				transactionCommand = true;
				DbServer db = getDbServer(sessionid);
				db.BeginTransaction(transactionTimeout, iso, jmenoTridyZeKtereVolano, sqlObjectName);
			}
		}

		/// <summary>
		/// Shodi transakci
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="jmenoTridyKeTeriProvetrTransakci">Nazev tridy, ze ktere se provadi transakce</param>
		/// <param name="sqlObjectName">Jmeno SQL objektu rikajici o co jde, pro vyhledani v databazi pokud dojde k chybe</param>
		public void CommitTransaction(string sessionid, string jmenoTridyZeKtereVolano, string sqlObjectName)
		{
			// Commit, like Begin, only acts on permanent-connection instances. Mixing instance
			// kinds within one transaction leaves the transaction unfinished.
			if (permanentConnection)
			{
				DbServer db = getDbServer(sessionid);
				db.CommitTransaction(jmenoTridyZeKtereVolano, sqlObjectName);
				// Transactions nest. The connection is released only when the outermost commit
				// brings the count to zero. For example, two Begins followed by one Commit keep
				// the connection open.
				if (db.SqlTransactionCount == 0)
					PDisconnect(sessionid);
			}
		}

		/// <summary>
		/// Vraci zmeny provedene v transakci
		/// Z duvodu navratu na jiný uspesny prevod.
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="jmenoTridyKeTeriProvetrTransakci">Nazev tridy, ze ktere se provadi transakce</param>
		/// <param name="sqlObjectName">Jmeno SQL objektu rikajici o co jde, pro vyhledani v databazi pokud dojde k chybe</param>
		public void RollbackTransaction(string sessionid, string jmenoTridyZeKtereVolano, string sqlObjectName)
		{
			if (permanentConnection)
			{
				DbServer db = getDbServer(sessionid);
				db.RollbackTransaction(jmenoTridyZeKtereVolano, sqlObjectName);
				// Rollback releases the connection under the same zero-count rule as Commit.
				if (db.SqlTransactionCount == 0)
					PDisconnect(sessionid);
			}
		}

		#endregion

		/// <summary>
		/// Zjisti pocet radku v dane tabulce/SP v DB
		/// </summary>
		/// <param name="sessionid">ID prihlaseni do databaze</param>
		/// <param name="dataSetName">Vrati jmeno datasetu</param>
		/// <param name="id">SELECT data WHERE ID = 'id'</param>
		/// <param name="where">ZANECHAT NULL! SELECT data WHERE 'where'</param>
		/// <param name="additionalParms">ZANECHAT NULL! Dalsi kontext parametry</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <returns>ORDER BY id</returns>
		public int GetTableRowCountFromSrv(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, bool callFromClient)
		{
			// Each data method below resolves its server per call, so on a non-permanent instance
			// every call opens its own DbServer.
			DbServer db = getDbServer(sessionid);
			int pocetRadek = db.GetTableRowCountFromSrv(sessionid, dataSetName, id, where, additionalParms, callFromClient);
			return pocetRadek;
		}

		/// <summary>
		/// Posle z procedury na serveru celou tabulku/sadu tabulek do klienta. Zpristupneno i pro SqlSrv * klienty - nazev metody v sqlsrv klientovi - GetTableFromSrv
		/// </summary>
		/// <param name="sessionid">ID prihlaseni do databaze</param>
		/// <param name="dataSetName">Vrati jmeno datasetu</param>
		/// <param name="id">SELECT data WHERE ID = 'id'</param>
		/// <param name="where">ZANECHAT NULL! SELECT data WHERE 'where'</param>
		/// <param name="additionalParms">ZANECHAT NULL! Dalsi kontext parametry</param>
		/// <param name="komprimovat">Komprimuje vracena data serializace v GzipObject</param>
		/// <param name="odJakeVelikosti">Pokud je zadano Gzip a 0 komprimuje se vzdy. Zadanim odJakeVelikosti se tabulka komprimuje v pripade prekroceni dane velikosti.</param>
		/// <param name="rozdelitNaVelikosti">rozdeli vraceny radek na velikost tady 120000000 znaku</param>
		/// <param name="pocetRadek">pocet radek v datove tabulce</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <returns>Object jako string [] - StringType - Bytearray a nebo string, [1] StringType</returns>
		public object[] GetTableStringFromSrvInArray(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, ref int pocetRadek, bool callFromClient)
		{
			// pocetRadek is filled by DbServer. The compression and splitting options are passed
			// through unchanged.
			DbServer db = getDbServer(sessionid);
			object[] retval = db.GetTableStringFromSrvInArray(sessionid, dataSetName, id, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek, callFromClient);
			return retval;
		}

		/// <summary>
		/// Posle z procedury na serveru celou tabulku/sadu tabulek do klienta. Zpristupneno i pro SqlSrv * klienty - nazev metody v sqlsrv klientovi - GetTableFromSrv
		/// </summary>
		/// <param name="sessionid">ID prihlaseni do databaze</param>
		/// <param name="dataSetName">Vrati jmeno datasetu</param>
		/// <param name="id">SELECT data WHERE ID = 'id'</param>
		/// <param name="where">ZANECHAT NULL! SELECT data WHERE 'where'</param>
		/// <param name="additionalParms">ZANECHAT NULL! Dalsi kontext parametry</param>
		/// <param name="komprimovat">Komprimuje vracena data serializace v GzipObject</param>
		/// <param name="odJakeVelikosti">Pokud je zadano Gzip a 0 komprimuje se vzdy. Zadanim odJakeVelikosti se tabulka komprimuje v pripade prekroceni dane velikosti.</param>
		/// <param name="rozdelitNaVelikosti">rozdeli vraceny radek na velikost tady 120000000 znaku</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <returns>ArrayList v metode GetDataSet ... InArray</returns>
		public System.Collections.ArrayList GetDataSetStringFromSrvInArray(string sessionid, string dataSetName, string id, string where,
            Hashtable additionalParms, bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, ref int pocetRadek, bool callFromClient)
		{
			DbServer db = getDbServer(sessionid);
			var retval = db.GetDataSetStringFromSrvInArray(sessionid, dataSetName, id, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek, callFromClient);
			return retval;
		}

		/// <summary>
		/// Posle z procedury na serveru celou tabulku/sadu tabulek do klienta. Zpristupneno i pro SqlSrv * klienty - nazev metody v sqlsrv klientovi - GetTableFromSrv
		/// </summary>
		/// <param name="sessionid">ID prihlaseni do databaze</param>
		/// <param name="dataSetName">Vrati jmeno datasetu</param>
		/// <param name="id">SELECT data WHERE ID = 'id'</param>
		/// <param name="where">ZANECHAT NULL! SELECT data WHERE 'where'</param>
		/// <param name="additionalParms">ZANECHAT NULL! Dalsi kontext parametry</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <returns>DataTable</returns>
		public DataTable GetTableFromSrv(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, ref int pocetRadek, bool callFromClient)
		{
			DbServer db = getDbServer(sessionid);
			DataTable retval = db.GetTableFromSrv(sessionid, dataSetName, id, where, additionalParms, ref pocetRadek, callFromClient);
			return retval;
		}

		/// <summary>
		/// Posle z procedury na serveru celou tabulku/sadu tabulek do klienta. Zpristupneno i pro SqlSrv * klienty
		/// </summary>
		/// <param name="sessionid">ID prihlaseni do databaze</param>
		/// <param name="dataSetName">Vrati jmeno datasetu</param>
		/// <param name="id">SELECT data WHERE ID = 'id'</param>
		/// <param name="where">ZANECHAT NULL! SELECT data WHERE 'where'</param>
		/// <param name="additionalParms">ZANECHAT NULL! Dalsi kontext parametry</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <returns>DataSetMain</returns>
		public DataSet GetDataSetFromSrv(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, ref int pocetRadek, bool callFromClient)
		{
			DbServer db = getDbServer(sessionid);
			DataSet retval = db.GetDataSetFromSrv(sessionid, dataSetName, id, where, additionalParms, ref pocetRadek, callFromClient);
			return retval;
		}

		/// <summary>
		/// Posle z procedury na serveru celou tabulku/sadu tabulek do klienta. Zpristupneno i pro SqlSrv * klienty
		/// </summary>
		/// <param name="sessionid">ID prihlaseni do databaze</param>
		/// <param name="dataSetName">Vrati jmeno datasetu</param>
		/// <param name="id">SELECT data WHERE ID = 'id'</param>
		/// <param name="where">ZANECHAT NULL! SELECT data WHERE 'where'</param>
		/// <param name="additionalParms">ZANECHAT NULL! Dalsi kontext parametry</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <returns>DataSetMain</returns>
		public DataSet GetExecuteDataSetFromSrv(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, ref int pocetRadek, bool callFromClient)
		{
			DbServer db = getDbServer(sessionid);
			DataSet retval = db.GetExecuteDataSetFromSrv(sessionid, dataSetName, id, where, additionalParms, ref pocetRadek, callFromClient);
			return retval;
		}

		/// <summary>
		/// Posle z procedury na serveru celou tabulku/sadu tabulek do klienta. Zpristupneno i pro SqlSrv * klienty - nazev metody v sqlsrv klientovi - GetTableFromSrv
		/// </summary>
		/// <param name="sessionid">ID prihlaseni do databaze</param>
		/// <param name="dataSetName">Vrati jmeno datasetu</param>
		/// <param name="id">SELECT data WHERE ID = 'id'</param>
		/// <param name="where">ZANECHAT NULL! SELECT data WHERE 'where'</param>
		/// <param name="additionalParms">ZANECHAT NULL! Dalsi kontext parametry</param>
		/// <param name="komprimovat">Komprimuje vracena data serializace v GzipObject</param>
		/// <param name="odJakeVelikosti">Pokud je zadano Gzip a 0 komprimuje se vzdy. Zadanim odJakeVelikosti se tabulka komprimuje v pripade prekroceni dane velikosti.</param>
		/// <param name="rozdelitNaVelikosti">rozdeli vraceny radek na velikost tady 120000000 znaku</param>
		/// <param name="pocetRadek">pocet radek v datove tabulce</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <returns>ArrayList v metode GetDataSet ... InArray</returns>
		public System.Collections.ArrayList GetExecuteDataSetStringFromSrvInArray(string sessionid, string dataSetName, string id, string where,
            Hashtable additionalParms, bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, ref int pocetRadek, bool callFromClient)
		{
			DbServer db = getDbServer(sessionid);
            var retval = db.GetExecuteDataSetStringFromSrvInArray(sessionid, dataSetName, id, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek, callFromClient);
			return retval;
		}

		#region Data Access
		/// <summary>
		/// Vrati data ulozena v DB jako DataSetMain na dane ID
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="what">Tabulka/SP v DB ktera se ma nacist, trida musi dedit od DbObject, jmeno souboru musi odpovidat jmenu tridy</param>
		/// <param name="id">ID záznamu, ktery se ma nacist</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <returns>DataSetMain</returns>
		public DataSetMain Load(string sessionid, string what, string id, bool callFromClient)
		{
			DbServer db = getDbServer(sessionid);
			// Overloads differ only in which of where and additionalParams are passed as null.
			DataSetMain retval = db.Load(sessionid, what, id, null, null, callFromClient);
			return retval;
		}

		/// <summary>
		/// Vrati data ulozena v DB jako DataSetMain na dane ID
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="what">Tabulka/SP v DB ktera se ma nacist, trida musi dedit od DbObject, jmeno souboru musi odpovidat jmenu tridy</param>
		/// <param name="id">ID záznamu, ktery se ma nacist</param>
		/// <param name="where">ZANECHAT NULL! SELECT data WHERE 'where'</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <returns>DataSetMain</returns>
		public DataSetMain Load(string sessionid, string what, string id, string where, bool callFromClient)
		{
			DbServer db = getDbServer(sessionid);
			DataSetMain retval = db.Load(sessionid, what, id, where, null, callFromClient);
			return retval;
		}

		/// <summary>
		/// Vrati data ulozena v DB jako DataSetMain na dane ID
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="what">Tabulka/SP v DB ktera se ma nacist, trida musi dedit od DbObject, jmeno souboru musi odpovidat jmenu tridy</param>
		/// <param name="id">ID záznamu, ktery se ma nacist</param>
		/// <param name="where">ZANECHAT NULL! SELECT data WHERE 'where'</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <param name="additionalParams">ZANECHAT NULL! Dalsi kontext parametry</param>
		/// <returns>DataSetMain</returns>
		public DataSetMain Load(string sessionid, string what, string id, string where, Hashtable additionalParams, bool callFromClient)
		{
			DbServer db = getDbServer(sessionid);
			DataSetMain retval = db.Load(sessionid, what, id, where, additionalParams, callFromClient);
			return retval;
		}

		/// <summary>
		/// Vrati data ulozena v DB jako DataSetMain na dane ID
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="what">Tabulka/SP v DB ktera se ma nacist, trida musi dedit od DbObject, jmeno souboru musi odpovidat jmenu tridy</param>
		/// <param name="id">ID záznamu, ktery se ma nacist</param>
		/// <param name="addParams">ZANECHAT NULL! Dalsi kontext parametry</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <returns>DataSetMain</returns>
		public DataSetMain Load(string sessionid, string what, string id, Hashtable additionalParams, bool callFromClient)
		{
			DbServer db = getDbServer(sessionid);
			DataSetMain retval = db.Load(sessionid, what, id, null, additionalParams, callFromClient);
			return retval;
		}

		/// <summary>
		/// Vrati data ulozena v DB jako DataSetMain na dane ID
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="what">Tabulka/SP v DB ktera se ma nacist, trida musi dedit od DbObject, jmeno souboru musi odpovidat jmenu tridy</param>
		/// <param name="id">ID záznamu, ktery se ma nacist</param>
		/// <returns>DataSetMain</returns>
		public DataSetMain Execute(string sessionid, string what, string id)
		{
			DbServer db = getDbServer(sessionid);
			// Execute forwards to DbServer.Execute; the Load methods forward to DbServer.Load.
			DataSetMain retval = db.Execute(sessionid, what, id, null, null);
			return retval;
		}

		/// <summary>
		/// Vrati data ulozena v DB jako DataSetMain na dane ID
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="what">Tabulka/SP v DB ktera se ma nacist, trida musi dedit od DbObject, jmeno souboru musi odpovidat jmenu tridy</param>
		/// <param name="id">ID záznamu, ktery se ma nacist</param>
		/// <param name="where">ZANECHAT NULL! SELECT data WHERE 'where'</param>
		/// <returns>DataSetMain</returns>
		public DataSetMain Execute(string sessionid, string what, string id, string where)
		{
			DbServer db = getDbServer(sessionid);
			DataSetMain retval = db.Execute(sessionid, what, id, where, null);
			return retval;
		}

		/// <summary>
		/// Vrati data ulozena v DB jako DataSetMain na dane ID
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="what">Tabulka/SP v DB ktera se ma nacist, trida musi dedit od DbObject, jmeno souboru musi odpovidat jmenu tridy</param>
		/// <param name="id">ID záznamu, ktery se ma nacist</param>
		/// <param name="requestType">ZANECHAT NULL! DataAccessRequest ... (CreateFill, JustData, ApplyData, ApplyDataWithLastAndFirst, AddEmptyRowForProcRead ...) vyse v souboru</param>
		/// <param name="additionalParms">ZANECHAT NULL! Dalsi kontext parametry</param>
		/// <returns>DataSetMain</returns>
		public DataSetMain Execute(string sessionid, string what, string id, string where, Hashtable additionalParams)
		{
			DbServer db = getDbServer(sessionid);
			DataSetMain retval = db.Execute(sessionid, what, id, where, additionalParams);
			return retval;
		}

		/// <summary>
		/// Vrati data ulozena v DB jako DataSetMain na dane ID
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="what">Tabulka/SP v DB ktera se ma nacist, trida musi dedit od DbObject, jmeno souboru musi odpovidat jmenu tridy</param>
		/// <param name="id">ID záznamu, ktery se ma nacist</param>
		/// <param name="requestType">ZANECHAT NULL! DataAccessRequest ... (CreateFill, JustData, ApplyData, ApplyDataWithLastAndFirst, AddEmptyRowForProcRead ...) vyse v souboru</param>
		/// <param name="additionalParms">ZANECHAT NULL! Dalsi kontext parametry</param>
		/// <returns>DataSetMain</returns>
		public DataSetMain Execute(string sessionid, string what, string id, Hashtable additionalParams)
		{
			DbServer db = getDbServer(sessionid);
			DataSetMain retval = db.Execute(sessionid, what, id, null, additionalParams);
			return retval;
		}

		/// <summary>
		/// Smaze v DB radky v tabulce/SP s danym klicem specifikovane v DataSetu
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="what">Tabulka/SP v DB ktera se ma smazat, musi existovat tabulka s danym jmenem <nazev tridy>Del, kde se jako v parametrech predava id dane tabulky</param>
		/// <param name="id">ID záznamu, ktery se ma smazat</param>
		/// <returns>zda se zdarem probehlo smazani</returns>
		public bool Delete(string sessionid, string what, string id)
		{
			DbServer db = getDbServer(sessionid);
			// The result comes straight from DbServer.Delete. This class adds no transaction or
			// version handling around it.
			bool retval = db.Delete(sessionid, what, id);
			return retval;
		}

		/// <summary>
		/// Ulozi zmeny v DataSetu do databaze, pouziva se, kdyz je dany dataset naplnen obsahem volanim metody Execute. Obsahuje doplnujici informaci o jmenu tabulky v DataSetu, pokud budu nacitat napr. CbKmenPol a jemu odpovidajici DELETE FROM ... , kde hledam Where KodPolo and Kod2 or KodPol and Kod3 atd ... , a pokud by ulozeni bylo uspesne dostanu o jedno vice radku oproti tem ktere se maji ulozit SELECT rowcount.
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="dataSetName">Jmeno datasetu, muze byt null</param>
		/// <param name="iDataSet">DataSet, ktery je nacten v klientovi</param>
		/// <param name="tableName">Jmeno tabulky v datasetu, ma se ulozit</param>
		/// <returns>zda se zdarem probehlo ulozeni</returns>
		public bool Save(string sessionid, string dataSetName, ref DataSetMain iDataSet, string TableName)
		{
			return internalSave(sessionid, dataSetName, ref iDataSet, TableName, false, null, null);
		}

		/// <summary>
		/// Ulozi zmeny v DataSetu do databaze, je vhodne pouzivat pokud se DataSet naplni neco typu napr. Fill a ulozi se implicitni tabulka s indexem 0. Obsahuje doplnujici informaci o jmenu tabulky v DataSetu, pokud budu nacitat napr. CbKmenPol a jemu odpovidajici DELETE FROM ... , kde hledam Where KodPolo and Kod2 or KodPol and Kod3 atd ... , a pokud by ulozeni bylo uspesne dostanu o jedno vice radku oproti tem ktere se maji ulozit SELECT rowcount.
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="dataSetName">Jmeno datasetu, mela by odpovida nazvu tridy ze ktere se dedi, nepouzitan, muze byt null</param>
		/// <param name="iDataSet">DataSet, ktery je nacten v klientovi</param>
		/// <param name="TableName">Jmeno tabulky v datasetu, ma se ulozit</param>
		/// <returns>zda se zdarem probehlo ulozeni</returns>
		public bool Save(string sessionid, string dataSetName, ref DataSetMain iDataSet)
		{
			// The default overload saves the first table, so the data set must contain at least
			// one table.
			return internalSave(sessionid, dataSetName, ref iDataSet, "", true, null, null);
		}

		/// <summary>
		/// Ulozi zmeny v DataSetu do databaze, je pouze vhodne pro login ok, pouziva se, kdyz je dany dataset naplnen obsahem volanim metody Execute. Obsahuje doplnujici informaci o jmenu tabulky v DataSetu, pokud budu nacitat napr. CbKmenPol a jemu odpovidajici DELETE FROM ... , kde hledam Where KodPolo and Kod2 or KodPol and Kod3 atd ... , a pokud by ulozeni bylo uspesne dostanu o jedno vice radku oproti tem ktere se maji ulozit SELECT rowcount.
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="dataSetName">Jmeno datasetu, muze byt null</param>
		/// <param name="iDataSet">DataSet, ktery je nacten v klientovi</param>
		/// <param name="tableName">Jmeno tabulky v datasetu, ma se ulozit</param>
		/// <returns>zda se zdarem probehlo ulozeni</returns>
		public bool LoginSave(string sessionid, string dataSetName, ref DataSetMain iDataSet, string dbServerName, string dbName)
		{
			// Login saves route to the given server and database only when the session yields no
			// DbServer (see the three-argument getDbServer).
			return internalSave(sessionid, dataSetName, ref iDataSet, "", true, dbServerName, dbName);
		}

		/// <summary>
		/// Vrati data ulozena v DB jako DataSetMain na dane ID
		/// </summary>
		/// <param name="sessionid">Id sessiony</param>
		/// <param name="what">Tabulka/SP v DB ktera se ma nacist, trida musi dedit od DbObject, jmeno souboru musi odpovidat jmenu tridy</param>
		/// <param name="id">ID záznamu, ktery se ma nacist</param>
		/// <param name="callFromClient">ZANECHAT FALSE!</param>
		/// <returns>DataSetMain</returns>
		public DataSetMain LoginLoad(string sessionid, string what, string id, string dbServerName, string dbName, bool callFromClient)
		{
			// Uses the explicit server and database because at login the session may not yet carry
			// connection info.
			DbServer db = getDbServer(sessionid, dbServerName, dbName);
			DataSetMain retval = db.Load(sessionid, what, id, null, null, callFromClient);
			return retval;
		}

		/// <summary>
		/// Stamps changed rows, then sends a copy to the database. The caller's data set ends with
		/// its changes accepted whether or not the save succeeded.
		/// </summary>
		private bool internalSave(string sessionid, string dataSetName, ref DataSetMain iDataSet, string TableName, bool isDefault, string dbServerName, string dbName)
		{
			string tableName = TableName;
			// isDefault ignores TableName and uses the first table's name, so the stamps below go
			// to that table.
			if (isDefault)
			{
				tableName = iDataSet.Tables[0].TableName;
			}
			string strError = "";
			int counted = 0;
			DataSetMain copiedDataSet = new DataSetMain();
			// Only Modified or Added rows trigger a save. A data set whose only changes are
			// deletions returns false here without contacting the database.
			if (iDataSet.HasChanges(DataRowState.Modified) || iDataSet.HasChanges(DataRowState.Added))
			{
				// The version is raised on modified rows before copying, so the saved copy and the
				// caller's data set carry the same version.
				if (iDataSet.HasChanges(DataRowState.Modified))
					iDataSet.IncVersion(tableName);
				// New rows get their identifier before copying, so the caller keeps the same
				// identifiers that are written to the database.
				if (iDataSet.HasChanges(DataRowState.Added))
					iDataSet.SetGuid(tableName);

				// The copy is what is saved, so DbServer never mutates the caller's data set. The
				// stamps above are already on both.
				copiedDataSet = (DataSetMain)iDataSet.Copy();

				try
				{
					DbServer db = null;
					// Both names are needed to force a specific database; if either is null, the
					// session route is used.
					if (dbServerName != null && dbName != null)
						db = getDbServer(sessionid, dbServerName, dbName);
					else
						db = getDbServer(sessionid);
					// counted is the row count reported by DbServer.Save; the caller gets true
					// only if it is positive.
					counted = db.Save(sessionid, dataSetName, copiedDataSet);
				}
				catch (Exception ee)
				{
					// On failure the pending changes, including the version and identifier stamps
					// just applied, are rolled back in the caller's data set before the exception
					// propagates.
					iDataSet.RejectChanges();
					strError = ee.Message;
					strError = strError + " - " + ee.Source;
					throw ee;
				}
				finally
				{
					// Runs on success and on failure alike. After a failure it follows
					// RejectChanges, so the caller is left with the pre-edit values marked
					// unchanged.
					iDataSet.AcceptChanges();
				}
				// A save that ran but affected no rows returns false rather than throwing.
				if (counted > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				// nemuseli ukladat 
				return false;
			}

		}

		#endregion

	}

}
