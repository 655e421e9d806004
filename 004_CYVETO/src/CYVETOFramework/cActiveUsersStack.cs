/*
 * Keeps a table of logged-in sessions on the state server, keyed by session GUID, with login,
 * database server and name, employee, client machine details, lastActivity and an active flag.
 * Initialize sets up the table and the state server object once and starts a timer whose handler
 * runs the inactivity sweep. NewUser adds a row at login and UpdateUser refreshes lastActivity.
 * deleteInactiveUsers marks rows active or inactive by idle time; past a configured limit it runs
 * AkcePriDeleteKillUser, calls a delete stored procedure and removes the row, the connection entry
 * and the server session. NewUser, DeleteUser, UpdateUser and the sweep all lock on the class
 * type, and a logged-in-users performance counter moves with row inserts and removals.
 */
using System;
using System.Collections;
using System.Data;
using CYVETO.LanbeVan;
using System.Threading;
using System.Timers;
using System.Web;
using CYVETO.Sys;
using CYVETO.Sys.Obj;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Exceptions;
using System.Data.SqlClient;
using System.IO;
using System.Web.Services;
using CYVETO.CYVETOFramework.Security;
using System.Xml;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Summary description for ActiveUsersStack.
	/// </summary>
	public sealed class cActiveUsersStack
	{
		/// <summary>
		/// Drives the periodic sweep: Initialize attaches synchronize_timer to it and starts it.
		/// </summary>
		private static System.Timers.Timer syncTimer = new System.Timers.Timer();

		/// <summary>
		/// Name of the state-server table that every lookup, insert, update and delete in this
		/// class uses; its rows are keyed by session GUID.
		/// </summary>
		private static string jmenoStateTabulky = "stsAktivniUzivatel";
		private static string sqlObj = "AktivniUzivatel";
		
		/// <summary>
		/// One-shot flag for initialize: the first NewUser clears it, so the startup step runs only
		/// for the first session.
		/// </summary>
		private static bool init = true;

		/// <summary>
		/// When true, each timer tick runs the inactivity sweep before synchronize.
		/// </summary>
		private static bool kill = true;

        public static DataTable GetActiveUsers()
        {
            // Returns whatever StateServer.GetDataTableCopy gives for the session table, with no
            // filter on the active flag, so idle sessions that have not yet expired are included.
            return StateServer.GetDataTableCopy(jmenoStateTabulky);
        }

        public static DataTable GetActiveUser(string sessionid)
        {
            System.Data.DataRow drUser = null;

            // DataTable.Clone copies only the column schema, so the result has the state table's
            // columns and holds either the one matching row or no rows.
            DataTable dtUserNow = StateServer.GetDataTableCopy(jmenoStateTabulky).Clone();
            // A sessionid that is not a GUID throws FormatException here, and with no catch in
            // this method it reaches the caller.
            Guid g = new Guid(sessionid);
            drUser = StateServer.GetDataRow(jmenoStateTabulky, g);
            if (drUser != null)
            {
                dtUserNow.ImportRow(drUser);
            }

            return dtUserNow;
        }

		/// <summary>
		/// Timer callback, run on a thread-pool thread on each tick. The inner catches turn
		/// ThreadAbortException into ResetAbort and trace any other error. The outer pair covers
		/// failures inside those handlers, such as the trace write itself, so no exception leaves
		/// the callback.
		/// </summary>
		private static void synchronize_timer(object source, ElapsedEventArgs e)
		{
            try
            {
                // begin of error handling
                try
                {
                    // The sweep runs first, so synchronize reads the table after expired sessions
                    // are gone.
                    if (kill)
                    {
                        deleteInactiveUsers();
                    }

                    synchronize();
                }
                catch (ThreadAbortException)
                {
                    SharedFramework.ResetAbort();
                }
                catch (Exception ex)
                {
                    // nekriticka chyba
                    Sys.AvTrace.WriteToTrace("ETACU:" + ex.ToString().Replace(System.Environment.NewLine, "|") + "-" + ex.Message.Replace(System.Environment.NewLine, "|"), "OneObject.cs", Sys.AvTrace.TraceType.WebMethodException, "c0a452b2-e9d7-4efc-9870-dcf11a1749e5");
                }
                // end of error handling
            }
            catch (ThreadAbortException)
            {
                SharedFramework.ResetAbort();
            }
            catch (Exception ex)
            {
                CYVETOError.ZalogujExceptionANikdyNespadni(ex);
            }
		}		

		private static void synchronize()
		{
			ArrayList list = new ArrayList();
			ArrayList listIDs = new ArrayList();
			bool vyrovnano = true;
			int i = 0;

			DataTable dtState = Sys.StateServer.GetDataTableCopy(jmenoStateTabulky);

			i=0;
			while (i < dtState.Rows.Count)
			{
				string sessionid = dtState.Rows[i]["id"].ToString();
				string connectionString = dtState.Rows[i]["dbServerName"].ToString() + dtState.Rows[i]["dbName"].ToString();

				if (!list.Contains(connectionString))
				{
					list.Add(connectionString);
					listIDs.Add(sessionid);
				}
				i++;
			}
		}

        /// <summary>
        /// Builds the performance-counter instance name. Without server.config, or when the
        /// servisConfiguration element has no name attribute, it returns the current short time,
        /// e.g. "14:05" under a 24-hour culture. Otherwise it returns the name attribute of the
        /// first servisConfiguration element.
        /// </summary>
        public static string UdelejNazevProInstanciPerformanceCounteru()
        {
            string vratit = DateTime.Now.ToShortTimeString();
            if (File.Exists(Enviroment.GetAppPath() + "\\server.config"))
            {
                XmlDataDocument xdoc = new XmlDataDocument();
                xdoc.Load(Enviroment.GetAppPath() + "\\server.config");

                if (xdoc.GetElementsByTagName("servisConfiguration").Count > 0)
                {
                    XmlNodeList nodelist;
                    nodelist = xdoc.GetElementsByTagName("servisConfiguration");
                    if (nodelist[0].Attributes["name"] != null)
                        vratit = nodelist[0].Attributes["name"].Value;
                    else
                        return vratit;
                }
            }
            return vratit;
        }

        /// <summary>
        /// Names and creates the server counter category, and only logs a failure. Every Increment
        /// and Decrement in this class first checks Pc_prihlasehiUzivatele for null, so login and
        /// logout handling go on either way.
        /// </summary>
        private static void nahodCitace()
        {
            try
            {
                string name = cActiveUsersStack.UdelejNazevProInstanciPerformanceCounteru();
                AvPerformanceCounterCategory.InicializujKategoriiServerovychCitacu(name);
            }
            catch (Exception exc)
            {
                CYVETOError.ErrorLog(exc, null, DateTime.Now, "OneObject", "", "NewUser",
                    exc.GetType().ToString(), exc.Message, null, "-", "-", "", "-", "-");
            }
        }

        /// <summary>
        /// The two flags give double-checked initialization. _begin is set inside the lock before
        /// any work and stops a thread that waited on the lock from repeating it. _finally is set
        /// in the finally block even when setup throws, and lets later calls skip the lock. Both
        /// stay set after a failure, so a failed Initialize is not retried.
        /// </summary>
        private static bool probehlaInicializaceBezSessionID_begin = false;
        private static bool probehlaInicializaceBezSessionID_finally = false;
        public static void Initialize()
        {
            // Without a database (local mode) there are no sessions to track and no state tables to load.
            if (Enviroment.BezimBezDatabaze) return;
            if (!probehlaInicializaceBezSessionID_finally)
            {
                lock (typeof (cActiveUsersStack))
                {
                    if (!probehlaInicializaceBezSessionID_begin)
                    {
                        probehlaInicializaceBezSessionID_begin = true;
                        try
                        {
                            // The table has to exist before the state server object is installed
                            // and before the timer can tick against it.
                            StateServer.InitializeTable(jmenoStateTabulky);
                            try
                            {
                                // Diagnostic lines go to odhlasovani.txt only when
                                // LogujOdhlasovani is on. Each write has an empty catch, so a
                                // logging problem never stops initialization.
                                if (Enviroment.LogujOdhlasovani)
                                    File.AppendAllText(System.IO.Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                     string.Format("CYVETO.CYVETOFramework.cActiveUsersStack.Initialize now: {0} | UserName: {1}\r\n", DateTime.Now, System.Environment.UserName));
                            }
                            catch
                            {
                            }

                            try
                            {
                                if (Enviroment.LogujOdhlasovani)
                                    File.AppendAllText(System.IO.Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                     string.Format("CYVETO.CYVETOFramework.cActiveUsersStack.Initialize BEGIN: SetStateServerObject now: {0} | CYVETO.Prizpusobeni.CYVETOAplication.Instance == null: {1} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerObjekt == null: {2} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven: {3} | UserName: {4}\r\n", DateTime.Now,
                                                                                                            Prizpusobeni.CYVETOAplication.Instance == null,
                                                                                                            Prizpusobeni.CYVETOAplication.Instance.StateServerObjekt == null,
                                                                                                            Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven,
                                                                                                            System.Environment.UserName));
                            }
                            catch
                            {
                            }

                            try
                            {
                                // Installs a new StateServer on the application object. A failure
                                // here is logged, and initialization still goes on to start the
                                // timer and the counters.
                                Prizpusobeni.CYVETOAplication.Instance.SetStateServerObject(new StateServer());
                                try
                                {
                                    if (Enviroment.LogujOdhlasovani)
                                        File.AppendAllText(System.IO.Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                         string.Format("CYVETO.CYVETOFramework.cActiveUsersStack.Initialize END: SetStateServerObject now: {0} | CYVETO.Prizpusobeni.CYVETOAplication.Instance == null: {1} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerObjekt == null: {2} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven: {3} | UserName: {4}\r\n", DateTime.Now,
                                                                                                            Prizpusobeni.CYVETOAplication.Instance == null,
                                                                                                            Prizpusobeni.CYVETOAplication.Instance.StateServerObjekt == null,
                                                                                                            Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven,
                                                                                                            System.Environment.UserName));
                                }
                                catch
                                {
                                }
                            }
                            catch (Exception exc)
                            {
                                try
                                {
                                    if (Enviroment.LogujOdhlasovani)
                                        File.AppendAllText(System.IO.Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                         string.Format("CYVETO.CYVETOFramework.cActiveUsersStack.Initialize ERROR: SetStateServerObject now: {0} | CYVETO.Prizpusobeni.CYVETOAplication.Instance == null: {1} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerObjekt == null: {2} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven: {3} | UserName: {4} | ex.Message: {5}\r\n", DateTime.Now,
                                                                                                            Prizpusobeni.CYVETOAplication.Instance == null,
                                                                                                            Prizpusobeni.CYVETOAplication.Instance.StateServerObjekt == null,
                                                                                                            Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven,
                                                                                                            System.Environment.UserName,
                                                                                                            exc.Message));
                                }
                                catch
                                {
                                }

                                CYVETOError.ZalogujExceptionANikdyNespadni(exc);
                            }

                            // The handler is attached once, because this block runs only while
                            // _begin was false. At 180000 ms the sweep runs every three minutes.
                            syncTimer.Elapsed +=
                                    new System.Timers.ElapsedEventHandler(synchronize_timer);
                            syncTimer.Interval = 180000;
                            syncTimer.Enabled = true;
                            syncTimer.Start();
                            try
                            {
                                // Counter setup comes after the timer starts, and its failure is
                                // logged without affecting the rest.
                                nahodCitace();
                            }
                            catch (Exception exc)
                            {
                                CYVETOError.ZalogujExceptionANikdyNespadni(exc); 
                            }
                            // CasovanaSablona is started only when AvTrace.CasovaneSablony is set.
                            if (Sys.AvTrace.CasovaneSablony)
                                CasovanaSablona.Inicializuj();
                        }
                        finally
                        {
                            probehlaInicializaceBezSessionID_finally = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only NewUser calls this, and it does so while holding the class lock, so two logins
        /// cannot both pass the test of init.
        /// </summary>
        private static void initialize(string sessionid)
		{
			if (init)
			{
				init = false;

				avStartUp(sessionid);
			}
		}

        private static void avStartUp(DBGuid sessionid)
        {
            try
            {
            }
            catch (Exception exc)
            {
                CYVETOError.ZalogujExceptionANikdyNespadni(exc); 
            }
        }

		//metoda vyvolána při DATABASE LOGINU    
		public static void NewUser(string sessionid, string login, string userid, string zamestnanec, string stredisko, string nazevStrediska, string domain, string computer, string username)
		{
			// The class-type lock serializes logins with logouts, activity updates and the sweep,
			// so a session cannot be inserted while the sweep is walking the table.
			lock (typeof (cActiveUsersStack))
			{
				// Holds the last step reached so the rethrown error can name it. It stays "Nikde"
				// for any failure before the command-info registration.
				string akceString = "Nikde";
				try
				{
					// Returning inside the try still releases the lock, and nothing is registered
					// for a null session.
					if (sessionid == null) return;

					initialize(sessionid);

					// The row returned here is filled and inserted below. If its id is already
					// set, the session is already registered, and returning keeps the user counter
					// from counting it twice.
					DataRow drUser = StateServer.GetDataRow(jmenoStateTabulky, sessionid, true);

					//kolize...
					if (drUser["id"] != DBNull.Value) return;

					// new Guid throws FormatException for a malformed id; the catch logs it and
					// rethrows it as OnlyErrorLogException.
					drUser["id"] = new Guid(sessionid);
					drUser["login"] = login;
					drUser["lastLogin"] = DateTime.Now;
					drUser["lastActivity"] = DateTime.Now;
					// A new session starts active, with lastLogin and lastActivity set to now, so
					// the next sweep treats it as fresh.
					drUser["lastVersion"] = 1;
					drUser["active"] = 1;

					string serverName = "";
					string dbName = "";

					// The server and database names come from ConnectionStack's entry for this
					// session.
					ConnectionStack.GetConnectionInfo(sessionid, ref serverName, ref dbName);

					drUser["dbName"] = dbName;
					drUser["dbServerName"] = serverName;

					drUser["cUzivatel_id"] = userid;
					drUser["zamestnanec"] = zamestnanec;
					drUser["stredisko"] = stredisko;
					drUser["nazevStrediska"] = nazevStrediska;
					drUser["domain"] = domain;
					drUser["computer"] = computer;
					drUser["username"] = username;

					// The insert comes before the counter increment, so a failed insert leaves the
					// counter unchanged.
					StateServer.InsertUpdateDataRow(jmenoStateTabulky, drUser);

					if (AvPerformanceCounterCategory.Pc_prihlasehiUzivatele != null)
						AvPerformanceCounterCategory.Pc_prihlasehiUzivatele.Increment();

					akceString = "ConnectionStack.AddUserCommandMaxInfo(sessionid)";
					ConnectionStack.AddUserCommandMaxInfo(sessionid);

				    cZamestnanecLogSingl.PrihodZamestnanceDoLogu(sessionid, domain, computer);
                    
				}
				catch (Exception exc)
				{
					CYVETOError.ErrorLog(exc, null, DateTime.Now, "OneObject", "", "NewUser",
					exc.GetType().ToString(), exc.Message, null, "-", "-", sessionid, "-", "-");
					// The caller sees the failing step and the original message, e.g.
					// "ConnectionStack.AddUserCommandMaxInfo(sessionid) - " followed by the
					// message.
					throw new OnlyErrorLogException(akceString + " - " + exc.Message);
				}
			}
		}		

		/// <summary>
		/// Returns true when the id parses and the lookup does not throw, even when no row exists.
		/// In that case the ref arguments keep the values they came in with. A malformed id or a
		/// lookup error returns false.
		/// </summary>
		public static bool GetUserInfo(string sessionid, ref string login, ref string username, ref string zamestnanec, ref string computer, ref string domain)
		{
			try
			{
				Guid g = new Guid(sessionid);

				DataRow drUser = StateServer.GetDataRow(jmenoStateTabulky, g);
				if (drUser != null)
				{
					username = drUser["username"].ToString();
					computer = drUser["computer"].ToString();
					zamestnanec = drUser["zamestnanec"].ToString();
					login = drUser["login"].ToString();
					domain = drUser["domain"].ToString();
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Has three outcomes: the stored login, "Nezjištěno" when no row matches, or null when the
		/// id is not a GUID or the lookup throws.
		/// </summary>
		public static string GetLogin(string sessionid)
		{
			string login = "Nezjištěno";
			try
			{
				Guid g = new Guid(sessionid);

				DataRow drUser = StateServer.GetDataRow(jmenoStateTabulky, g);
				if (drUser != null)
					login = drUser["login"].ToString();
				return login;
			}
			catch (Exception)
			{
				return null;
			}
		}

		//Volá se při odhlášení klienta
		public static void DeleteUser(string sessionid)
		{
			// Removes only the state row and the server session, then decrements the counter.
			// AkcePriDeleteKillUser and ConnectionStack.RemoveDbServer are not called here. Errors
			// are logged and swallowed.
			lock (typeof (cActiveUsersStack))
			{
				try
				{
					Guid g = new Guid(sessionid);
					StateServer.DeleteDataRow(jmenoStateTabulky, g);
					ServerSession.Delete(sessionid);
					// The decrement happens only after both deletes succeed; if either throws, the
					// catch skips it.
					if (AvPerformanceCounterCategory.Pc_prihlasehiUzivatele != null)
						AvPerformanceCounterCategory.Pc_prihlasehiUzivatele.Decrement();
				}
				catch (Exception exc)
				{
					CYVETOError.ZalogujExceptionANikdyNespadni(exc);
				}
			}
		}

		public static void UlozSessionInfo(string sessionid)
		{
			// Saves the session's longest-command statistics as a cMaxPrikaz record, then drops
			// them from ConnectionStack. A missing key in the hashtable throws on ToString, which
			// skips both the save and the removal and only prints the exception to the console.
			try
			{
				Hashtable ht = ConnectionStack.GetTransactionInfo(sessionid);

				cMaxPrikaz cMaxInfo = new cMaxPrikaz(sessionid);
				// If GetLogin returns null, the login becomes " - " followed by the id, because
				// null concatenates as an empty string.
				cMaxInfo.Login = GetLogin(sessionid) + " - " + sessionid;
				cMaxInfo.DelkaTransakce = ht["DelkaTransakce"].ToString();
				cMaxInfo.Prikaz = ht["Prikaz"].ToString();
				cMaxInfo.DelkaPrikazu = ht["DelkaPrikazu"].ToString();
				cMaxInfo.CasZapisu = DateTime.Now;
				cMaxInfo.ServerSave();
				ConnectionStack.RemoveUserCommandMaxInfo(sessionid);
			}
			catch (Exception exc)
			{
				System.Console.WriteLine(exc.ToString());
			}
		}

		//Volá se při odhlášení klienta i po timeoutu
		public static void AkcePriDeleteKillUser(string sessionid)
		{
            // Each cleanup step has its own try, so a failure is traced and the next step still
            // runs. In order: the session's SQL processes are ended, its last failed command is
            // cleared, its statistics are saved, its employee log entry is closed and access
            // rights are removed.
            System.Console.WriteLine(Enviroment.ServerInfo.Now.ToLongTimeString() + " - begin ukoncovani uzivatele");

            try
            {
                cBaseDataCommunication.UkonciVsechnySQLProcesyZaSessionID(sessionid, "AkcePriDeleteKillUser");
            }
            catch (Exception exc)
            {
                try
                {
                    CYVETO.Sys.AvTrace.WriteToTrace("AkcePriDeleteKillUser: UkonciVsechnySQLProcesyZaSessionID: ERROR: " + exc.Message, null, sessionid);
                }
                catch { }
            }

            try
            {
                DBOService.VymazLastExecErrorSqlCommand(sessionid);
            }
            catch (Exception exc)
            {
                try
                {
                    CYVETO.Sys.AvTrace.WriteToTrace("AkcePriDeleteKillUser: VymazLastExecErrorSqlCommand: ERROR: " + exc.Message, null, sessionid);
                }
                catch { }
            }

            try
            {
                UlozSessionInfo(sessionid);
            }
            catch (Exception exc)
            {
                try
                {
                    CYVETO.Sys.AvTrace.WriteToTrace("AkcePriDeleteKillUser: UlozSessionInfo: ERROR: " + exc.Message, null, sessionid);
                }
                catch { }
            }

            // This call has no try, so an exception here goes to the caller and RemoveAccessRights
            // below does not run.
            cZamestnanecLogSingl.UkonciZamestnanceVLogu(sessionid);
           
            try
            {
                CYVETO.CYVETOFramework.Security.AccessRightsStack.RemoveAccessRights();
            }
            catch (Exception exc)
            {
                try
                {
                    CYVETO.Sys.AvTrace.WriteToTrace("AkcePriDeleteKillUser: RemoveAccessRights: ERROR: " + exc.Message, null, sessionid);
                }
                catch { }
            }
            System.Console.WriteLine(Enviroment.ServerInfo.Now.ToLongTimeString() + " - end ukoncovani uzivatele");
		}

		//kill user when there is an error
		public static void KillUser(string sessionid)
		{
			try
			{
                // A malformed id throws here and is logged and traced. An unknown session does
                // nothing, and the sweep is not run.
                Guid g = new Guid(sessionid);
                DataRow user = StateServer.GetDataRow(jmenoStateTabulky, g);
                if (user != null)
                {
                    // DateTime.MinValue gives an idle time of roughly two thousand years, larger
                    // than any DeleteUserMinutes limit the following sweep compares against.
                    user["lastActivity"] = DateTime.MinValue;
                    deleteInactiveUsers();
                }
            }
			catch (Exception exc)
			{
				CYVETOError.ZalogujExceptionANikdyNespadni(exc);
                CYVETO.Sys.AvTrace.WriteToTrace("ETACU:" + exc.ToString().Replace(System.Environment.NewLine, "|") + "-" + exc.Message.Replace(System.Environment.NewLine, "|"), "OneObject.cs", Sys.AvTrace.TraceType.WebMethodException, sessionid);
            }
			
		}		

		/// <summary>
		/// Sweep over all tracked sessions, called by the timer and by KillUser. It is skipped when
		/// Session.IsClient is true, so only the server side expires users. Under the class lock it
		/// takes a table copy and walks it from the last row to the first, deciding for each row by
		/// idle time whether to expire the session or only update its active flag.
		/// </summary>
		private static void deleteInactiveUsers()
		{
			if (!Session.IsClient)
			{
				double minuteActiveMax, minutesInactive;
				int i;
				DateTime dLast;
				bool changed=false;
				lock(typeof (cActiveUsersStack))
				{
					// Active limit in minutes: an IntervalProClientRefreshEvent of 60000 gives 3,
					// so a session idle for more than three minutes is marked inactive.
					// minutesInactive is the separate limit after which the session is removed.
					minuteActiveMax = CYVETO.CYVETOFramework.UserFunction.IntervalProClientRefreshEvent/20000;
					
					minutesInactive = CYVETO.Sys.AvTrace.DeleteUserMinutes;
					i=0;

                    dLast = DateTime.Now;
					DataTable dtState = StateServer.GetDataTableCopy(jmenoStateTabulky);
					i=dtState.Rows.Count-1;
					while (i >= 0)
					{
						// lastActivity is read as text and parsed back, so an empty value throws
						// here, leaves the lock and ends this sweep; the timer handler catches and
						// traces it.
						dLast = System.Convert.ToDateTime(dtState.Rows[i]["lastActivity"].ToString());
						TimeSpan inactiveTime = DateTime.Now - dLast;
						string session = dtState.Rows[i]["id"].ToString();
						// Example with DeleteUserMinutes 30 and minuteActiveMax 3: a session idle
						// for 45 minutes is removed, one idle for 10 is marked inactive, and one
						// idle for 1 is marked active.
						if (inactiveTime.TotalMinutes > minutesInactive)
						{
							// Cleanup runs while the session still exists, and the logging below
							// still reads the login and employee id from ServerSession, which is
							// deleted only at the end of this branch.
							AkcePriDeleteKillUser(session);
                            CYVETO.Sys.Obj.DBOService dboObj = new CYVETO.Sys.Obj.DBOService(false);

                            try
                            {
                                try
                                {

                                    string deleteuserlogin = "null";
                                    try
                                    {
                                        // If the lookup throws, its message is logged in place of
                                        // the value. The "null" text is kept when the value itself
                                        // is null.
                                        DBString dbsloginname = ServerSession.GetUserLoginName(session);
                                        if (!dbsloginname.IsNull)
                                            deleteuserlogin = dbsloginname.ToString();
                                    }
                                    catch (Exception exuser)
                                    {
                                        deleteuserlogin = exuser.Message;
                                    }

                                    string deleteusercZamestnanec_id = "null";
                                    try
                                    {
                                        DBGuid dbszamestnanec = ServerSession.GetCZamestnanec_id(session);
                                        if (!dbszamestnanec.IsNull)
                                            deleteusercZamestnanec_id = dbszamestnanec.ToString();
                                    }
                                    catch (Exception exuser)
                                    {
                                        deleteusercZamestnanec_id = exuser.Message;
                                    }

                                    if (Enviroment.LogujOdhlasovani)
                                     File.AppendAllText(System.IO.Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                      string.Format("deleteInactiveUsers sid: {0} | now: {1} | lastActivity: {2} | inactiveTime: {3} | delmin: {4} | inactmin: {5} | i: {6} | loginName: {7} | cZamestnanec_id: {8} | MachineName: {9} | UserName: {10} | GetAppPath: {11} | CurrentDirectory: {12}\r\n",
                                      session, DateTime.Now, dLast, inactiveTime, minutesInactive, minuteActiveMax, i, deleteuserlogin, deleteusercZamestnanec_id,
                                      System.Environment.MachineName, System.Environment.UserName, CYVETO.CYVETOFramework.Enviroment.GetAppPath(), System.Environment.CurrentDirectory));
                                }
                                catch
                                {
                                    // If the detailed line cannot be built or written, a shorter
                                    // line without the login and employee id is tried.
                                    try
                                    {
                                        if (Enviroment.LogujOdhlasovani)
                                            File.AppendAllText(System.IO.Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                             string.Format("deleteInactiveUsers sid: {0} | now: {1} | lastActivity: {2} | inactiveTime: {3} | delmin: {4} | inactmin: {5} | i: {6} | MachineName: {7} | UserName: {8} | GetAppPath: {9} | CurrentDirectory: {10}\r\n",
                                             session, DateTime.Now, dLast, inactiveTime, minutesInactive, minuteActiveMax, i,
                                             System.Environment.MachineName, System.Environment.UserName, CYVETO.CYVETOFramework.Enviroment.GetAppPath(), System.Environment.CurrentDirectory));                                        
                                    }
                                    catch
                                    {
                                    }
                                }

                                // The detail parameter names the process that removed the user:
                                // machine, account and application path, joined by ", ".
                                string deleteUserPrno = System.Environment.MachineName;
                                deleteUserPrno += ", " + System.Environment.UserName; 
                                deleteUserPrno += ", " + CYVETO.CYVETOFramework.Enviroment.GetAppPath();

                                Hashtable htPrAktivniUzivatelDelete = new Hashtable();
                                htPrAktivniUzivatelDelete.Add("id_2", session);
                                htPrAktivniUzivatelDelete.Add("zaplikace", "true");
                                htPrAktivniUzivatelDelete.Add("detail", deleteUserPrno);
                                // Removes the user's database record through the stored procedure.
                                // A failure is logged and traced but does not stop the in-memory
                                // cleanup below.
                                cBaseDataCommunication.SpustSQLProceduru("dsp_AktivniUzivatel_delete", session, null, htPrAktivniUzivatelDelete);
                            }
                            catch (Exception exc)
                            {
                                CYVETOError.ZalogujExceptionANikdyNespadni(exc);
                                CYVETO.Sys.AvTrace.WriteToTrace("ETACU:" + exc.ToString().Replace(System.Environment.NewLine, "|") + "-" + exc.Message.Replace(System.Environment.NewLine, "|"), "OneObject.cs", Sys.AvTrace.TraceType.WebMethodException, session);
                            }

							bool odeslanoHlaseni = false;

							// The state row, the registered connection and the server session are
							// removed in that order, then the user counter is decremented.
							StateServer.DeleteDataRow(jmenoStateTabulky, session);
							changed = true;
							ConnectionStack.RemoveDbServer(session);
							ServerSession.Delete(session);

							if (AvPerformanceCounterCategory.Pc_prihlasehiUzivatele != null)
								AvPerformanceCounterCategory.Pc_prihlasehiUzivatele.Decrement();
						}
						else
						{
							if(inactiveTime.TotalMinutes > minuteActiveMax)
							{
								// The flag is written only when it is null or differs, so
								// unchanged rows cause no state-server write on each tick.
								if (dtState.Rows[i]["active"] == DBNull.Value || ((bool)dtState.Rows[i]["active"]))
									StateServer.SetValue(jmenoStateTabulky, "active", session, 0);
							}
							else
							{
								if (dtState.Rows[i]["active"] == DBNull.Value || (!(bool)dtState.Rows[i]["active"]))
									StateServer.SetValue(jmenoStateTabulky, "active", session, 1);
							}
						}
						i--;
					}
				}
			}
		}

		/// <summary>
		/// Records activity for a session: lastActivity becomes now, and the sweep measures idle
		/// minutes from it. A malformed id or a failed state write is logged and traced. The
		/// transaction check at the end still runs inside the lock, and its exceptions are not
		/// caught here.
		/// </summary>
		public static void UpdateUser(string sessionid)
        {
			lock (typeof(cActiveUsersStack))
            {
				try
                {
                    Guid g = new Guid(sessionid);

                    try
                    {
                        if (Enviroment.LogujOdhlasovani)
                            File.AppendAllText(System.IO.Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                             string.Format("UpdateUser now: {0} | sessionid: {1} | MachineName: {2} | UserName: {3} | GetAppPath: {4} | CurrentDirectory: {5}\r\n",
                              DateTime.Now, sessionid, System.Environment.MachineName, System.Environment.UserName, CYVETO.CYVETOFramework.Enviroment.GetAppPath(), System.Environment.CurrentDirectory));
                    }
                    catch
                    {
                    }

                    StateServer.SetValue(jmenoStateTabulky, "lastActivity", g, DateTime.Now);
                }
                catch (Exception exc)
                {
					CYVETOError.ZalogujExceptionANikdyNespadni(exc);
                    CYVETO.Sys.AvTrace.WriteToTrace("ETACU:" + exc.ToString().Replace(System.Environment.NewLine, "|") + "-" + exc.Message.Replace(System.Environment.NewLine, "|"), "OneObject.cs", Sys.AvTrace.TraceType.WebMethodException, sessionid);
                }

                cBaseDataCommunication.ZjistiJeVTranACasOdPoslAkceAVyvChybu_ServerOnly(sessionid);
            }
		}
	}
}
