/*
 * Runs stored-procedure calls for one session over a single SqlConnection held by each DBServis
 * instance, and returns the results as DataSets, DataTables, row counts or delimited serialized
 * text. Callers set DbServerName or DbName and call init, which builds the connection string and
 * opens the connection; then Load, Execute, Delete, Save or ProvedSQLOperaciSQLReader build a call
 * text, run it through GetSqlCommand, which enlists the current transaction, and time it through
 * the *_with_counters wrappers that update performance counters. BeginTransaction,
 * CommitTransaction and RollbackTransaction nest through a depth counter, so only the outermost
 * commit reaches the server. Static tables keyed by session id keep each session's slowest command
 * and its last failed command text, and a static event lets another thread cancel a running
 * command by procedure or session. Disconnect or the finalizer rolls back an open transaction and
 * closes the connection.
 */
#define useCounters

using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using System.Threading;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.Sys.Data;

namespace CYVETO.DBCore.DbSvr {
    /// <summary>
    /// Provedi operaci nad DB
    /// </summary>
    internal class DBServis {
        private const bool useCounters = true;

        #region findCommandMax

        /// <summary>
        /// Static map from session id to the SqlCommandMax record of the slowest command seen for
        /// that session. AddUserCommandMax creates it on first use, prihodCommand replaces entries
        /// through updateUserCommandMax, and RemoveUserCommandMax drops them. It is shared by every
        /// DBServis instance in the process.
        /// </summary>
        private static Hashtable hashCommandMax = null;

        /// <summary>
        /// Registers an empty SqlCommandMax for a session; this must happen before prihodCommand
        /// can record anything, because updateUserCommandMax only replaces existing keys.
        /// Hashtable.Add throws on a duplicate key, and the empty catch swallows that, so a second
        /// call for the same session keeps the record already stored.
        /// </summary>
        public static void AddUserCommandMax(string sessionid) {
            try {
                #region prvni inicializace pri zapinani DBServer
                if (hashCommandMax == null) hashCommandMax = new Hashtable();
                #endregion
                SqlCommandMax cmdMax = new SqlCommandMax();
                lock (hashCommandMax) {
                    hashCommandMax.Add(sessionid, cmdMax);
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Replaces the stored record only when the session is already a key; for a session that
        /// was never registered the new value is dropped without notice.
        /// </summary>
        private static void updateUserCommandMax(string sessionid, SqlCommandMax newValue) {
            try {
                if ((hashCommandMax != null) && hashCommandMax.Contains(sessionid)) hashCommandMax[sessionid] = newValue;
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Returns null in three cases: the map has not been created yet, the session has no entry,
        /// or the lookup throws.
        /// </summary>
        public static SqlCommandMax GetUserCommandMax(string sessionid) {
            try {
                if ((hashCommandMax != null) && hashCommandMax.Contains(sessionid)) {
                    return (SqlCommandMax)hashCommandMax[sessionid];
                } else {
                    return null;
                }
            } catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Gives 0 when the session has no record. prihodCommand compares a new duration against
        /// this value, so the first timed command of a registered session always becomes its
        /// maximum.
        /// </summary>
        public static double GetUserCommandMaxTime(string sessionid) {
            try {
                SqlCommandMax comm = GetUserCommandMax(sessionid);
                if (comm != null) {
                    return comm.SqlCommandMaxTime;
                } else {
                    return 0;
                }
            } catch (Exception) {
                return 0;
            }
        }

        /// <summary>
        /// Same lookup as GetUserCommandMaxTime, but for the stored full command text; null when
        /// there is no record.
        /// </summary>
        public static string GetUserCommandMaxText(string sessionid) {
            try {
                SqlCommandMax comm = GetUserCommandMax(sessionid);
                if (comm != null) {
                    return comm.SqlCommandMaxText;
                } else {
                    return null;
                }
            } catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Hashtable.Remove does nothing for a key that is not present, so removing an unknown
        /// session has no effect.
        /// </summary>
        public static void RemoveUserCommandMax(string sessionid) {
            try {
                if (hashCommandMax != null) {
                    lock (hashCommandMax) {
                        hashCommandMax.Remove(sessionid);
                    }
                }
            } catch (Exception) {
            }
        }

        #endregion
        #region TransactionInfo

        #region desc
        /// <summary>
        /// Nesting depth of the current transaction: 0 means no transaction is open, and each
        /// BeginTransaction on an open connection adds one.
        /// </summary>
        public int SqlTransactionCount {
            get { return sqlTransactionCount; }
        }
        /// <summary>
        /// Start time of the last outermost non-ReadUncommitted transaction, with milliseconds
        /// added by doplnKDatuMilisec. Before the first such transaction it shows DateTime.MinValue
        /// in that format.
        /// </summary>
        public string SqlTransactionBegin {
            get { return doplnKDatuMilisec(trBeginTime); }
        }
        /// <summary>
        /// End time stays DateTime.MinValue while the transaction is still open. manageTransactions
        /// sets it on the final commit or on a rollback.
        /// </summary>
        public string SqlTransactionEnd {
            get { return doplnKDatuMilisec(trEndTime); }
        }
        /// <summary>
        /// Holds "Commit" or "Rollback" for the last finished transaction. BeginTransaction clears
        /// it to an empty string on every call, nested ones included.
        /// </summary>
        public string SqlTransactionResume {
            get { return trResume; }
        }
        /// <summary>
        /// Gives 0 when no transaction was ever timed, the time up to now when a start time exists
        /// but no end time (a transaction is still running), and otherwise the closed span.
        /// Example: a begin at 10:00:00.000 and an end at 10:00:02.500 give 2.5.
        /// </summary>
        public double SqlTransactionTime {
            get {
                if (trBeginTime == DateTime.MinValue) return 0; else if (trEndTime == DateTime.MinValue) {
                    DateTime dtNow = DateTime.Now;
                    TimeSpan ts = dtNow - trBeginTime;
                    return ts.TotalSeconds;
                } else {
                    TimeSpan ts = trEndTime - trBeginTime;
                    return ts.TotalSeconds;
                }
            }
        }
        /// <summary>
        /// The Max fields hold a copy of the slowest finished transaction, taken by
        /// setMaxTransactionTime.
        /// </summary>
        public string SqlTransactionBeginMax {
            get { return doplnKDatuMilisec(trBeginTimeMax); }
        }
        public string SqlTransactionEndMax {
            get { return doplnKDatuMilisec(trEndTimeMax); }
        }
        public string SqlTransactionResumeMax {
            get { return trResumeMax; }
        }
        /// <summary>
        /// Uses the same three cases as SqlTransactionTime, applied to the stored maximum. Because
        /// setMaxTransactionTime copies a finished transaction, the end time is normally set here.
        /// </summary>
        public double SqlTransactionTimeMax {
            get {
                if (trBeginTimeMax == DateTime.MinValue) return 0; else if (trEndTimeMax == DateTime.MinValue) {
                    DateTime dtNow = DateTime.Now;
                    TimeSpan ts = dtNow - trBeginTimeMax;
                    return ts.TotalSeconds;
                } else {
                    TimeSpan ts = trEndTimeMax - trBeginTimeMax;
                    return ts.TotalSeconds;
                }
            }
        }
        #endregion

        #region Performance counters
        /// <summary>
        /// Reads the clock in ticks, runs the command and passes the elapsed time and the
        /// affected-row count to writeCounters. The trace string records each step that finished.
        /// Only a NullReferenceException is caught: it is rethrown as a new NullReferenceException
        /// whose message holds the command, those steps and at most the first 128 characters of the
        /// command text. Every other exception reaches the caller unchanged.
        /// </summary>
        private int smd_ExecuteNonQuery_with_counters(SqlCommand sqlCommand) {
            int returnInt = 0;
            string trace = "";
            try {
                trace += ", beginTicks";
                long beginTicks = DateTime.Now.Ticks;
                trace += " = " + beginTicks.ToString();
                returnInt = sqlCommand.ExecuteNonQuery();
                trace += ", sqlCommand.ExecuteNonQuery() = " + returnInt.ToString();
                #region Counters of performance
                writeCounters(beginTicks, returnInt);
                #endregion
            } catch (NullReferenceException ex) {
                // The message starts with the method name and the command object, and the steps
                // already logged follow after the closing parenthesis.
                trace = "smd_ExecuteNonQuery_with_counters(sqlCommand = " +
                    ((sqlCommand == null) ? "null" : sqlCommand.ToString()) + ")" + trace;
                if (sqlCommand != null) trace += "sqlCommand: cmdtxt = " +
                    ((sqlCommand.CommandText == null) ? "null" : sqlCommand.CommandText.Substring(0,
                    Math.Min(sqlCommand.CommandText.Length, 128)));
                throw new NullReferenceException(trace + ": " + ex.Message);
            }
            return returnInt;
        }

        /// <summary>
        /// Reader variant. It passes RecordsAffected to the counters right after ExecuteReader,
        /// before any row has been read. Values of zero or less are skipped by
        /// pc_pocetVracenychRadku_Increment; the get* reader methods add their counted rows after
        /// they have read them.
        /// </summary>
        private SqlDataReader smd_ExecuteReader_with_counters(SqlCommand sqlCommand) {
            SqlDataReader returnSet;
            string trace = "";
            try {
                trace += ", beginTicks";
                long beginTicks = DateTime.Now.Ticks;
                trace += " = " + beginTicks.ToString();
                returnSet = sqlCommand.ExecuteReader();
                trace += ", sqlCommand.ExecuteReader() = " + ((returnSet == null) ? "null" : returnSet.ToString());
                #region Counters of performance
                if (returnSet != null) writeCounters(beginTicks, returnSet.RecordsAffected);
                #endregion
            } catch (NullReferenceException ex) {
                trace = "smd_ExecuteReader_with_counters(sqlCommand = " +
                    ((sqlCommand == null) ? "null" : sqlCommand.ToString()) + ")" + trace;
                if (sqlCommand != null) trace += "sqlCommand: cmdtxt = " +
                    ((sqlCommand.CommandText == null) ? "null" : sqlCommand.CommandText.Substring(0,
                    Math.Min(sqlCommand.CommandText.Length, 128)));
                throw new NullReferenceException(trace + ": " + ex.Message);
            }
            return returnSet;
        }

        /// <summary>
        /// DataAdapter variant. Fill returns the number of rows it added to the DataSet, and that
        /// number is passed to the row counter. On a NullReferenceException the trace also shows
        /// whether the adapter has a SelectCommand and up to 128 characters of its text.
        /// </summary>
        private int smd_Fill_with_counters(SqlDataAdapter sda, DataSet retDataSet) {
            int returnInt = 0;
            string trace = "";
            try {
                trace += ", beginTicks";
                long beginTicks = DateTime.Now.Ticks;
                trace += " = " + beginTicks.ToString();
                returnInt = sda.Fill(retDataSet);
                trace += ", sda.Fill(retDataSet) = " + returnInt.ToString();
                #region Counters of performance
                writeCounters(beginTicks, returnInt);
                #endregion
            } catch (NullReferenceException ex) {
                trace = "begin smd_Fill_with_counters(sda = " + ((sda == null) ? "null" : sda.ToString()) +
                    ", " + ((retDataSet == null) ? "null" : retDataSet.ToString()) + ")" + trace;
                if (sda != null) {
                    trace += ", sda: ";
                    if (sda.SelectCommand == null) trace += "scmd = null"; else trace += "scmd: cmdtxt = " +
                        ((sda.SelectCommand.CommandText == null) ? "null" : sda.SelectCommand.CommandText.Substring(0,
                            Math.Min(sda.SelectCommand.CommandText.Length, 128)));
                }
                throw new NullReferenceException(trace + ": " + ex.Message);
            }
            return returnInt;
        }

        /// <summary>
        /// Updates three counters for one finished statement: Pc_pocetDotazu goes up by one,
        /// Pc_casDotazu is set (not added) to the elapsed milliseconds, and Pc_pocetVracenychRadku
        /// is raised by the row count. Ticks are 100 ns units, so a difference of 25,000,000 ticks
        /// gives 2500 ms.
        /// </summary>
        private void writeCounters(long beginTicks, int rowsAffected) {
            string trace = "";
            trace = "";
            try {
                trace += ", endTicks";
                long endTicks = DateTime.Now.Ticks;
                long diffTicks = 0;
                trace += " = " + endTicks.ToString();
                pc_pocetDotazu_Increment();
                trace += ", pc_pocetDotazu_Increment OK";
                // Convert.ToInt64 rounds the double millisecond value to the nearest whole number,
                // for example 12.6 ms becomes 13.
                diffTicks = Convert.ToInt64(TimeSpan.FromTicks(endTicks - beginTicks).TotalMilliseconds);
                trace += ", Convert.ToInt64(...) = " + diffTicks.ToString();
                pc_casDotazu_RawValue(diffTicks);
                trace += ", pc_casDotazu_RawValue OK";
                pc_pocetVracenychRadku_Increment(rowsAffected);
            } catch (NullReferenceException ex) {
                trace = "begin writeCounters(beginTicks = " + beginTicks.ToString() + ", " + rowsAffected.ToString() +
                    ")" + trace;
                throw new NullReferenceException(trace + ": " + ex.Message);
            }
        }
        
        /// <summary>
        /// Each counter helper checks its counter object for null, so when the category object
        /// holds no counter the update is skipped without an error.
        /// </summary>
        private void pc_pocetDotazu_Increment() {
            if (AvPerformanceCounterCategory.Pc_pocetDotazu != null) AvPerformanceCounterCategory.Pc_pocetDotazu.Increment();
        }

        private void pc_casDotazu_RawValue(long val) {
            if (AvPerformanceCounterCategory.Pc_casDotazu != null) AvPerformanceCounterCategory.Pc_casDotazu.RawValue = val;
        }

        /// <summary>
        /// Only positive counts are added, so -1, which readers report for plain SELECT statements,
        /// and 0 change nothing.
        /// </summary>
        private void pc_pocetVracenychRadku_Increment(long val) {
            if (val > 0) {
                if (AvPerformanceCounterCategory.Pc_pocetVracenychRadku != null)
                    AvPerformanceCounterCategory.Pc_pocetVracenychRadku.IncrementBy(val);
            }
        }

        /// <summary>
        /// Measures from beginTicksTransaction, which BeginTransaction sets only for an outermost
        /// transaction that is not ReadUncommitted. manageTransactions calls this only under the
        /// same isolation check, so the start and end come from the same transaction. The duration
        /// overwrites Pc_casTransakci and Pc_pocetTransakci goes up by one.
        /// </summary>
        private void writeTransactionCounters() {
            long endTicks = DateTime.Now.Ticks;
            long diffTicks = 0;
            pc_pocetTransakci_Increment();
            diffTicks = Convert.ToInt64(TimeSpan.FromTicks(endTicks - beginTicksTransaction).TotalMilliseconds);
            pc_casTransakci_RawValue(diffTicks);
        }

        /// <summary>
        /// Called once for each outermost transaction that is not ReadUncommitted, at its start.
        /// Pc_pocetCommit and Pc_pocetRollback count how those transactions end.
        /// </summary>
        private void pc_pocetZahajenychTransakci_Increment() {
            if (AvPerformanceCounterCategory.Pc_pocetZahajenychTransakci != null)
                AvPerformanceCounterCategory.Pc_pocetZahajenychTransakci.Increment();
        }

        private void pc_pocetCommit_Increment() {
            if (AvPerformanceCounterCategory.Pc_pocetCommit != null) AvPerformanceCounterCategory.Pc_pocetCommit.Increment();
        }

        private void pc_pocetRollback_Increment() {
            if (AvPerformanceCounterCategory.Pc_pocetRollback != null)
                AvPerformanceCounterCategory.Pc_pocetRollback.Increment();
        }

        private void pc_pocetTransakci_Increment() {
            if (AvPerformanceCounterCategory.Pc_pocetTransakci != null) AvPerformanceCounterCategory.Pc_pocetTransakci.Increment();
        }

        private void pc_casTransakci_RawValue(long val) {
            if (AvPerformanceCounterCategory.Pc_casTransakci != null) AvPerformanceCounterCategory.Pc_casTransakci.RawValue = val;
        }
        #endregion

        #endregion

        /// <summary>
        /// Returns 0 until init has built the connection string. After that it returns the value
        /// ConfigOne.GetConnectionString wrote through its ref parameter.
        /// </summary>
        public int MaxPoolCount {
            get {
                if (connectionString != null) return maxPoolCount; else return 0;
            }
        }

        /// <summary>
        /// init needs at least one of DbServerName and DbName to be non-empty before it first
        /// builds the connection string. Changing either later has no effect on an instance whose
        /// connection string is already set.
        /// </summary>
        public string DbServerName {
            get { return dbServerName; }
            set { dbServerName = value; }
        }

        public string DbName {
            get { return dbName; }
            set { dbName = value; }
        }

        #region PolaTridy
        /// <summary>
        /// The single connection of this instance. init opens it, and Disconnect closes it and
        /// clears the reference. Every command of the instance runs on it.
        /// </summary>
        private SqlConnection sqlConn = null;
        private string sessionId = null;
        private int maxPoolCount = 0;
        private string connectionString = null;
        /// <summary>
        /// Exists only while sqlTransactionCount is above 0. disposePripadneTransakce releases it
        /// and sets it to null once the depth drops back to 0, which is also how Load and the
        /// reader method tell that no transaction is open.
        /// </summary>
        private SqlTransaction sqlTransaction = null;
        /// <summary>
        /// CommandTimeout value in seconds for every command, 300 until GetConnectionString
        /// overwrites it through its ref parameter.
        /// </summary>
        private int sqlCommandTimeOut = 300;
        private int sqlTransactionCount = 0;
        /// <summary>
        /// DateTime.MinValue in these time fields means the value has not been set.
        /// SqlTransactionTime and SqlTransactionTimeMax test for it.
        /// </summary>
        private System.DateTime trBeginTime = DateTime.MinValue;
        private System.DateTime trEndTime = DateTime.MinValue;
        private string trResume = "";
        private System.DateTime trBeginTimeMax = DateTime.MinValue;
        private System.DateTime trEndTimeMax = DateTime.MinValue;
        private string trResumeMax = "";
        /// <summary>
        /// Tick count at the start of the outermost timed transaction, read by
        /// writeTransactionCounters.
        /// </summary>
        private long beginTicksTransaction = 0;
        private string dbServerName = null;
        private string dbName = null;
        /// <summary>
        /// History of the current outermost transaction as "label|timestamp" entries separated by
        /// ";". prihodTridu appends to it and vynulujZaznamyOTran resets it when a new outermost
        /// transaction starts.
        /// </summary>
        private StringBuilder tridyKdeVolanoBeginTran = null;
        private string tridyKdeVolanoBeginTranMax = null;
        /// <summary>
        /// prihodCommand appends each command's history entry here, but only while a transaction is
        /// open. It is reset together with tridyKdeVolanoBeginTran.
        /// </summary>
        private StringBuilder executedCommands = null;
        private string executedCommandsMax = null;
        /// <summary>
        /// Procedure name of the command that is running now, or null when none is. The cancel
        /// handler compares it with the requested procName, and trace and error messages include
        /// it.
        /// </summary>
        private string datasetName = null;
        /// <summary>
        /// Command that is running now. cancelCommand cancels whatever this holds, so it is set
        /// just before execution and cleared in finally blocks so that a late cancel request finds
        /// nothing.
        /// </summary>
        private SqlCommand sqlCommand = null;

        /// <summary>
        /// Quote characters placed around string, DateTime and Guid literals in generated call
        /// texts.
        /// </summary>
        private static string strIdentBegin = "'";
        private static string strIdentEnd = "'";
        #endregion

        /// <summary>
        /// Static map from lower-cased session id (or "neprihlasen") to object[]{command text,
        /// time} for that session's last failed command. zkontrolujHTLESC purges entries older than
        /// 19 minutes.
        /// </summary>
        internal static Hashtable lastExecErrorSqlCommand = new Hashtable();
        /// <summary>
        /// Time of the last purge of lastExecErrorSqlCommand. A new purge happens only when more
        /// than 9 minutes have passed since this time.
        /// </summary>
        private static DateTime posledniKontrolaHTLESC = DateTime.Now;

        public DBServis() {
        }

        /// <summary>
        /// Shortcut for the normal, non-state-server connection string.
        /// </summary>
        public void init(string sessionid) {
            init(sessionid, false);
        }

        /// <summary>
        /// Builds the connection string only once per instance. The first time, it throws
        /// ArgumentException when both server name and database name are empty, which its message
        /// reports as an ended session. GetConnectionString also fills maxPoolCount and
        /// sqlCommandTimeOut through ref parameters.
        /// </summary>
        public void init(string sessionid, bool stateServer) {
            if (connectionString == null) {
                if (((dbServerName == null) || (dbServerName == "")) && ((dbName == null) || (dbName == ""))) {
                    throw new ArgumentException("Sezení " + sessionid +
                        " již bylo ukončeno. Uživatel není přihlášen. K ukončení mohlo dojít dlouhou neaktivitou uživatele, nebo zásahem administrátora.");
                }
                connectionString = ConfigOne.GetConnectionString(
                        dbServerName, dbName, ref maxPoolCount, ref sqlCommandTimeOut, stateServer);
            }
            if (sqlConn == null) {
                sqlConn = new SqlConnection(connectionString);
                // A newly created SqlConnection starts Closed, so this branch always opens it.
                if (!(sqlConn.State == System.Data.ConnectionState.Open)) {
                    sqlConn.Open();
                }
            } else {
                // A connection that has been closed is reopened. Any transaction object left from
                // before belongs to the closed session, so it is dropped and the depth reset to 0
                // so the next BeginTransaction starts a new one. updateActiveUser then runs with
                // the sessionId stored before this call, because the assignment below comes after
                // it.
                if (sqlConn.State == System.Data.ConnectionState.Closed) {
                    sqlConn.Open();
                    if (sqlTransaction != null) {
                        sqlTransaction = null;
                        sqlTransactionCount = 0;
                    }
                    updateActiveUser();
                }
            }
            // The "NonSessionInit" marker opens the connection without replacing the stored
            // session id.
            if (sessionid != "NonSessionInit") sessionId = sessionid;
        }

        /// <summary>
        /// Finalizer: if the connection is still open, it rolls back an open transaction of any
        /// depth and closes the connection. Exceptions are caught, and the message is read into a
        /// local and discarded.
        /// </summary>
        ~DBServis() {
            try {
                if (sqlConn != null) {
                    if (sqlConn.State == System.Data.ConnectionState.Open) {
                        if (sqlTransactionCount > 0) RollbackTransaction("DbSvr - Destructor", "NoName");
                        sqlConn.Close();
                    }
                }
            } catch (System.Exception x) {
                string xMes = x.Message;
            }
        }

        /// <summary>
        /// Closes an open connection after rolling back any open transaction, then clears the
        /// reference so the next init creates a new SqlConnection. A connection that is not open
        /// keeps its reference. disposePripadneTransakce then releases the transaction object,
        /// because the rollback has set the depth to 0. Errors are swallowed.
        /// </summary>
        public void Disconnect() {
            try {
                if (sqlConn != null) {
                    if (sqlConn.State == System.Data.ConnectionState.Open) {
                        if (sqlTransactionCount > 0) RollbackTransaction("DbSvr - Disconnect", "NoName");
                        sqlConn.Close();
                        sqlConn = null;
                    }
                }
                disposePripadneTransakce();
            } catch (System.Exception x) {
                string xMes = x.Message;
            }
        }

        #region Transakce
        #region Transaction
        /// <summary>
        /// Nothing happens when the connection is not open; no exception is thrown and the depth
        /// does not change. At depth 0 a real SqlTransaction is started; deeper calls only raise
        /// the depth. The history label is "caller [object]", or the object name alone when the
        /// caller is empty. ReadUncommitted transactions, which Load and ProvedSQLOperaciSQLReader
        /// open for themselves, are left out of the transaction counters and start times.
        /// </summary>
        public void BeginTransaction(IsolationLevel iso, string jmenoTridyZeKtereVolano, string sqlObjectName) {
            if (sqlConn.State == System.Data.ConnectionState.Open) {
                #region useHistorieTransakci
                #region setTransactionHistory
                try {
                    // History of called classes and commands is cleared only when an outermost
                    // transaction starts, so nested begins add to the same list.
                    if (sqlTransactionCount == 0) vynulujZaznamyOTran();
                    if ((jmenoTridyZeKtereVolano == null) || (jmenoTridyZeKtereVolano == "")) jmenoTridyZeKtereVolano = sqlObjectName; else {
                        if (((sqlObjectName != null) && (sqlObjectName != ""))) jmenoTridyZeKtereVolano = jmenoTridyZeKtereVolano + " [" + sqlObjectName + "]";
                    }
                    prihodTridu("BeginTransaction: " + jmenoTridyZeKtereVolano);
                } catch { }
                #endregion
                #endregion
                trResume = "";
                if (sqlTransactionCount == 0) {
                    sqlTransaction = sqlConn.BeginTransaction(iso);
                    CYVETO.Sys.AvTrace.WriteToTrace("Begin trans, iso=" + iso.ToString(), this, AvTrace.TraceType.databaseOperation, sessionId, AvTrace.TraceSubType.Begin);
                    // The depth becomes 1 only after BeginTransaction has succeeded, so if the
                    // server refuses, the depth stays 0.
                    sqlTransactionCount++;
                    if (iso != IsolationLevel.ReadUncommitted) {
                        #region Counters of performance
                        #region Scalar variables (DWORD 32bit, LONG LONG 64 bit)
                        pc_pocetZahajenychTransakci_Increment();
                        #endregion
                        beginTicksTransaction = DateTime.Now.Ticks;
                        #region timeTrace
                        #region beginTranTrace
                        trBeginTime = DateTime.Now;
                        trEndTime = System.DateTime.MinValue;
                        #endregion
                        #endregion
                        #endregion
                    }
                } else sqlTransactionCount++;
            }
        }

        /// <summary>
        /// Goes through manageTransactions. An inner commit only lowers the depth; the server
        /// commit happens when the depth reaches 0.
        /// </summary>
        public void CommitTransaction(string jmenoTridyZeKtereVolano, string sqlObjectName) {
            manageTransactions("commit", "noname", jmenoTridyZeKtereVolano, sqlObjectName);
        }

        /// <summary>
        /// Goes through manageTransactions. A rollback undoes the whole server transaction and sets
        /// the depth to 0, whatever the depth was.
        /// </summary>
        public void RollbackTransaction(string jmenoTridyZeKtereVolano, string sqlObjectName) {
            manageTransactions("rollback", "noname", jmenoTridyZeKtereVolano, sqlObjectName);
        }

        /// <summary>
        /// Must be called after trEndTime is set, so SqlTransactionTime measures the closed span.
        /// If no maximum is stored yet, SqlTransactionTimeMax is 0 and the first finished
        /// transaction takes its place. A new maximum copies times, result, executed commands and
        /// caller history together.
        /// </summary>
        private void setMaxTransactionTime() {
            if (SqlTransactionTime > SqlTransactionTimeMax) {
                trBeginTimeMax = trBeginTime;
                trEndTimeMax = trEndTime;
                trResumeMax = trResume;
                nastavCommAClassMax();
            }
        }

        /// <summary>
        /// Does nothing when no transaction is open. The depth is lowered first. Example: Begin,
        /// Begin (depth 2), Commit leaves depth 1 and sends nothing to the server; the next Commit
        /// brings it to 0 and sends Commit. When anything fails, the depth is forced to 0; a failed
        /// commit is rethrown, a failed rollback is swallowed. The finally block releases the
        /// transaction object once the depth is 0.
        /// </summary>
        private void manageTransactions(string command, string trname, string jmenoTridyZeKtereVolano, string sqlObjectName) {
            if (sqlTransactionCount > 0) { //pokud je započatá nějaká transakce
                try {
                    IsolationLevel iso;
                    string jmenoTridyZeKtereVolanoStrBuilder;
                    #region manageTransactions
                    try {
                        // Lowering the depth before the switch lets the commit branch test whether
                        // this was the outermost commit.
                        removeLatestTransaction(trname);
                        // When the transaction object is already gone, only the decrement takes
                        // effect and nothing is sent to the server.
                        if (sqlTransaction != null) {
                            iso = sqlTransaction.IsolationLevel;
                            switch (command) {
                                case "commit":
                                    #region useHistorieTransakci
                                    #region setTransactionHistory
                                    try {
                                        if (((sqlObjectName != null) && (sqlObjectName != ""))) jmenoTridyZeKtereVolano = jmenoTridyZeKtereVolano + " [" + sqlObjectName + "]";
                                        prihodTridu("CommitTransaction: " + jmenoTridyZeKtereVolano);
                                    } catch { }
                                    #endregion
                                    #endregion
                                    // Only the commit that brings the depth to 0 commits on the
                                    // server. Timing and counters are updated only for
                                    // transactions that are not ReadUncommitted.
                                    if (sqlTransactionCount == 0) {
                                        sqlTransaction.Commit();
                                        CYVETO.Sys.AvTrace.WriteToTrace("Commit",
                                            this, AvTrace.TraceType.databaseOperation, sessionId,
                                            AvTrace.TraceSubType.Begin);
                                        if (iso != IsolationLevel.ReadUncommitted) {
                                            trEndTime = System.DateTime.Now;
                                            trResume = "Commit";
                                            setMaxTransactionTime();
                                            #region Counters of performance
                                            writeTransactionCounters();
                                            pc_pocetCommit_Increment();
                                            #endregion
                                        }
                                    }
                                    break;
                                case "rollback":
                                    #region useHistorieTransakci
                                    #region setTransactionHistory
                                    try {
                                        if (((sqlObjectName != null) && (sqlObjectName != ""))) jmenoTridyZeKtereVolano = jmenoTridyZeKtereVolano + " [" + sqlObjectName + "]";
                                        prihodTridu("RollbackTransaction: " + jmenoTridyZeKtereVolano);
                                    } catch { }
                                    #endregion
                                    #endregion
                                    // Runs even for an inner rollback. Because the depth is then
                                    // set to 0, the outer caller's later Commit finds no open
                                    // transaction and does nothing.
                                    sqlTransaction.Rollback();
                                    CYVETO.Sys.AvTrace.WriteToTrace("Rollback",
                                        this, AvTrace.TraceType.databaseOperation, sessionId,
                                        AvTrace.TraceSubType.Begin);
                                    sqlTransactionCount = 0;
                                    if (iso != IsolationLevel.ReadUncommitted) {
                                        #region Counters of performance
                                        writeTransactionCounters();
                                        #endregion
                                        trEndTime = System.DateTime.Now;
                                        trResume = "Rollback";
                                        setMaxTransactionTime();
                                        #region Counters of performance
                                        pc_pocetRollback_Increment();
                                        #endregion
                                    }
                                    break;
                            }
                        }
                    } catch (Exception err) {
                        // After any failure the depth is forced to 0, so the finally block below
                        // releases the SqlTransaction and the next BeginTransaction starts clean.
                        sqlTransactionCount = 0;
                        jmenoTridyZeKtereVolanoStrBuilder = err.Message;
                        if (command == "commit") throw;
                    }
                    #endregion
                } finally {
                    disposePripadneTransakce();
                }
            }
        }
        #endregion
        /// <summary>
        /// Nulling the object is what makes GetSqlCommand stop enlisting commands. It is also what
        /// lets Load and ProvedSQLOperaciSQLReader open their own ReadUncommitted transaction,
        /// because both test sqlTransaction for null.
        /// </summary>
        private void disposePripadneTransakce() {
            // Pokud je založeno objektem (nectí SQL Server SQL kod), dojde k uvolnění
            // i kdyz neni transakcni obdobi ukonceno !!!!!!!!!
            // Musi se tedy uvolnit vytvorena SqlTransaction/SqlConnection, nebo
            // se zrusi approach:
            // 1. kazde transakcni obdobi je samostatne ukoceno
            // 2. pouzije se jeden objekt pro SqlCommand + jeden pro SqlConnection
            if (sqlTransaction != null) {
                if (sqlTransactionCount == 0) {
                    sqlTransaction.Dispose();
                    sqlTransaction = null;
                }
            }
        }

        /// <summary>
        /// The depth never goes below 0. The transaction name argument is not used.
        /// </summary>
        private void removeLatestTransaction(string trname) {
            if (sqlTransactionCount > 0) sqlTransactionCount--;
        }
        #endregion
        /// <summary>
        /// Default form: apostrophes in strings are always doubled.
        /// </summary>
        private void objDataTypeConvertToString(StringBuilder sbCurrValAddPar, StringBuilder sbTmp, object obj) {
            objDataTypeConvertToString(sbCurrValAddPar, sbTmp, obj, true);
        }

        /// <summary>
        /// Writes the SQL literal for obj into sbCurrValAddPar, which is cleared first and filled
        /// in place so the caller sees the result, and uses sbTmp as scratch, cleared again at the
        /// end. null becomes the keyword null. With doubleApostrof false a string is first
        /// collapsed from '' to ' and then doubled, so text that was already escaped is not escaped
        /// twice: "O''Neil" becomes 'O''Neil', while the default form gives 'O''''Neil'.
        /// </summary>
        private void objDataTypeConvertToString(StringBuilder sbCurrValAddPar, StringBuilder sbTmp, object obj, bool doubleApostrof) {
            sbCurrValAddPar = sbCurrValAddPar.Remove(0, sbCurrValAddPar.Length);
            string sType = null;
            if (obj == null) sbCurrValAddPar.Append("null"); else {
                sType = obj.GetType().ToString();
                switch (sType) {
                    case "System.String":
                        if (doubleApostrof) {
                            sbTmp.Remove(0, sbTmp.Length);
                            sbTmp.Append(obj);
                            sbTmp.Replace("'", "''");
                        } else {
                            sbTmp.Remove(0, sbTmp.Length);
                            sbTmp.Append(obj);
                            sbTmp.Replace("''", "'");
                            sbTmp.Replace("'", "''");
                        }
                        sbCurrValAddPar.Append(strIdentBegin);
                        sbCurrValAddPar.Append(sbTmp);
                        sbCurrValAddPar.Append(strIdentEnd);
                        break;
                    case "System.Int32":
                        sbCurrValAddPar.Append(obj);
                        break;
                    // Booleans become 1 or 0 because they are written as numeric literals.
                    case "System.Boolean":
                        if (obj.ToString() == "True") sbCurrValAddPar.Append("1");
                        else sbCurrValAddPar.Append("0");
                        break;
                    case "System.TimeSpan":
                        sbCurrValAddPar.Append(obj);
                        break;
                    // Dates are quoted in the form "MM.dd.yyy HH:mm:ss", with month first.
                    case "System.DateTime":
                        DateTime dt = System.Convert.ToDateTime(obj);
                        sbCurrValAddPar.Append(strIdentBegin);
                        sbCurrValAddPar.Append(dt.ToString("MM.dd.yyy HH:mm:ss"));
                        sbCurrValAddPar.Append(strIdentEnd);
                        break;
                    // Decimal.ToString follows the current culture, so a comma separator is turned
                    // into a point, for example "12,5" into 12.5.
                    case "System.Decimal":
                        sbCurrValAddPar.Append(obj.ToString().Replace(",", "."));
                        break;
                    case "System.Guid":
                        sbCurrValAddPar.Append(strIdentBegin);
                        sbCurrValAddPar.Append(obj);
                        sbCurrValAddPar.Append(strIdentEnd);
                        break;
                    // Byte arrays, bytes, TimeSpan, Int32 and types not listed are appended
                    // unquoted as their ToString text.
                    case "System.Byte[]":
                        sbCurrValAddPar.Append(obj);
                        break;
                    case "System.Byte":
                        sbCurrValAddPar.Append(obj);
                        break;
                    default:
                        sbCurrValAddPar.Append(obj);
                        break;
                }
            }
            sbTmp.Remove(0, sbTmp.Length);
        }

        private StringBuilder parseAdditionalParms(Hashtable additionalParms, StringBuilder sbTmp) {
            StringBuilder sb = new StringBuilder();
            string key = "";
            int i = 0;
            int total = additionalParms.Count;
            IDictionaryEnumerator en = additionalParms.GetEnumerator();
            StringBuilder sbCurrValAddPar = new StringBuilder();
            if (sbTmp == null) sbTmp = new StringBuilder();
            while (en.MoveNext()) {
                key = en.Key.ToString();
                sbCurrValAddPar = sbCurrValAddPar.Remove(0, sbCurrValAddPar.Length);
                if (key.ToLower() == "select" || key.ToLower() == "where" || key.ToLower() == "join") objDataTypeConvertToString(sbCurrValAddPar, sbTmp, en.Value, false); else objDataTypeConvertToString(sbCurrValAddPar, sbTmp, en.Value);
                sb.Append("@");
                sb.Append(key);
                sb.Append("=");
                sb.Append(sbCurrValAddPar);
                i++;
                // The comma goes between entries only, so the last pair has no trailing comma.
                if (i < total) sb.Append(",");
            }
            sbCurrValAddPar = sbCurrValAddPar.Remove(0, sbCurrValAddPar.Length);
            sbCurrValAddPar = null;
            sbTmp.Remove(0, sbTmp.Length);
            sbTmp = null;
            return sb;
        }

        #region Max time
        /// <summary>
        /// Appends "label|timestamp" to the history of the current transaction, putting ";" before
        /// every entry but the first, for example "BeginTransaction: X [Y]|...;CommitTransaction: X
        /// [Y]|...". Errors are swallowed so history never stops a transaction operation.
        /// </summary>
        private void prihodTridu(string trida) {
            try {
                if (trida != null || trida != "") {
                    if (tridyKdeVolanoBeginTran == null) tridyKdeVolanoBeginTran = new StringBuilder(); else tridyKdeVolanoBeginTran.Append(";");
                    tridyKdeVolanoBeginTran.Append(trida);
                    tridyKdeVolanoBeginTran.Append("|");
                    tridyKdeVolanoBeginTran.Append(vratTedString());
                }
            } catch { }
        }

        /// <summary>
        /// null until the first entry after vynulujZaznamyOTran; otherwise the joined history.
        /// </summary>
        public string TridyKdeVolanoBeginTran {
            get {
                if (tridyKdeVolanoBeginTran == null) return null; else return tridyKdeVolanoBeginTran.ToString();
            }
        }

        public string TridyKdeVolanoBeginTranMax {
            get { return tridyKdeVolanoBeginTranMax; }
        }

        /// <summary>
        /// Computes the command's duration in seconds. While a transaction is open it appends the
        /// short history entry cmd to executedCommands. When the duration beats the session's
        /// stored maximum, a new SqlCommandMax with the full command text celyCmd replaces it, but
        /// only for a session registered with AddUserCommandMax. Errors are swallowed.
        /// </summary>
        private void prihodCommand(string cmd, string celyCmd, DateTime cmdBegin, DateTime cmdEnd) {
            try {
                double spotrebovanyCas = (cmdEnd - cmdBegin).TotalSeconds;
                double casNejvSqlDotazu = GetUserCommandMaxTime(sessionId);
                if (sqlTransactionCount > 0) {
                    if (executedCommands == null) executedCommands = new StringBuilder(); else executedCommands.Append(";");
                    executedCommands.Append(cmd);
                }
                if (casNejvSqlDotazu < spotrebovanyCas) {
                    SqlCommandMax sqlCmdMax = new SqlCommandMax();
                    sqlCmdMax.SqlCommandMaxTime = spotrebovanyCas;
                    sqlCmdMax.SqlCommandMaxText = celyCmd;
                    updateUserCommandMax(sessionId, sqlCmdMax);
                }
            } catch { }
        }
        #endregion

        #region ExecutedCommands
        /// <summary>
        /// null until a command runs inside a transaction; otherwise entries joined by ";".
        /// </summary>
        public string ExecutedCommands {
            get {
                if (executedCommands == null) return null; else return executedCommands.ToString();
            }
        }

        public string ExecutedCommandsMax {
            get {
                return executedCommandsMax;
            }
        }
        #endregion

        #region nastav classMax
        /// <summary>
        /// Called when a transaction becomes the slowest. It snapshots the current command and
        /// caller histories as strings so later transactions can keep appending to the live
        /// builders.
        /// </summary>
        private void nastavCommAClassMax() {
            if (executedCommands == null) executedCommandsMax = null; else executedCommandsMax = executedCommands.ToString();
            if (tridyKdeVolanoBeginTran == null) tridyKdeVolanoBeginTranMax = null; else tridyKdeVolanoBeginTranMax = tridyKdeVolanoBeginTran.ToString();
        }
        #endregion

        #region vynuluj max
        /// <summary>
        /// Run when an outermost transaction begins, so each history covers one outermost
        /// transaction only.
        /// </summary>
        private void vynulujZaznamyOTran() {
            executedCommands = null;
            tridyKdeVolanoBeginTran = null;
        }
        public static string OddelovacSloupcuStringDef { //confl
            get { return "~|^"; } //všechny změny zde potřeba implicitně dát i do OddelovacSloupcu!!!
        }
        public static string OddelovacRadkuStringDef { //confl
            get { return "|~^"; } //všechny změny zde potřeba implicitně dát i do OddelovacRadku!!!
        }
        /// <summary>
        /// Single-character column separator, character code 17, used in place of the string form
        /// when AvTrace selects the char setting.
        /// </summary>
        public static char OddelovacSloupcuCharDef {
            get { return (char)17; }
        }
        /// <summary>
        /// Single-character row separator, character code 16, chosen under the same setting.
        /// </summary>
        public static char OddelovacRadkuCharDef {
            get { return (char)16; }
        }
        /// <summary>
        /// Text used in place of a separator in the serialization loops.
        /// </summary>
        private static string oddelovacNahradit {
            get { return "___"; }
        }
        /// <summary>
        /// Column and row separators actually written by the serializers. The AvTrace setting
        /// chooses between the multi-character string form and the one-character form.
        /// </summary>
        public static string OddelovacSloupcu {
            get { return CYVETO.Sys.AvTrace.OddelovacRadkuSloupcuSerializaceServer == AvTrace.OddelovacRadkuSloupcuSerializaceServerEnum.String ? OddelovacSloupcuStringDef : OddelovacSloupcuCharDef.ToString(); }
        }
        public static string OddelovacRadku {
            get { return CYVETO.Sys.AvTrace.OddelovacRadkuSloupcuSerializaceServer == AvTrace.OddelovacRadkuSloupcuSerializaceServerEnum.String ? OddelovacRadkuStringDef : OddelovacRadkuCharDef.ToString(); }
        }
        /// <summary>
        /// Marker that the string serializers return in place of the chunk list when a one-column
        /// result produced rows but no text.
        /// </summary>
        public static string NullSloupecRadek { //confl
            //z důvodu ladění zde nemohou být stringy OddelovacSloupcuStringDef a OddelovacRadkuStringDef
            get { return "~~~~~|||||^^^^^"; }
        }
        /// <summary>
        /// Date mask used by the serializers when AvTrace.PovolitSerializaciDTPodleMasky is on.
        /// </summary>
        public static string MaskaProSerializaciDateTimuDef { //confl
            //musí být hodnota povinně s implicitní hodnotou zároveň i v objektu AvTrace !!!
            get { return "ddMMyyyyHHmms"; }
        }
        #endregion
        /// <summary>
        /// DateTime.ToString() uses the current culture and shows no milliseconds, so "." and the
        /// milliseconds padded to three digits are added: 7 becomes "007", 45 becomes "045", and
        /// 123 stays as it is.
        /// </summary>
        private string doplnKDatuMilisec(System.DateTime dat) {
            string ms = dat.Millisecond.ToString();
            if (ms.Length == 1) ms = "00" + ms; else {
                if (ms.Length == 2) ms = "0" + ms;
            }
            ms = dat.ToString() + "." + ms;
            return ms;
        }

        private string vratTedString() {
            return doplnKDatuMilisec(System.DateTime.Now);
        }

        /// <summary>
        /// Target for the string serializers, so the same loop writes either to text
        /// (SQLStringBuilder) or to bytes (SQLMemoryStream). GetData returns a string or a byte[]
        /// respectively, and that object is what goes into the result chunks.
        /// </summary>
        internal interface IObjektProSerializaciZSQL {
            void Append(string s);
            void Append(Char ch);
            void Clear();
            int Length { get; }
            string ToString();
            object GetData();
        }

        /// <summary>
        /// Text target. The builder is created on the first Append, so Length and ToString give 0
        /// and "" before any write.
        /// </summary>
        internal class SQLStringBuilder : IObjektProSerializaciZSQL {
            private StringBuilder strBuilder = null;
            ~SQLStringBuilder() {
                Clear();
                strBuilder = null;
            }
            public void Append(string s) {
                if (strBuilder == null) strBuilder = new StringBuilder();
                strBuilder.Append(s);
            }
            public void Append(Char ch) {
                if (strBuilder == null) strBuilder = new StringBuilder();
                strBuilder.Append(ch);
            }
            public void Clear() {
                if (strBuilder != null) strBuilder.Remove(0, strBuilder.Length);
            }
            public int Length {
                get {
                    if (strBuilder != null) return strBuilder.Length; else return 0;
                }
            }
            public override string ToString() {
                if (strBuilder != null) return strBuilder.ToString(); else return "";
            }
            public object GetData() {
                return ToString();
            }
        }

        /// <summary>
        /// Byte target. Strings are encoded with code page 1250, while a single char is written as
        /// its low byte only. Length therefore counts bytes, so chunk sizes compared with
        /// rozdelitNaVelikosti are in bytes here. Clear closes and drops the stream, and the next
        /// Append starts a new one.
        /// </summary>
        internal class SQLMemoryStream : IObjektProSerializaciZSQL {
            System.IO.MemoryStream ms = null;
            ~SQLMemoryStream() {
                Clear();
            }
            public void Append(string s) {
                if (ms == null) ms = new System.IO.MemoryStream();
                byte[] x = System.Text.Encoding.GetEncoding(1250).GetBytes(s);
                ms.Write(x, 0, x.Length);
            }
            public void Append(Char ch) {
                if (ms == null) ms = new System.IO.MemoryStream();
                byte[] b = new byte[1];
                // The cast keeps the low 8 bits of the char, which is enough for the one-character
                // separators.
                b[0] = (byte)ch;
                ms.Write(b, 0, 1);
            }
            public void Clear() {
                if (ms != null) ms.Close();
                ms = null;
            }
            public int Length {
                get {
                    if (ms != null) return Convert.ToInt32(ms.Length); else return 0;
                }
            }
            public override string ToString() {
                if (ms != null) return System.Text.Encoding.GetEncoding(1250).GetString(ms.ToArray()); else return "";
            }
            public object GetData() {
                return (object)(ms.ToArray());
            }
        }

        /// <summary>
        /// Picks the text or byte target according to AvTrace.TypSerializaceNactenychDatServer, and
        /// returns a new object on each call.
        /// </summary>
        private static IObjektProSerializaciZSQL vratObjektProSerializaci() {
            IObjektProSerializaciZSQL sc = null;
            if (CYVETO.Sys.AvTrace.TypSerializaceNactenychDatServer == AvTrace.TypSerializaceNactenychDatServerEnum.StringBuilder) sc = new SQLStringBuilder(); else sc = new SQLMemoryStream();
            return sc;
        }

        /// <summary>
        /// Builds a call text, runs it through a SqlDataReader and hands the reader to the method
        /// chosen by operace: a row count, a serialized first table, a serialized set of tables, a
        /// DataTable or a DataSet. With doplnDspSelect the procedure is "dsp_&lt;name&gt;_select",
        /// otherwise the name is used as given. Returns null when the connection is not open or
        /// operace matches no case. pocetRadek is reset here and counted by the reader methods.
        /// Deadlocks are retried, and a running command can be cancelled through UkonciSQLProces.
        /// </summary>
        public object ProvedSQLOperaciSQLReader(string operace, bool doplnDspSelect, string dataSetName, string id, string where, Hashtable additionalParms, bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, ref int pocetRadek) {
            StringBuilder sbCommand = new StringBuilder();
            pocetRadek = 0;
            object returnObj = null;
            if (sqlConn.State == System.Data.ConnectionState.Open) {
                #region NOLOCK
                bool isNoLock = false;
                #endregion
                #region sestaveni stringu - ProvedSQLOperaciSQLReader
                StringBuilder sbTmp = null;
                // Names are compared lower-cased. Only the example name gets a fixed SELECT text;
                // every other name goes through the procedure-call branch.
                switch (dataSetName.ToLower()) {
                    case "priklad jak je mozno vytvorit nestandardni select":
                        sbCommand.Append("SELECT id,id_nadrizeny_utvar,nazev,kod_utvaru,lastVersion FROM cUtvar");
                        break;
                    default:
                        #region id
                        // The id is sent between square brackets with every "]" doubled, so "a]b"
                        // becomes @id=[a]]b]; a null id becomes @id=null.
                        if (id == null) {
                            if (doplnDspSelect) {
                                sbCommand.Append("dsp_");
                                sbCommand.Append(dataSetName);
                                sbCommand.Append("_select @id=null");
                            } else {
                                sbCommand.Append(dataSetName);
                                sbCommand.Append(" @id=null");
                            }
                        } else {
                            if (doplnDspSelect) {
                                sbCommand.Append("dsp_");
                                sbCommand.Append(dataSetName);
                                sbCommand.Append("_select @id=[");
                                sbCommand.Append(id.Replace("]", "]]"));
                                sbCommand.Append("]");
                            } else {
                                sbCommand.Append(dataSetName);
                                sbCommand.Append(" @id=[");
                                sbCommand.Append(id.Replace("]", "]]"));
                                sbCommand.Append("]");
                            }
                        }
                        // The read is run without locks when the call text contains "_select",
                        // which every dsp_ select name does.
                        isNoLock = (sbCommand.ToString().IndexOf("_select") != -1);
                        #endregion
                        #region session id
                        if (sessionId == null) {
                            sbCommand.Append(",@sessionid=null");
                        } else {
                            sbCommand.Append(",@sessionid=[");
                            sbCommand.Append(sessionId.Replace("]", "]]"));
                            sbCommand.Append("]");
                        }
                        #endregion
                        #region where
                        sbTmp = null;
                        // Collapsing '' before doubling gives the same result whether or not the
                        // caller escaped the text: x = 'A' becomes @where='x = ''A'''.
                        if (where != null) {
                            sbTmp = new StringBuilder();
                            sbTmp.Append(where);
                            sbTmp.Replace("''", "'");
                            sbTmp.Replace("'", "''");
                            sbCommand.Append(",@where='");
                            sbCommand.Append(sbTmp);
                            sbCommand.Append("'");
                            sbTmp.Remove(0, sbTmp.Length);
                        }
                        #endregion
                        #region additionalParms
                        if (additionalParms != null) {
                            if (additionalParms.Count > 0) {
                                sbCommand.Append(",");
                                // sbTmp may be null here when no where was given;
                                // parseAdditionalParms then creates its own scratch builder.
                                sbCommand.Append(parseAdditionalParms(additionalParms, sbTmp));
                            }
                        }
                        #endregion
                        sbTmp = null;
                        break;
                }
                #endregion
                #region useCounters
                // The history entry starts as "|start time". After the call the procedure name
                // goes in front and "|end time" at the end, giving "name|start|end", with " ERROR"
                // after the name on failure.
                string sHistorie = "|" + vratTedString(); //než to zase po dotazu projdu....
                DateTime actDateTime = DateTime.Now;
                #endregion
                string ssqlCommand = sbCommand.ToString();
                sbCommand.Remove(0, sbCommand.Length);
                sbCommand = null;
                #region useThreads
                bool haveToCommitTran = false;
                try {
                    try {
                        #region NOLOCK
                        // When no transaction is open, a ReadUncommitted transaction is opened
                        // before the command is created, so GetSqlCommand enlists the command in
                        // it. haveToCommitTran makes sure it is committed on every exit path.
                        if (isNoLock && (sqlTransaction == null)) {
                            BeginTransaction(IsolationLevel.ReadUncommitted, ToString(), dataSetName);
                            haveToCommitTran = true;
                        }
                        #endregion
                        #region useCounters
                        CYVETO.Sys.AvTrace.WriteToTrace("Begin " + operace + ", execute SQL cmd : \"" + (doplnDspSelect ? "dsp_" + dataSetName + "_select" : dataSetName) + "\"", this, sessionId);
                        #endregion
                        #region SQCommandIsRunning
                        // A one-shot info-message handler is attached for this command only. The
                        // finally block below detaches it and clears the shared field, so it never
                        // fires for a later call.
                        if (SharedFramework.infoMessageNaJednoPouziti != null) {
                            sqlConn.FireInfoMessageEventOnUserErrors = true;
                            sqlConn.InfoMessage += SharedFramework.infoMessageNaJednoPouziti;
                        }
                        #endregion
                        sqlCommand = GetSqlCommand(ssqlCommand, sqlConn);
                        sqlCommand.CommandTimeout = sqlCommandTimeOut;
                        #region Reader
                        SqlDataReader sqlReader = null;
                        #endregion
                        #region DeadLock
                        bool nasleDL = false;
                        int iNasleDL = 0;
                        #endregion
                        #region SqlTimeOut
                        // Cleared before each run. cancelCommand writes here who cancelled the
                        // command, and the failure path uses it to tell a user cancel from any
                        // other error.
                        provedlUkonceniSQLOp = null;
                        // Limit in minutes for reading the result, checked after the reader opens
                        // and on every row and result set; 0 or less disables it.
                        int sqldataReaderTimeOut = AvTrace.TimeOutSqlDataReader;
                        DateTime casSpusteniCommandu = DateTime.Now;
                        #endregion
                        try {
                            #region kontrolaHTLESC
                            zkontrolujHTLESC();
                            #endregion
                            #region CancelCommand
                            // Subscribing this instance to the static event lets UkonciSQLProces
                            // reach it only while its command runs. The matching -= in finally
                            // works because delegates for the same target and method compare
                            // equal.
                            UkonceniSQLProcesuEvent += new UkonceniSQLProcesuDelegate(DBServis_UkonceniSQLProcesuEvent);
                            datasetName = doplnDspSelect ? "dsp_" + dataSetName + "_select" : dataSetName;
                            #endregion
                            // The first pass runs because iNasleDL is 0. Further passes happen
                            // only after a retryable deadlock set nasleDL, so the command runs at
                            // most 30 times.
                            while (nasleDL || iNasleDL == 0) {
                                if (iNasleDL > 30) throw new Exception("ProvedSQLOperaciSQLReader while cycle > 30.");
                                nasleDL = false;
                                iNasleDL++;
                                try {
                                    #region ExecuteSQLDataReader
                                    sqlReader = smd_ExecuteReader_with_counters(sqlCommand);
                                    #endregion
                                    #region kontrolaOvrseniTimeOutem
                                    // Checks the timeout right after ExecuteReader returns; the
                                    // reader methods repeat the check on every row.
                                    zkontrolujSqlReaderTimeOut(casSpusteniCommandu, sqldataReaderTimeOut);
                                    #endregion
                                    #region operace
                                    #region prectiHod
                                    switch (operace) {
                                        #region GetTableRowCountFromSrv
                                        case "GetTableRowCountFromSrv":
                                            returnObj = getTableRowCountFromSrv(sqlReader, dataSetName, id, where, additionalParms, casSpusteniCommandu, sqldataReaderTimeOut);
                                            break;
                                        #endregion
                                        #region GetTableStringFromSrvInArray
                                        case "GetTableStringFromSrvInArray":
                                            returnObj = getTableStringFromSrvInArray(sqlReader, dataSetName, id,
                                                where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti,
                                                ref pocetRadek, casSpusteniCommandu, sqldataReaderTimeOut);
                                            break;
                                        #endregion
                                        #region GetDataSetStringFromSrvInArray
                                        case "GetDataSetStringFromSrvInArray":
                                            returnObj = getDataSetStringFromSrvInArray(sqlReader, dataSetName, id,
                                                where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti,
                                                ref pocetRadek, casSpusteniCommandu, sqldataReaderTimeOut);
                                            break;
                                        #endregion
                                        #region GetTableFromSrv
                                        case "GetTableFromSrv":
                                            returnObj = getDataSetFromSrv(sqlReader, dataSetName, id,
                                                where, additionalParms, ref pocetRadek, casSpusteniCommandu, sqldataReaderTimeOut);
                                            // GetTableFromSrv returns only the first table.
                                            // Clearing the DataSet's table collection detaches
                                            // that table, so its DataSet is null for the caller,
                                            // and the other tables are dropped. null is returned
                                            // when there are no tables.
                                            if ((returnObj != null) && (((DataSet)returnObj).Tables.Count > 0)) {
                                                returnObj = ((DataSet)returnObj).Tables[0];
                                                ((DataTable)returnObj).DataSet.Tables.Clear();
                                            } else returnObj = null;
                                            break;
                                        #endregion
                                        #region GetDataSetFromSrv
                                        case "GetDataSetFromSrv":
                                            returnObj = getDataSetFromSrv(sqlReader, dataSetName, id,
                                                where, additionalParms, ref pocetRadek, casSpusteniCommandu, sqldataReaderTimeOut);
                                            break;
                                        #endregion
                                    }
                                    #endregion
                                    #endregion
                                    // Clearing sqlCommand after success means a cancel request
                                    // arriving now finds nothing to cancel.
                                    sqlCommand = null;
                                    if (sqlReader != null && !sqlReader.IsClosed) sqlReader.Close();
                                    sqlReader = null;
                                } catch (Exception ex) {
                                    // A retry needs all of the following: the command was not
                                    // cancelled by a user, it runs in this method's own
                                    // ReadUncommitted transaction, the SqlException number is
                                    // 1205, and fewer than 30 attempts have run. cancelCommand
                                    // with false keeps the command and its original timeout for
                                    // the next attempt, and the loop waits 200 ms before it.
                                    if (provedlUkonceniSQLOp == null && haveToCommitTran && ex is SqlException && iNasleDL < 30 && (ex as SqlException).Number == 1205) {
                                        #region deadLock
                                        cancelCommand(null, false);
                                        if (sqlReader != null && !sqlReader.IsClosed) sqlReader.Close();
                                        sqlReader = null;
                                        Thread.Sleep(200);
                                        nasleDL = true;
                                        #endregion
                                    } else {
                                        // Any other failure cancels and drops the command. If a
                                        // user cancel set provedlUkonceniSQLOp, a new exception
                                        // naming who cancelled, the procedure and the session
                                        // replaces the original; otherwise the original is
                                        // rethrown.
                                        cancelCommand(null, true);
                                        if (sqlReader != null && !sqlReader.IsClosed) sqlReader.Close();
                                        sqlReader = null;
                                        if (provedlUkonceniSQLOp != null) {
                                            throw new Exception("SQL operace byla násilně ukončena uživatelem. (provedl: " +
                                                provedlUkonceniSQLOp + ", procedura: " + datasetName + ", session ID: " + sessionId + ").");
                                        } else throw;
                                    }
                                }
                            }
                        } finally {
                            // Always undoes the per-call setup: clears the running-command fields,
                            // unsubscribes from the cancel event and removes the one-shot
                            // info-message handler.
                            sqlCommand = null;
                            sqlReader = null;
                            datasetName = null;
                            #region CancelCommand
                            UkonceniSQLProcesuEvent -= new UkonceniSQLProcesuDelegate(DBServis_UkonceniSQLProcesuEvent);
                            #endregion
                            #region SQCommandIsRunning
                            if (SharedFramework.infoMessageNaJednoPouziti != null) {
                                sqlConn.FireInfoMessageEventOnUserErrors = false;
                                sqlConn.InfoMessage -= SharedFramework.infoMessageNaJednoPouziti;
                                SharedFramework.infoMessageNaJednoPouziti = null;
                            }
                            #endregion
                        }
                        #region DeadLock
                        // More than one attempt means at least one deadlock retry happened. The
                        // procedure name and the number of attempts are written to the console and
                        // to the trace.
                        if (iNasleDL > 1) {
                            string strDeadlock = "DEADLOCK; ";
                            if (doplnDspSelect) strDeadlock = "dsp_" + dataSetName + "_select"; else strDeadlock = dataSetName;
                            strDeadlock += "; počet pokusů načtení: " + iNasleDL.ToString();
                            System.Console.WriteLine(strDeadlock);
                            CYVETO.Sys.AvTrace.WriteToTrace(strDeadlock, this, sessionId);
                        }
                        #endregion
                        #region useCounters
                        if (doplnDspSelect) sHistorie = "dsp_" + dataSetName + "_select" + sHistorie + "|" + vratTedString();
                        else sHistorie = dataSetName + sHistorie + "|" + vratTedString();
                        // On success the history entry and duration are recorded, which can also
                        // update the session's slowest-command record.
                        prihodCommand(sHistorie, ssqlCommand, actDateTime, System.DateTime.Now);
                        #endregion
                        ssqlCommand = "";
                        ssqlCommand = null;
                    } catch (Exception ex) {
                        // On failure the full call text becomes the session's last failed command,
                        // the history entry is marked ERROR, and this method's own transaction is
                        // committed before the exception is rethrown. Clearing haveToCommitTran
                        // stops the finally block from committing it a second time.
                        naplnHashLastExecSqlCommand(sessionId, ssqlCommand);
                        #region useCounters
                        if (doplnDspSelect) sHistorie = "dsp_" + dataSetName + "_select ERROR" + sHistorie + "|" + vratTedString();
                        else sHistorie = dataSetName + " ERROR" + sHistorie + "|" + vratTedString();
                        prihodCommand(sHistorie, ssqlCommand, actDateTime, System.DateTime.Now);
                        #endregion
                        if (haveToCommitTran) {
                            #region NOLOCK
                            CommitTransaction(ToString(), dataSetName);
                            haveToCommitTran = false;
                            #endregion
                        }
                        throw;
                    }
                } finally {
                    sqlCommand = null;
                    // Covers exits where the transaction was not yet committed; on the success
                    // path the commit also happens here.
                    if (haveToCommitTran) {
                        #region NOLOCK
                        CommitTransaction(ToString(), dataSetName);
                        haveToCommitTran = false;
                        #endregion
                    }
                }
                #endregion
            }
            return returnObj;
        }

        /// <summary>
        /// Who cancelled the running command; null means no user cancel happened during this run.
        /// </summary>
        private string provedlUkonceniSQLOp = null;

        private delegate void UkonceniSQLProcesuDelegate(string procName, string sId, string provedl, bool vseZaSessionId, bool vseZaVsechnySessionId);
        /// <summary>
        /// Static event shared by all instances. Each instance subscribes only while one of its
        /// commands is running, so raising it reaches only running commands.
        /// </summary>
        static event UkonceniSQLProcesuDelegate UkonceniSQLProcesuEvent;

        /// <summary>
        /// Raises the cancel event when AvTrace.PovolitSqlCommandCancelServer allows it, and throws
        /// otherwise. With no command running there are no subscribers and nothing happens. The
        /// flags widen the match from one procedure to the whole session or to all sessions.
        /// </summary>
        public static void UkonciSQLProces(string procName, string sId, string provedl, bool vseZaSessionId, bool vseZaVsechnySessionId) {
            if (AvTrace.PovolitSqlCommandCancelServer) {
                if (UkonceniSQLProcesuEvent != null) UkonceniSQLProcesuEvent(procName, sId, provedl, vseZaSessionId, vseZaVsechnySessionId);
            } else {
                throw new Exception("Ukončování SQL procesů není povoleno (nastavení aplikačního serveru).");
            }
        }

        /// <summary>
        /// Lowers CommandTimeout to 1 second before calling Cancel. With nullSqlComm true the
        /// command is dropped. The deadlock retry passes false, which restores the original timeout
        /// and keeps the command for the next attempt. Because a user cancel drops the command, a
        /// later internal call with provedl null finds sqlCommand null and cannot clear
        /// provedlUkonceniSQLOp, so the user-cancel message survives.
        /// </summary>
        private void cancelCommand(string provedl, bool nullSqlComm) {
            if (AvTrace.PovolitSqlCommandCancelServer) {
                if (sqlCommand != null) {
                    CYVETO.Sys.AvTrace.WriteToTrace("KILL:   " + datasetName, null, sessionId);
                    int oldTimeOut = sqlCommand.CommandTimeout;
                    provedlUkonceniSQLOp = provedl;
                    sqlCommand.CommandTimeout = 1;
                    sqlCommand.Cancel();
                    if (nullSqlComm) sqlCommand = null; else sqlCommand.CommandTimeout = oldTimeOut;
                }
            }
        }

        /// <summary>
        /// Cancels when all sessions are targeted, or when the session id matches (trimmed,
        /// case-insensitive) and either the whole session is targeted or procName matches the
        /// running datasetName the same way. Example: procName "dsp_X_select" with this session's
        /// id cancels only while dsp_X_select is running here. Throws when cancelling is disabled.
        /// </summary>
        private void DBServis_UkonceniSQLProcesuEvent(string procName, string sId, string provedl, bool vseZaSessionId, bool vseZaVsechnySessionId) {
            if (AvTrace.PovolitSqlCommandCancelServer) {
                if (vseZaVsechnySessionId || ((vseZaSessionId || (procName != null && datasetName != null && datasetName.Trim().ToLower() == procName.Trim().ToLower())) && sId != null && sessionId != null && sessionId.Trim().ToLower() == sId.Trim().ToLower())) {
                    cancelCommand(provedl, true);
                }
            } else throw new Exception("Ukončování SQL procesů není povoleno (nastavení aplikačního serveru).");
        }

        /// <summary>
        /// Throws when a limit is set and the minutes since the command started exceed it, as long
        /// as they lie between 0 and 5760. Example: a limit of 10 with a start 12 minutes ago
        /// throws, and the message includes start time, duration, limit, procedure and session.
        /// </summary>
        private void zkontrolujSqlReaderTimeOut(DateTime casSpusteniCommandu, int timeOutSqlDataReader) {
            DateTime actDateTime = DateTime.Now;
            double overTimeSqlDataReaderMin = (actDateTime - casSpusteniCommandu).TotalMinutes;
            if (timeOutSqlDataReader > 0 && overTimeSqlDataReaderMin > 0 && overTimeSqlDataReaderMin < 5760 && overTimeSqlDataReaderMin > timeOutSqlDataReader) throw new Exception("Časový limit pro načtení dat z SQL serveru vypršel (spuštěno: " +
                casSpusteniCommandu.ToString() + ", čas: " + actDateTime + ", trvání: " + overTimeSqlDataReaderMin.ToString("F") + " [min], časový limit: " + timeOutSqlDataReader + " [min], procedura: " +
                datasetName + ", session ID: " + sessionId + ")");
        }

        /// <summary>
        /// Returns -1 when the command produced no columns. Otherwise it counts the rows of the
        /// first result set by enumerating the reader, then moves through the remaining result sets
        /// without counting their rows. Every step checks the read timeout. The -2 start value is
        /// replaced in both branches.
        /// </summary>
        private int getTableRowCountFromSrv(SqlDataReader sqlReader, string dataSetName, string id, string where, Hashtable additionalParms, DateTime casSpusteniCommandu, int timeOutSqlDataReader) {
            int pocet = -2;
            try {
                if (sqlReader.FieldCount > 0) {
                    pocet = 0;
                    foreach (object _ in sqlReader) {
                        zkontrolujSqlReaderTimeOut(casSpusteniCommandu, timeOutSqlDataReader);
                        pocet++;
                    }
                    while (sqlReader.NextResult()) {
                        zkontrolujSqlReaderTimeOut(casSpusteniCommandu, timeOutSqlDataReader);
                    }
                } else pocet = -1;
                CYVETO.Sys.AvTrace.WriteToTrace("End GetTableRowCountFromSrv, pocet: " + pocet.ToString()
                    + ", execute SQL cmd : \"" + datasetName + "\"", this, sessionId);
            } catch (Exception ex) { throw; }
            return pocet;
        }

        /// <summary>
        /// Serializes only the first result set into object[2]. Element [0] holds the schema text;
        /// element [1] holds an ArrayList of chunks (string or byte[], or a one-element object[]
        /// with compressed bytes), or NullSloupecRadek. Returns null when the command produced no
        /// columns. Later result sets are stepped over unread, and pocetRadek receives the row
        /// count.
        /// </summary>
        private object[] getTableStringFromSrvInArray(SqlDataReader sqlReader, string dataSetName,
            string id, string where, Hashtable additionalParms,
            bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, ref int pocetRadek, DateTime casSpusteniCommandu, int timeOutSqlDataReader) {
            object[] returnArray = null;
            DataTable tabSchema = null;
            IObjektProSerializaciZSQL objSerializace = null;
            ArrayList arrListStringBuilders = null;

            try {
                if (sqlReader.FieldCount > 0) {
                    returnArray = new object[2];
                    #region nastav schema
                    #region schematable
                    tabSchema = sqlReader.GetSchemaTable();
                    #endregion
                    #region Tabulka s datovou strukturou
                    bool cont = false;
                    bool b1 = false;
                    int tt_total = 0;
                    int mi = 0;
                    int total = 0;
                    string dtMask = MaskaProSerializaciDateTimuDef;
                    bool useDateTimeMask = AvTrace.PovolitSerializaciDTPodleMasky;
                    bool oddelovac = AvTrace.OddelovacRadkuSloupcuSerializaceServer == AvTrace.OddelovacRadkuSloupcuSerializaceServerEnum.String;
                    objSerializace = vratObjektProSerializaci();
                    // Schema text is "name<col sep>type" per column with the row separator between
                    // columns. For id Int32 and name String it gives "id", sep, "System.Int32",
                    // row sep, "name", sep, "System.String".
                    foreach (DataRow myRow in tabSchema.Rows) {
                        if (b1) objSerializace.Append(OddelovacRadku);
                        objSerializace.Append(myRow["ColumnName"].ToString());
                        objSerializace.Append(OddelovacSloupcu);
                        objSerializace.Append(myRow["DataType"].ToString());
                        b1 = true;
                    }
                    tabSchema = null;
                    returnArray[0] = objSerializace.GetData();
                    objSerializace.Clear();
                    #endregion
                    #endregion
                    #region nastav data
                    #region Tabulka reprezentující data v tabulce TCHR
                    arrListStringBuilders = new ArrayList();
                    int cols = sqlReader.FieldCount;
                    object[] array = new object[cols];
                    CYVETO.Sys.AvTrace.WriteToTrace("serializace do stringu, SQL cmd : \"" + datasetName + "\"", this, sessionId);
                    // Values are joined by the column separator and rows by the row separator.
                    // null and DBNull write nothing, leaving the two separators next to each
                    // other.
                    foreach (DbDataRecord x in sqlReader) {
                        zkontrolujSqlReaderTimeOut(casSpusteniCommandu, timeOutSqlDataReader);
                        if (cont) objSerializace.Append(OddelovacRadku);
                        x.GetValues(array);
                        b1 = false;
                        foreach (object bufs in array) {
                            if (b1) objSerializace.Append(OddelovacSloupcu);
                            if (bufs != null && bufs != System.DBNull.Value) {
                                if (oddelovac && bufs is string) {
                                    string sBufs = bufs.ToString();
                                    if (sBufs.Equals(OddelovacRadku)) sBufs = sBufs.Replace(OddelovacRadku, oddelovacNahradit);
                                    if (sBufs.Equals(OddelovacSloupcu)) sBufs = sBufs.Replace(OddelovacSloupcu, oddelovacNahradit);
                                    sBufs = null;
                                }
                                // With the mask setting on, booleans become 1 or 0, dates use
                                // MaskaProSerializaciDateTimuDef, Guids become 32 hex digits
                                // without hyphens (format "n"), and everything else uses ToString.
                                // With it off, every value uses ToString.
                                if (useDateTimeMask) {
                                    if (bufs is bool) objSerializace.Append((bool)bufs ? "1" : "0");
                                    else {
                                        if (bufs is DateTime) objSerializace.Append(((DateTime)bufs).ToString(dtMask));
                                        else {
                                            if (bufs is Guid) objSerializace.Append(((Guid)bufs).ToString("n"));
                                            else objSerializace.Append(bufs.ToString());
                                        }
                                    }
                                }
                                else objSerializace.Append(bufs.ToString());
                            }
                            b1 = true;
                        }
                        // After each row, a buffer longer than rozdelitNaVelikosti is stored as a
                        // chunk and cleared. cont becomes false so the next chunk does not start
                        // with a row separator. Example with a limit of 1000 and 400-character
                        // rows: after the third row the length is 1202, which makes a chunk.
                        mi = objSerializace.Length;
                        if (mi > rozdelitNaVelikosti) {
                            tt_total += mi;
                            // Compression uses whole kilobytes: 5000 characters give 5000/1024 =
                            // 4, so a threshold of 4 compresses them and a threshold of 5 does
                            // not. Compressed bytes are wrapped in a one-element object[], which
                            // tells them apart from plain string or byte[] chunks. tt_total sums
                            // sizes before compression and total sums the stored sizes; both are
                            // only used for the trace line.
                            if (komprimovat && (mi / 1024) >= odJakeVelikosti) {
                                object[] o = new object[1];
                                o[0] = Compression.TextCompress(objSerializace.ToString());
                                arrListStringBuilders.Add(o);
                                total += ((byte[])o[0]).Length;
                                o = null;
                            } else {
                                arrListStringBuilders.Add(objSerializace.GetData());
                                total += mi;
                            }
                            objSerializace.Clear();
                            cont = false;
                        } else cont = true;
                        pocetRadek++;
                        // DbServer.logujProGRCServer is called once when the row count reaches
                        // PrvniMeznik exactly, and once more after the loop if the final count
                        // passed it.
                        if (pocetRadek == DbServer.PrvniMeznik) {
                            string[] trdata = { "getTableStringFromSrvInArray PrvniM", dataSetName, where };
                            DbServer.logujProGRCServer(trdata, pocetRadek);
                        }
                    }
                    #region Counters of performance
                    // The rows read are added to the returned-rows counter once, after the loop.
                    pc_pocetVracenychRadku_Increment(pocetRadek);
                    #endregion
                    if (pocetRadek > DbServer.PrvniMeznik) {
                        string[] trdata = { "getTableStringFromSrvInArray Konecny", dataSetName, where };
                        DbServer.logujProGRCServer(trdata, pocetRadek);
                    }
                    while (sqlReader.NextResult()) {
                        zkontrolujSqlReaderTimeOut(casSpusteniCommandu, timeOutSqlDataReader);
                    }
                    // Whatever is left in the buffer after the last row becomes the final chunk
                    // under the same compression rule.
                    mi = objSerializace.Length;
                    if (mi > 0) {
                        tt_total += mi;
                        if (komprimovat && (mi / 1024) >= odJakeVelikosti) {
                            object[] o = new object[1];
                            o[0] = Compression.TextCompress(objSerializace.ToString());
                            arrListStringBuilders.Add(o);
                            total += ((byte[])o[0]).Length;
                            o = null;
                        } else {
                            arrListStringBuilders.Add(objSerializace.GetData());
                            total += mi;
                        }
                        objSerializace.Clear();
                    }
                    objSerializace = null;
                    // With one column, rows read, and no chunk stored, every value was empty, so
                    // the buffer never filled. The marker then tells this case apart from a result
                    // with no rows, which returns an empty list.
                    if (cont && cols == 1 && arrListStringBuilders.Count == 0) returnArray[1] = NullSloupecRadek; else returnArray[1] = arrListStringBuilders;
                    CYVETO.Sys.AvTrace.WriteToTrace("doserializovano, komprimovat: " + komprimovat.ToString() + ", od jake vel.: " + odJakeVelikosti.ToString() + " kB, rozdelit na velikosti: " + rozdelitNaVelikosti.ToString() + " znaku, velikost nekompr.: " + (tt_total / 1024).ToString() + " kB, velikost kompr.: " + (total / 1024).ToString() + " kB", this, sessionId);
                    #endregion
                    #endregion
                }
                if (returnArray == null) CYVETO.Sys.AvTrace.WriteToTrace("End GetTableStringFromSrvInArray, NEVRACI ZADNOU TABULKU, execute SQL cmd : \"" + datasetName + "\"", this, sessionId); else CYVETO.Sys.AvTrace.WriteToTrace("End GetTableStringFromSrvInArray, execute SQL cmd : \"" + datasetName + "\"", this, sessionId);
            } catch (Exception ex) {
                // Every failure is logged with the row count reached; the partial buffers, chunks,
                // result array and schema are released, and then the exception is rethrown.
                string[] trdata = { "getTableStringFromSrvInArray " + ex.ToString(), dataSetName, where };
                DbServer.logujProGRCServer(trdata, pocetRadek);
                sqlReader = null;
                if (objSerializace != null) {
                    if (ex is OutOfMemoryException) {
                        long procPamet = GC.GetTotalMemory(false);
                        procPamet = procPamet / (1024 * 1024);
                        string strProcPamet = ". Zabraná paměť na aplikačním serveru = " + procPamet.ToString() + " MB.";
                        ex = new Exception("Došla paměť při serializaci dat. Délka string builderu = " + objSerializace.Length + strProcPamet);
                    }
                    objSerializace.Clear();
                    objSerializace = null;
                }
                if (arrListStringBuilders != null) {
                    arrListStringBuilders.Clear();
                    arrListStringBuilders = null;
                }
                if (returnArray != null) {
                    returnArray[0] = null;
                    returnArray[1] = null;
                }
                if (tabSchema != null) {
                    tabSchema.Clear();
                    tabSchema = null;
                }
                throw;
            }
            return returnArray;
        }

        /// <summary>
        /// Same serialization as getTableStringFromSrvInArray, applied to every result set. The
        /// result is an ArrayList with one object[2] {schema text, chunk list or NullSloupecRadek}
        /// per result set, in server order. Returns null when the first result set has no columns.
        /// pocetRadek keeps growing across all result sets.
        /// </summary>
        private ArrayList getDataSetStringFromSrvInArray(SqlDataReader sqlReader, string dataSetName,
            string id, string where, Hashtable additionalParms,
            bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, ref int pocetRadek, DateTime casSpusteniCommandu, int timeOutSqlDataReader) {
            DataTable tabSchema = null;
            IObjektProSerializaciZSQL objSerializace = null;
            ArrayList arrListStringBuilders = null;
            ArrayList returnArray = null;
            object[] returnObjArray = null;

            try {
                if (sqlReader.FieldCount > 0) {
                    returnArray = new ArrayList();
                    objSerializace = vratObjektProSerializaci();
                    #region nastav schema
                    #region schematable(s)
                    bool cont = false;
                    int currTable = 0;
                    int cols = -1;
                    long tt_total = 0;
                    int mi = 0;
                    long total = 0;
                    string dtMask = MaskaProSerializaciDateTimuDef;
                    bool useDateTimeMask = AvTrace.PovolitSerializaciDTPodleMasky;
                    bool b1;
                    bool oddelovac = AvTrace.OddelovacRadkuSloupcuSerializaceServer == AvTrace.OddelovacRadkuSloupcuSerializaceServerEnum.String;
                    CYVETO.Sys.AvTrace.WriteToTrace("serializace datasetu do stringu, SQL cmd : \"" + datasetName + "\"", this, sessionId);
                    // A do-while loop because the reader is already on the first result set;
                    // NextResult at the bottom moves to the next one and stops after the last.
                    do {
                        zkontrolujSqlReaderTimeOut(casSpusteniCommandu, timeOutSqlDataReader);
                        returnObjArray = new object[2];
                        currTable++;
                        tabSchema = sqlReader.GetSchemaTable();
                        // The target is cleared, and cont and b1 reset, at the start of each
                        // result set, so no separator crosses from one table into the next.
                        objSerializace.Clear();
                        cont = false;
                        b1 = false;
                        foreach (DataRow myRow in tabSchema.Rows) {
                            if (b1) objSerializace.Append(OddelovacRadku);
                            objSerializace.Append(myRow["ColumnName"].ToString());
                            objSerializace.Append(OddelovacSloupcu);
                            objSerializace.Append(myRow["DataType"].ToString());
                            b1 = true;
                        }
                        tabSchema = null;
                        returnObjArray[0] = objSerializace.GetData();
                        objSerializace.Clear();
                        #endregion
                        #region nastav data
                        #region Tabulka reprezentující data v tabulce TCHR
                        arrListStringBuilders = new ArrayList();
                        cols = sqlReader.FieldCount;
                        object[] array = new object[cols];
                        foreach (DbDataRecord x in sqlReader) {
                            zkontrolujSqlReaderTimeOut(casSpusteniCommandu, timeOutSqlDataReader);
                            if (cont) objSerializace.Append(OddelovacRadku);
                            x.GetValues(array);
                            b1 = false;
                            foreach (object bufs in array) {
                                if (b1) objSerializace.Append(OddelovacSloupcu);
                                if (bufs != null && bufs != System.DBNull.Value) {
                                    if (oddelovac && bufs is string) {
                                        string sBufs = bufs.ToString();
                                        if (sBufs.Equals(OddelovacRadku)) sBufs = sBufs.Replace(OddelovacRadku, oddelovacNahradit);
                                        if (sBufs.Equals(OddelovacSloupcu)) sBufs = sBufs.Replace(OddelovacSloupcu, oddelovacNahradit);
                                        sBufs = null;
                                    }
                                    if (useDateTimeMask) {
                                        if (bufs is bool) objSerializace.Append((bool)bufs ? "1" : "0");
                                        else {
                                            if (bufs is DateTime) objSerializace.Append(((DateTime)bufs).ToString(dtMask));
                                            else {
                                                if (bufs is Guid) objSerializace.Append(((Guid)bufs).ToString("n"));
                                                else objSerializace.Append(bufs.ToString());
                                            }
                                        }
                                    }
                                    else objSerializace.Append(bufs.ToString());
                                }
                                b1 = true;
                            }
                            mi = objSerializace.Length;
                            if (mi > rozdelitNaVelikosti) {
                                tt_total += mi;
                                if (komprimovat && (mi / 1024) >= odJakeVelikosti) {
                                    object[] o = new object[1];
                                    o[0] = Compression.TextCompress(objSerializace.ToString());
                                    arrListStringBuilders.Add(o);
                                    total += ((byte[])o[0]).Length;
                                    o = null;
                                } else {
                                    arrListStringBuilders.Add(objSerializace.GetData());
                                    total += mi;
                                }
                                objSerializace.Clear();
                                cont = false;
                            } else cont = true;
                            pocetRadek++;
                            if (pocetRadek == DbServer.PrvniMeznik) {
                                string[] trdata = { "getDataSetStringFromSrvInArray PrvniM", dataSetName, where };
                                DbServer.logujProGRCServer(trdata, pocetRadek);
                            }
                        }
                        #region Counters of performance
                        pc_pocetVracenychRadku_Increment(pocetRadek);
                        #endregion
                        if (pocetRadek > DbServer.PrvniMeznik) {
                            string[] trdata = { "getDataSetStringFromSrvInArray Konecny", dataSetName, where };
                            DbServer.logujProGRCServer(trdata, pocetRadek);
                        }
                        mi = objSerializace.Length;
                        if (mi > 0) {
                            tt_total += mi;
                            if (komprimovat && (mi / 1024) >= odJakeVelikosti) {
                                object[] o = new object[1];
                                o[0] = Compression.TextCompress(objSerializace.ToString());
                                arrListStringBuilders.Add(o);
                                total += ((byte[])o[0]).Length;
                                o = null;
                            } else {
                                arrListStringBuilders.Add(objSerializace.GetData());
                                total += mi;
                            }
                            objSerializace.Clear();
                        }
                        // Same empty single-column test as in the one-table version, applied to
                        // each table on its own.
                        if (cont && cols == 1 && arrListStringBuilders.Count == 0) returnObjArray[1] = NullSloupecRadek; else returnObjArray[1] = arrListStringBuilders;
                        returnArray.Add(returnObjArray);
                        #endregion
                        #endregion
                    } while (sqlReader.NextResult());
                    objSerializace = null;
                    CYVETO.Sys.AvTrace.WriteToTrace("doserializovano, pocet tabulek.: " + currTable.ToString() + ", komprimovat: " + komprimovat.ToString() + ", od jake vel.: " + odJakeVelikosti.ToString() + " kB, rozdelit na velikosti: " + rozdelitNaVelikosti.ToString() + " znaku, velikost nekompr.: " + (tt_total / 1024).ToString() + " kB, komprimovana velikost: " + (total / 1024).ToString() + " kB", this, sessionId);
                    #endregion
                }
                if (returnArray == null) CYVETO.Sys.AvTrace.WriteToTrace("End GetDataSetStringFromSrv, NEVRACI ZADNOU TABULKU, execute SQL cmd : \"" + datasetName + "\"", this, sessionId);
                else CYVETO.Sys.AvTrace.WriteToTrace("End GetDataSetStringFromSrv, execute SQL cmd : \"" + datasetName + "\"", this, sessionId);
            } catch (Exception ex) {
                string[] trdata = { "getDataSetStringFromSrvInArray " + ex.ToString(), dataSetName, where };
                DbServer.logujProGRCServer(trdata, pocetRadek);
                sqlReader = null;
                if (objSerializace != null) {
                    objSerializace.Clear();
                    objSerializace = null;
                }
                if (tabSchema != null) {
                    tabSchema.Clear();
                    tabSchema = null;
                }
                // On failure the partially built entry is blanked and dropped; entries already
                // added to returnArray stay, but the exception is rethrown so the caller never
                // receives them.
                if (returnObjArray != null) {
                    if (returnObjArray.Length > 0) returnObjArray[0] = "";
                    if (returnObjArray.Length > 1) returnObjArray[1] = "";
                    returnObjArray = null;
                }
                throw;
            }
            return returnArray;
        }

        /// <summary>
        /// Loads every result set into its own DataTable named Table, Table1, Table2 and so on,
        /// inside one new DataSet. Column types come from each schema row's DataType name through
        /// Type.GetType. Returns null when the first result set has no columns. pocetRadek counts
        /// rows across all tables.
        /// </summary>
        private DataSet getDataSetFromSrv(SqlDataReader sqlReader, string dataSetName, string id, string where, Hashtable additionalParms, ref int pocetRadek, DateTime casSpusteniCommandu, int timeOutSqlDataReader) {
            DataSet fillDataSet = null;
            int poctab = 0;
            Hashtable colNames = null;
            try {
                if (sqlReader.FieldCount > 0) {
                    fillDataSet = new DataSet();
                    object[] array = null;
                    do {
                        zkontrolujSqlReaderTimeOut(casSpusteniCommandu, timeOutSqlDataReader);
                        #region schematable
                        string tabname = "Table";
                        if (poctab > 0) tabname = tabname + poctab.ToString();
                        DataTable tabSchema = new DataTable(tabname);
                        poctab++;
                        DataTable schemaTable = sqlReader.GetSchemaTable();
                        foreach (DataRow rowSchema in schemaTable.Rows) {
                            int i = 1;
                            string cName = rowSchema["ColumnName"].ToString();
                            // A repeated column name gets the lowest free numeric suffix starting
                            // at 1: columns id, id, id become id, id1, id2.
                            if (tabSchema.Columns.Contains(cName)) {
                                if (colNames == null) colNames = new Hashtable(); else colNames.Clear();
                                if (colNames.ContainsKey(cName)) colNames[cName] = Convert.ToInt32(colNames[cName]) + 1; else colNames.Add(cName, 2);
                                while (tabSchema.Columns.Contains(cName)) {
                                    cName = rowSchema["ColumnName"].ToString() + i.ToString();
                                    i++;
                                }
                            }
                            tabSchema.Columns.Add(cName, Type.GetType(rowSchema["DataType"].ToString()));
                        }
                        schemaTable = null;
                        #endregion
                        #region create tabulku s daty
                        array = new object[sqlReader.FieldCount];
                        // BeginLoadData turns off notifications and constraint checks while rows
                        // are added in bulk; EndLoadData turns them back on.
                        tabSchema.BeginLoadData();
                        foreach (DbDataRecord x in sqlReader) {
                            zkontrolujSqlReaderTimeOut(casSpusteniCommandu, timeOutSqlDataReader);
                            x.GetValues(array);
                            tabSchema.Rows.Add(array);
                            pocetRadek++;
                            if (pocetRadek == DbServer.PrvniMeznik) {
                                string[] trdata = { "getDataSetFromSrv PrvniM", dataSetName, where };
                                DbServer.logujProGRCServer(trdata, pocetRadek);
                            }
                        }
                        #region Counters of performance
                        pc_pocetVracenychRadku_Increment(pocetRadek);
                        #endregion
                        if (pocetRadek > DbServer.PrvniMeznik) {
                            string[] trdata = { "getDataSetFromSrv Konecny", dataSetName, where };
                            DbServer.logujProGRCServer(trdata, pocetRadek);
                        }
                        array = null;
                        tabSchema.EndLoadData();
                        // AcceptChanges marks the loaded rows Unchanged, so a later Save sees only
                        // the caller's own edits through HasChanges and GetChanges.
                        tabSchema.AcceptChanges();
                        fillDataSet.Tables.Add(tabSchema);
                        #endregion
                    } while (sqlReader.NextResult());
                    array = null;
                    colNames = null;
                }
                if (fillDataSet == null) CYVETO.Sys.AvTrace.WriteToTrace("End GetDataSetFromSrv, NEVRACI ZADNOU TABULKU, execute SQL cmd : \"" + datasetName + "\"", this, sessionId);
                else CYVETO.Sys.AvTrace.WriteToTrace("End GetDataSetFromSrv, poc. tab. " + poctab + ", execute SQL cmd : \"" + datasetName + "\"", this, sessionId);
            } catch (Exception ex) {
                string[] trdata = { "getDataSetFromSrv " + ex.ToString(), dataSetName, where };
                DbServer.logujProGRCServer(trdata, pocetRadek);
                sqlReader = null;
                throw;
            }
            return fillDataSet;
        }

        /// <summary>
        /// Stores the call text and time as the session's last failed command and replaces any
        /// earlier one. An empty session id is stored under "neprihlasen"; others are trimmed and
        /// lower-cased. Commands starting with "dsp_cUserRightsForObject_select" are not stored. A
        /// purge check follows, and any error is swallowed so recording can never hide the original
        /// exception.
        /// </summary>
        private static void naplnHashLastExecSqlCommand(string sId, string sqlCommand) {
            try {
                if (!sqlCommand.StartsWith("dsp_cUserRightsForObject_select")) {
                    if (sId == null || sId == "") sId = "neprihlasen"; else sId = sId.Trim().ToLower();
                    object[] vals = new object[] { sqlCommand, DateTime.Now }; //{SQLCommand(s),DATETIME}
                    if (lastExecErrorSqlCommand.ContainsKey(sId)) lastExecErrorSqlCommand[sId] = vals; else lastExecErrorSqlCommand.Add(sId, vals);
                }
                zkontrolujHTLESC();
            } catch {
            }
        }

        /// <summary>
        /// Runs a purge at most once every 9 minutes. Keys of entries older than 19 minutes are
        /// collected first and removed afterwards, because a Hashtable cannot be changed while it
        /// is being enumerated. Errors in either step are swallowed.
        /// </summary>
        internal static void zkontrolujHTLESC() {
            try {
                DateTime dtNow = DateTime.Now;
                if ((dtNow - posledniKontrolaHTLESC).TotalMinutes > 9) {
                    System.Collections.ArrayList removes = null;
                    try {
                        foreach (object key in lastExecErrorSqlCommand.Keys) {
                            object[] vals = (object[])lastExecErrorSqlCommand[key];
                            if ((dtNow - (DateTime)vals[1]).TotalMinutes > 19) {
                                if (removes == null) removes = new System.Collections.ArrayList(); removes.Add(key.ToString());
                            }
                        }
                    } catch { }
                    if (removes != null) {
                        foreach (string s in removes) {
                            try { lastExecErrorSqlCommand.Remove(s); } catch { }
                        }
                        removes.Clear(); removes = null;
                    }
                    posledniKontrolaHTLESC = DateTime.Now;
                }
            } catch { }
        }
        #region Public methods
        public DataSetMain Execute(string dataSetName, string id, string where, Hashtable additionalParms) {
            #region sestaveni stringu - Execute
            StringBuilder sbCommand = new StringBuilder();
            DataSetMain fillDataSet = new DataSetMain();
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();

            if (sqlConn.State == System.Data.ConnectionState.Open) {
                StringBuilder sbTmp = null;
                switch (dataSetName.ToLower()) {
                    case "priklad jak je mozno vytvorit nestandardni select":
                        sbCommand.Append("SELECT id,id_nadrizeny_utvar,nazev,kod_utvaru,lastVersion FROM cUtvar");
                        break;
                    default:
                        #region id
                        if (id == null) {
                            sbCommand.Append(dataSetName);
                            sbCommand.Append(" @id=null");
                        } else {
                            sbCommand.Append(dataSetName);
                            sbCommand.Append(" @id=[");
                            sbCommand.Append(id.Replace("]", "]]"));
                            sbCommand.Append("]");
                        }
                        #endregion
                        #region session id
                        if (sessionId == null) {
                            sbCommand.Append(",@sessionid=null");
                        } else {
                            sbCommand.Append(",@sessionid=[");
                            sbCommand.Append(sessionId.Replace("]", "]]"));
                            sbCommand.Append("]");
                        }
                        #endregion
                        #region where
                        sbTmp = null;
                        if (where != null) {
                            sbTmp = new StringBuilder();
                            sbTmp.Append(where);
                            sbTmp.Replace("''", "'");
                            sbTmp.Replace("'", "''");
                            sbCommand.Append(",@where='");
                            sbCommand.Append(sbTmp);
                            sbCommand.Append("'");
                            sbTmp.Remove(0, sbTmp.Length);
                        }
                        #endregion
                        #region additionalParms
                        if (additionalParms != null) {
                            if (additionalParms.Count > 0) {
                                sbCommand.Append(",");
                                sbCommand.Append(parseAdditionalParms(additionalParms, sbTmp));
                            }
                        }
                        #endregion
                        sbTmp = null;
                        break;
                }
                #region useCounters
                string sHistorie = "|" + vratTedString(); //než to zase po dotazu projdu....
                DateTime actDateTime = DateTime.Now;
                #endregion
                string ssqlCommand = sbCommand.ToString();
                sbCommand.Remove(0, sbCommand.Length);
                sbCommand = null;
                try {
                    CYVETO.Sys.AvTrace.WriteToTrace("Execute SQL cmd : \"" + dataSetName + "\"", this, sessionId);
                    sqlCommand = GetSqlCommand(ssqlCommand, sqlConn);
                    sqlCommand.CommandTimeout = sqlCommandTimeOut;
                    sqlDataAdapter.SelectCommand = sqlCommand;
                    try {
                        #region kontrolaHTLESC
                        zkontrolujHTLESC();
                        #endregion
                        #region CancelCommand
                        UkonceniSQLProcesuEvent += new UkonceniSQLProcesuDelegate(DBServis_UkonceniSQLProcesuEvent);
                        datasetName = dataSetName;
                        #endregion
                        // Fill goes through the counter wrapper, so its row count and duration
                        // reach the performance counters. The command can be cancelled through the
                        // event while this runs.
                        smd_Fill_with_counters(sqlDataAdapter, fillDataSet);
                    } finally {
                        sqlCommand = null;
                        datasetName = null;
                        #region CancelCommand
                        UkonceniSQLProcesuEvent -= new UkonceniSQLProcesuDelegate(DBServis_UkonceniSQLProcesuEvent);
                        #endregion
                    }
                    sqlDataAdapter.Dispose();
                    #region useCounters
                    sHistorie = dataSetName + sHistorie + "|" + vratTedString();
                    prihodCommand(sHistorie, ssqlCommand, actDateTime, System.DateTime.Now);
                    #endregion
                    #region registerProcEnd
                    ssqlCommand = "";
                    ssqlCommand = null;
                    #endregion
                    return fillDataSet;
                } catch (Exception ex) {
                    naplnHashLastExecSqlCommand(sessionId, ssqlCommand);
                    #region useCounters
                    sHistorie = dataSetName + " ERROR" + sHistorie + "|" + vratTedString();
                    prihodCommand(sHistorie, ssqlCommand, actDateTime, System.DateTime.Now);
                    #endregion
                    throw;
                } finally {
                    sqlCommand = null;
                }
            }
            #endregion
            return null;
        }

        /// <summary>
        /// Fills a DataSetMain from "dsp_&lt;name&gt;_select". When no transaction is open, it runs
        /// inside its own ReadUncommitted transaction, which is committed after success or before a
        /// failure is rethrown. Returns null when the connection is not open.
        /// </summary>
        public DataSetMain Load(string dataSetName, string id, string where, Hashtable additionalParms) {
            #region sestaveni stringu - Load
            StringBuilder sbCommand = new StringBuilder();
            DataSetMain fillDataSet = new DataSetMain();
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();

            if (sqlConn.State == System.Data.ConnectionState.Open) {
                StringBuilder sbTmp = null;
                switch (dataSetName.ToLower()) {
                    case "priklad jak je mozno vytvorit nestandardni select":
                        sbCommand.Append("SELECT id,id_nadrizeny_utvar,nazev,kod_utvaru,lastVersion FROM cUtvar");
                        break;
                    default:
                        #region id
                        if (id == null) {
                            sbCommand.Append("dsp_");
                            sbCommand.Append(dataSetName);
                            sbCommand.Append("_select @id=null");
                        } else {
                            sbCommand.Append("dsp_");
                            sbCommand.Append(dataSetName);
                            sbCommand.Append("_select @id=[");
                            sbCommand.Append(id.Replace("]", "]]"));
                            sbCommand.Append("]");
                        }
                        #endregion
                        #region session id
                        if (sessionId == null) {
                            sbCommand.Append(",@sessionid=null");
                        } else {
                            sbCommand.Append(",@sessionid=[");
                            sbCommand.Append(sessionId.Replace("]", "]]"));
                            sbCommand.Append("]");
                        }
                        #endregion
                        #region where
                        sbTmp = null;
                        if (where != null) {
                            sbTmp = new StringBuilder();
                            sbTmp.Append(where);
                            sbTmp.Replace("''", "'");
                            sbTmp.Replace("'", "''");
                            sbCommand.Append(",@where='");
                            sbCommand.Append(sbTmp);
                            sbCommand.Append("'");
                            sbTmp.Remove(0, sbTmp.Length);
                        }
                        #endregion
                        #region additionalParms
                        if (additionalParms != null) {
                            if (additionalParms.Count > 0) {
                                sbCommand.Append(",");
                                sbCommand.Append(parseAdditionalParms(additionalParms, sbTmp));
                            }
                        }
                        #endregion
                        sbTmp = null;
                        break;
                }
                #region useCounters
                string sHistorie = "|" + vratTedString(); //než to zase po dotazu projdu....
                DateTime actDateTime = DateTime.Now;
                #endregion
                string ssqlCommand = sbCommand.ToString();
                sbCommand.Remove(0, sbCommand.Length);
                sbCommand = null;
                #region useThreads
                bool haveToCommitTran = false;
                try {
                    try {
                        #region NOLOCK
                        // Unlike ProvedSQLOperaciSQLReader, this opens the ReadUncommitted
                        // transaction on every call made outside a transaction, with no check of
                        // the name.
                        if (sqlTransaction == null) {
                            BeginTransaction(IsolationLevel.ReadUncommitted, ToString(), dataSetName);
                            haveToCommitTran = true;
                        }
                        #endregion
                        #region useCounters
                        CYVETO.Sys.AvTrace.WriteToTrace("Execute SQL cmd : \"" + "dsp_" + dataSetName + "_select" + "\"", this, sessionId);
                        #endregion
                        sqlCommand = GetSqlCommand(ssqlCommand, sqlConn);
                        sqlCommand.CommandTimeout = sqlCommandTimeOut;
                        sqlDataAdapter.SelectCommand = sqlCommand;
                        try {
                            #region kontrolaHTLESC
                            zkontrolujHTLESC();
                            #endregion
                            #region CancelCommand
                            UkonceniSQLProcesuEvent += new UkonceniSQLProcesuDelegate(DBServis_UkonceniSQLProcesuEvent);
                            datasetName = "dsp_" + dataSetName + "_select";
                            #endregion
                            smd_Fill_with_counters(sqlDataAdapter, fillDataSet);
                        } finally {
                            sqlCommand = null;
                            datasetName = null;
                            #region CancelCommand
                            UkonceniSQLProcesuEvent -= new UkonceniSQLProcesuDelegate(DBServis_UkonceniSQLProcesuEvent);
                            #endregion
                        }
                        sqlDataAdapter.Dispose();
                        #region useCounters
                        sHistorie = "dsp_" + dataSetName + "_select" + sHistorie + "|" + vratTedString();
                        prihodCommand(sHistorie, ssqlCommand, actDateTime, System.DateTime.Now);
                        #endregion
                        #region registerProcEnd
                        ssqlCommand = "";
                        ssqlCommand = null;
                        #endregion
                        #region NOLOCK
                        // The own transaction is committed only after the history entry is
                        // recorded, so the recorded duration does not include the commit.
                        if (haveToCommitTran) {
                            CommitTransaction(ToString(), dataSetName);
                            haveToCommitTran = false;
                        }
                        #endregion
                        return fillDataSet;
                    } catch (Exception ex) {
                        naplnHashLastExecSqlCommand(sessionId, ssqlCommand);
                        #region useCounters
                        sHistorie = "dsp_" + dataSetName + "_select ERROR" + sHistorie + "|" + vratTedString();
                        prihodCommand(sHistorie, ssqlCommand, actDateTime, System.DateTime.Now);
                        #endregion
                        #region NOLOCK
                        if (haveToCommitTran) {
                            CommitTransaction(ToString(), dataSetName);
                            haveToCommitTran = false;
                        }
                        #endregion
                        throw;
                    }
                } finally {
                    sqlCommand = null;
                }
                #endregion
            }
            #endregion
            return null;
        }

        public bool Delete(string dataSetName, string id) {
            #region sestaveni stringu - Delete
            string sSqlSelectCommand = null;
            int count = 0;

            if (sqlConn.State == System.Data.ConnectionState.Open) {
                switch (dataSetName.ToLower()) {
                    case "priklad jak je mozno vytvorit nestandardni delete":
                        break;
                    default:
                        sSqlSelectCommand = "dsp_" + dataSetName + "_delete" +
                            " @id='" + (id == null ? null : id.Replace("'", "''")) + strIdentEnd;
                        if (sessionId == null)
                            sSqlSelectCommand += ",@sessionid=null";
                        else
                            sSqlSelectCommand += ",@sessionid=[" + sessionId.Replace("]", "]]") + "]";
                        break;
                }
                #region useCounters
                string sHistorie = "|" + vratTedString(); //než to zase po dotazu projdu....
                DateTime actDateTime = DateTime.Now;
                #endregion
                try {
                    #region kontrolaHTLESC
                    zkontrolujHTLESC();
                    #endregion
                    CYVETO.Sys.AvTrace.WriteToTrace("Execute SQL cmd : \"" + "dsp_" + dataSetName + "_delete" + "\"", this, sessionId);
                    SqlCommand myCommandSqlSelect = GetSqlCommand(sSqlSelectCommand, sqlConn);
                    myCommandSqlSelect.CommandTimeout = sqlCommandTimeOut;
                    count = smd_ExecuteNonQuery_with_counters(myCommandSqlSelect);
                    myCommandSqlSelect.Dispose();
                    #region useCounters
                    sHistorie = "dsp_" + dataSetName + "_delete" + sHistorie + "|" + vratTedString();
                    prihodCommand(sHistorie, sSqlSelectCommand, actDateTime, System.DateTime.Now);
                    #endregion
                } catch (Exception ex) {
                    naplnHashLastExecSqlCommand(sessionId, sSqlSelectCommand);
                    #region useCounters
                    sHistorie = "dsp_" + dataSetName + "_delete ERROR" + sHistorie + "|" + vratTedString();
                    prihodCommand(sHistorie, sSqlSelectCommand, actDateTime, System.DateTime.Now);
                    #endregion
                    throw;
                }
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Updates go before inserts. The result is the row count of the last branch that ran, so
        /// with both kinds of change the insert count replaces the update count. Only Modified and
        /// Added rows are sent.
        /// </summary>
        public int Save(string dataSetName, DataSetMain chDataSet) {
            int i = 0;
            if (chDataSet.HasChanges(DataRowState.Modified)) i = updateQuery(dataSetName, chDataSet);
            if (chDataSet.HasChanges(DataRowState.Added)) i = insertQuery(dataSetName, chDataSet);
            return i;
        }

        public static string ParseDataSet(string dataSetName, DataSet pDataSet, int rNo) {
            string cValue = "";
            string cName = "";
            string cmdtxt = "";
            int i = 0;
            string sString = null;
            sString = System.Type.GetType("System.String").ToString();
            int total = pDataSet.Tables[0].Columns.Count;
            for (i = 0; i < total; i++) {
                if (pDataSet.Tables[0].Columns[i].ReadOnly) {
                } else {
                    cName = pDataSet.Tables[0].Columns[i].ColumnName;
                    sString = pDataSet.Tables[0].Columns[i].DataType.ToString();
                    if (pDataSet.Tables[0].Rows[rNo].IsNull(i)) {
                        cValue = "null";
                    } else {
                        switch (sString) {
                            case "System.String":
                                cValue = strIdentBegin + pDataSet.Tables[0].Rows[rNo].ItemArray[i].ToString().Replace("'", "''") + strIdentEnd;
                                break;
                            case "System.Int32":
                                cValue = pDataSet.Tables[0].Rows[rNo].ItemArray[i].ToString();
                                break;
                            case "System.Boolean":
                                if (pDataSet.Tables[0].Rows[rNo].ItemArray[i].ToString() == "True") cValue = "1";
                                else cValue = "0";
                                break;
                            case "System.TimeSpan":
                                cValue = pDataSet.Tables[0].Rows[rNo].ItemArray[i].ToString();
                                break;
                            case "System.DateTime":
                                DateTime dt = System.Convert.ToDateTime(pDataSet.Tables[0].Rows[rNo].ItemArray[i]);
                                cValue = strIdentBegin + dt.ToString("MM.dd.yyy HH:mm:ss") + strIdentEnd;
                                break;
                            case "System.Decimal":
                                cValue = pDataSet.Tables[0].Rows[rNo].ItemArray[i].ToString();
                                cValue = cValue.Replace(",", ".");
                                break;
                            case "System.Guid":
                                cValue = strIdentBegin + pDataSet.Tables[0].Rows[rNo].ItemArray[i].ToString() + strIdentEnd;
                                break;
                            case "System.Byte[]":
                                cValue = pDataSet.Tables[0].Rows[rNo].ItemArray[i].ToString();
                                break;
                            case "System.Byte":
                                cValue = pDataSet.Tables[0].Rows[rNo].ItemArray[i].ToString();
                                break;
                            default:
                                cValue = pDataSet.Tables[0].Rows[rNo].ItemArray[i].ToString();
                                break;
                        }
                    }
                    cName = pDataSet.Tables[0].Columns[i].ToString();
                    cmdtxt = cmdtxt + "@" + cName + "="
                        + cValue;
                    if (i < total - 1) {
                        cmdtxt += ",";
                    }
                }
            }
            if (cmdtxt[cmdtxt.Length - 1].ToString() == ",") cmdtxt = cmdtxt.Substring(0, cmdtxt.Length - 1);
            return cmdtxt;
        }

        private int insertQuery(string dataSetName, DataSetMain chDataSet) {
            #region insertQuery
            int total = 0;
            int count = 0;
            DataSetMain myChangedDataSet;
            string cmdtxt = "";
            myChangedDataSet = (DataSetMain)chDataSet.GetChanges(DataRowState.Added);
            #region dataSet
            #region scanning rows
            for (total = 0; total < myChangedDataSet.Tables[0].Rows.Count; total++) {
                if (myChangedDataSet.HasErrors) {
                } else {
                    cmdtxt = ParseDataSet(dataSetName, myChangedDataSet, total);
                    switch (dataSetName.ToLower()) {
                        case "priklad jak je mozno vytvorit nestandardni insert":
                            cmdtxt = "dsp_cUtvar_insert " + cmdtxt;
                            break;
                        default:
                            if (sessionId == null) cmdtxt = "@sessionid=null," + cmdtxt;
                            else cmdtxt = "@sessionid=[" + sessionId.Replace("]", "]]") + "]," + cmdtxt;
                            cmdtxt = "dsp_" + dataSetName + "_insert " + cmdtxt;
                            break;
                    }
                    // A closed connection skips the row without an error; the loop goes on and the
                    // row is still counted in the result.
                    if (sqlConn.State == System.Data.ConnectionState.Open) {
                        #region execute query
                        #region useCounters
                        string sHistorie = "|" + vratTedString(); //než to zase po dotazu projdu....
                        DateTime actDateTime = DateTime.Now;
                        #endregion
                        try {
                            #region kontrolaHTLESC
                            zkontrolujHTLESC();
                            #endregion
                            CYVETO.Sys.AvTrace.WriteToTrace("Execute SQL cmd : \"" + cmdtxt + "\"", this, sessionId);
                            SqlCommand myCommand = GetSqlCommand(cmdtxt, sqlConn);
                            myCommand.CommandTimeout = sqlCommandTimeOut;
                            count = smd_ExecuteNonQuery_with_counters(myCommand);
                            myCommand.Dispose();
                            #region useCounters
                            sHistorie = "dsp_" + dataSetName + "_insert" + sHistorie + "|" + vratTedString();
                            prihodCommand(sHistorie, cmdtxt, actDateTime, System.DateTime.Now);
                            #endregion
                        } catch (Exception ex) {
                            naplnHashLastExecSqlCommand(sessionId, cmdtxt);
                            #region useCounters
                            sHistorie = "dsp_" + dataSetName + "_insert ERROR" + sHistorie + "|" + vratTedString();
                            prihodCommand(sHistorie, cmdtxt, actDateTime, System.DateTime.Now);
                            #endregion
                            throw;
                        }
                        #endregion
                    }
                }
            }
            #endregion
            #endregion
            return total;
            #endregion
        }

        /// <summary>
        /// Same per-row scheme as insertQuery, applied to GetChanges(Modified) and calling
        /// "dsp_&lt;name&gt;_update". The column pairs carry no key of their own, so the procedure
        /// receives the row's current values, id included if it is not read-only.
        /// </summary>
        private int updateQuery(string dataSetName, DataSetMain chDataSet) {
            #region updateQuery
            int total = 0;
            int count = 0;
            DataSetMain myChangedDataSet;
            string cmdtxt = "";
            myChangedDataSet = (DataSetMain)chDataSet.GetChanges(DataRowState.Modified);
            #region dataSet
            #region scanning rows
            for (total = 0; total < myChangedDataSet.Tables[0].Rows.Count; total++) {
                if (myChangedDataSet.HasErrors) {
                } else {
                    cmdtxt = ParseDataSet(dataSetName, myChangedDataSet, total);
                    switch (dataSetName.ToLower()) {
                        case "priklad jak je mozno vytvorit nestandardni update":
                            cmdtxt = "dsp_cUtvar_update " + cmdtxt;
                            break;
                        default:
                            if (sessionId == null) cmdtxt = "@sessionid=null," + cmdtxt;
                            else cmdtxt = "@sessionid=[" + sessionId.Replace("]", "]]") + "]," + cmdtxt;
                            cmdtxt = "dsp_" + dataSetName + "_update " + cmdtxt;
                            break;
                    }
                    if (sqlConn.State == System.Data.ConnectionState.Open) {
                        #region execute query
                        #region useCounters
                        string sHistorie = "|" + vratTedString(); //než to zase po dotazu projdu....
                        DateTime actDateTime = DateTime.Now;
                        #endregion
                        try {
                            #region kontrolaHTLESC
                            zkontrolujHTLESC();
                            #endregion
                            CYVETO.Sys.AvTrace.WriteToTrace("Execute SQL cmd : \"" + cmdtxt + "\"", this, sessionId);
                            SqlCommand myCommand = GetSqlCommand(cmdtxt, sqlConn);
                            myCommand.CommandTimeout = sqlCommandTimeOut;
                            count = smd_ExecuteNonQuery_with_counters(myCommand);
                            myCommand.Dispose();
                            #region useCounters
                            sHistorie = "dsp_" + dataSetName + "_update" + sHistorie + "|" + vratTedString();
                            prihodCommand(sHistorie, cmdtxt, actDateTime, System.DateTime.Now);
                            #endregion
                        } catch (Exception ex) {
                            naplnHashLastExecSqlCommand(sessionId, cmdtxt);
                            #region useCounters
                            sHistorie = "dsp_" + dataSetName + "_update ERROR" + sHistorie + "|" + vratTedString();
                            prihodCommand(sHistorie, cmdtxt, actDateTime, System.DateTime.Now);
                            #endregion
                            throw;
                        }
                        #endregion
                    }
                }
            }
            #endregion
            #endregion
            return total;
            #endregion
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Vraci instanci objektu SqlCommand
        /// </summary>
        /// <param name="cmdText">Retezec, ktery se posle jako SQL prikaz pro srv</param>
        /// <param name="sqlConnection">Spojeni na SQL server</param>
        /// <returns>SqlCommand</returns>
        private SqlCommand GetSqlCommand(string cmdText, SqlConnection sqlConnection) {
            // Enlists the command in the open transaction. SqlClient refuses to run a command on a
            // connection with a pending local transaction unless the command's Transaction is set.
            // Every command created here is also written to the database-operation trace.
            SqlCommand cm = new SqlCommand(cmdText, sqlConnection);
            if (sqlTransaction != null) cm.Transaction = sqlTransaction;
            CYVETO.Sys.AvTrace.WriteToTrace("Execute SQL cmd : \"" + cmdText + "\"", this, AvTrace.TraceType.databaseOperation, sessionId, AvTrace.TraceSubType.Begin);
            return cm;
        }

        /// <summary>
        /// Returns false without touching the database when no session id is stored. Otherwise it
        /// runs ssp_cActiveUserUpdate for the session; a failure is recorded as the last failed
        /// command and rethrown, so it propagates out of init. Returns true also when the
        /// connection is not open.
        /// </summary>
        private bool updateActiveUser() {
            string sSqlSelectCommand = null;
            if (sessionId == null) return false;
            int count = 0;
            if (sqlConn.State == System.Data.ConnectionState.Open) {
                sSqlSelectCommand = "ssp_cActiveUserUpdate @sessionid=[" + sessionId.Replace("]", "]]") + "]";
                CYVETO.Sys.AvTrace.WriteToTrace("Execute SQL cmd : \"" + "ssp_cActiveUserUpdate" + "\"", this, sessionId);
                SqlCommand myCommandSqlSelect = GetSqlCommand(sSqlSelectCommand, sqlConn);
                myCommandSqlSelect.CommandTimeout = sqlCommandTimeOut;
                try {
                    #region kontrolaHTLESC
                    zkontrolujHTLESC();
                    #endregion
                    count = smd_ExecuteNonQuery_with_counters(myCommandSqlSelect);
                } catch {
                    naplnHashLastExecSqlCommand(sessionId, sSqlSelectCommand);
                    throw;
                }

                myCommandSqlSelect.Dispose();
            }
            return true;
        }
        #endregion
    }
}
