/*
 * Holds one DbServer connection per session in a static Hashtable and lets the rest of the program
 * find, create, disconnect and drop those connections. Writers never change the table in place.
 * Under a lock on the ConnectionStack type they clone it, change the clone and swap the reference
 * in, while readers enumerate whatever table the field points to without locking. GetDbServer is
 * the main entry point: it reuses an existing connection, waiting while that connection is busy,
 * or connects a new one. Subscribers to DisconnectDbEvent are told before a session's connection
 * is disconnected or removed. Other members report transaction state and statistics per session
 * and can force a rollback of a transaction that has stayed idle too long.
 */
using System;
using System.Data;
using System.Threading;
using CYVETO.Sys.Data;
using CYVETO.DBCore.DbSvr;
using CYVETO.Prizpusobeni;

namespace CYVETO.Sys.Obj
{
    public sealed class ConnectionStack
    {
        #region DisconnectDb Event
        public delegate void DisconnectDbDelegate(string sessionId);
        /// <summary>
        /// Backing delegate for DisconnectDbEvent. The disconnect methods read it directly and
        /// invoke it only when it is not null.
        /// </summary>
        private static DisconnectDbDelegate DisconnectDb;
        /// <summary>
        /// Subscribing and unsubscribing lock on the same type object that guards the connections
        /// swap, so concurrent subscribers do not lose one another's handlers.
        /// </summary>
        public static event DisconnectDbDelegate DisconnectDbEvent
        {
            add
            {
                lock (typeof(ConnectionStack))
                {
                    DisconnectDb += value;
                }
            }
            remove
            {
                lock (typeof(ConnectionStack))
                {
                    DisconnectDb -= value;
                }
            }
        }
        #endregion
        #region DbServer

        /// <summary>
        /// Maps each session id to its DbServer. The field is only replaced by a modified clone
        /// under the type lock, never changed in place, so a reader that already holds the old
        /// table can finish enumerating it.
        /// </summary>
        private static System.Collections.Hashtable connections = new System.Collections.Hashtable();

        public ConnectionStack()
		{
		}

		~ConnectionStack() 
		{
		}
        /// <summary>
        /// Returns the session keys in lower case. The array is sized from Count before
        /// enumerating, which relies on connections being the same table throughout the loop.
        /// </summary>
        public static String[] GetSessionIds()
        {
            String[] ids = new String[connections.Count];
            int i = 0;
            foreach (string guid in connections.Keys)
            {
                ids[i] = guid.ToLower();
                i++;
            }
            return ids;
        }
        /// <summary>
        /// vrati informace o aktualnim spojeni k serveru
        /// </summary>
        public static void GetConnectionInfo(string sessionid, ref string dbServerName, ref string dbName)
        {
            DbServer dbs = null;

            if (!connections.Contains(sessionid))
            {
                DataRow dtrow = CYVETOAplication.StateServer.GetDataRow("stsAktivniUzivatel", sessionid);
                if (dtrow != null)
                {
                    GetDbServer(sessionid, dtrow["dbServerName"].ToString(), dtrow["dbName"].ToString());
                }
            }

            if (connections.Contains(sessionid))
            {
                System.Collections.IDictionaryEnumerator enumerator =
                    connections.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    // Keys are matched by exact, case-sensitive string equality here, unlike the
                    // lower-cased, trimmed match used by the rollback methods.
                    if (enumerator.Key.ToString() == sessionid)
                    {
                        dbs = (DbServer)enumerator.Value;
                        dbServerName = dbs.DbServerName;
                        dbName = dbs.DbName;
                        break;
                    }
                }

            }
            return;
        }
        /// <summary>
        /// vrati aktualni spojeni k serveru, pokud je zaneprazdnene, ceka na jeho uvolneni
        /// </summary>
        public static DbServer GetDbServerOneServer(string sessionid)
        {
            DbServer dbs = null;

            if (connections.Contains(sessionid))
            {
                System.Collections.IDictionaryEnumerator enumerator =
                    connections.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    if (enumerator.Key.ToString() == sessionid)
                    {
                        dbs = (DbServer)enumerator.Value;
                        int ii = 0;
                        while (dbs.Busy)
                        {
                            Thread.Sleep(200);
                            ii++;
                            if (ii > 300)
                                throw new Exception("Connection - Chyba databázové spojení je zaneprázdněno. Zkuste akci zopakovat později.");
                        }
                        break;
                    }
                }

            }
            return dbs;
        }
        /// <summary>
        /// vrati aktualni spojeni k serveru
        /// </summary>
        public static DbServer GetDbServer(string sessionid, string dbServerName, string dbName)
        {
            return GetDbServer(sessionid, dbServerName, dbName, false);
        }
        /// <summary>
        /// vrati aktualni spojeni k serveru, pokud neexistuje vytvori ho
        /// </summary>
        public static DbServer GetDbServer(string sessionid, string dbServerName, string dbName, bool stateServer)
        {
            DbServer dbs = GetDbServerOneServer(sessionid);

            if (dbs == null)
            {
                dbs = new DbServer(dbServerName, dbName);
                dbs.StateServer = stateServer;
                dbs.Connect(stateServer);
                lock (typeof(ConnectionStack))
                {
                    if (connections.Contains(sessionid))
                    {
                        dbs.Disconnect();
                        dbs = null;
                    }
                    else
                    {
                        // Copy-on-write: the clone gets the new entry and then replaces the field,
                        // so readers enumerating the old table see no change under them.
                        System.Collections.Hashtable copy = (System.Collections.Hashtable)connections.Clone();
                        copy.Add(sessionid, dbs);
                        connections = copy;
                    }
                }
                if (dbs == null)
                    dbs = GetDbServerOneServer(sessionid);
            }
            return dbs;
        }
        /// <summary>
        /// odpoji aktualni spojeni k serveru
        /// </summary>
        public static void DisconnectDbServer(string sessionid)
        {
            if (DisconnectDb != null)
            {
                DisconnectDb(sessionid);
            }

            DbServer dbs = null;

            if (connections.Contains(sessionid))
            {
                System.Collections.IDictionaryEnumerator enumerator =
                    connections.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    if (enumerator.Key.ToString() == sessionid)
                    {
                        dbs = (DbServer)enumerator.Value;
                        dbs.Disconnect();
                        break;
                    }
                }

            }
            return;
        }
        #region Transactions
        /// <summary>
        /// Allows checking wether or not sessionId is in transaction
        /// </summary>
        public static bool IsInTransaction(string sessionid)
        {
            bool result = false;
            DbServer dbs = null;

            if (sessionid != null)
                if (connections.Contains(sessionid))
                {
                    System.Collections.IDictionaryEnumerator enumerator =
                        connections.GetEnumerator();

                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Key.ToString() == sessionid)
                        {
                            dbs = (DbServer)enumerator.Value;
                            result = dbs.SqlTransactionCount > 0;
                            break;
                        }
                    }
                }
            return result;
        }

        /// <summary>
        /// Rolls back a transaction that has been idle too long and reports whether it did. All of
        /// these must hold: the connection is not Busy, it has an open transaction, CasPosledniAkce
        /// is not DateTime.MaxValue, and more than TransactionTimeOut seconds have passed since
        /// CasPosledniAkce. For example, with a timeout of 120 and a last action 150 seconds ago,
        /// it rolls back and returns true.
        /// </summary>
        public static bool ZjistiJeVTranACasOdPoslAkceARollback_ServerOnly(string sessionId)
        {
            bool vyRollbackovano = false;
            if (sessionId != null)
            {
                System.Collections.IDictionaryEnumerator enumerator =
                    connections.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    // Here keys are compared lower-cased and trimmed, so " ABC" and "abc" name the
                    // same session.
                    if (sessionId.ToLower().Trim() == enumerator.Key.ToString().ToLower().Trim())
                    {
                        DbServer dbs = (DbServer)enumerator.Value;
                        if (dbs.Busy == false)
                        {
                            if (dbs.SqlTransactionCount > 0)
                            {
                                if (dbs.CasPosledniAkce != DateTime.MaxValue)
                                {
                                    if ((DateTime.Now - dbs.CasPosledniAkce).TotalSeconds > (dbs.TransactionTimeOut))
                                    {
                                        RollbackniNasilneTransakci(sessionId); vyRollbackovano = true;
                                    }
                                }
                            }
                        }
                        break;
                    }
                }
            }
            return vyRollbackovano;
        }

        /// <summary>
        /// Rolls back the first connection whose key matches under the same lower-case, trimmed
        /// comparison, passing a fixed reason text, and does nothing if no key matches.
        /// </summary>
        public static void RollbackniNasilneTransakci(string sessionId)
        {
            System.Collections.IDictionaryEnumerator enumerator = connections.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (sessionId.ToLower().Trim() == enumerator.Key.ToString().ToLower().Trim())
                {
                    DbServer dbs = (DbServer)enumerator.Value;
                    dbs.RollbackTransaction("násilné ukončení transakce", null);
                    return;
                }
            }
        }

        /// <summary>
        /// Builds a report for the one session whose key equals guid exactly. It holds up to two
        /// rows: the current or recently finished transaction, and the longest transaction
        /// recorded. The login, username, zamestnanec, computer and domain columns are created but
        /// not filled here.
        /// </summary>
        public static DataTable GetTransations(string guid)
        {
            DataTable tables = new DataTable("trans");
            tables.Columns.Add("sessionid");
            tables.Columns.Add("login");
            tables.Columns.Add("username");
            tables.Columns.Add("zamestnanec");
            tables.Columns.Add("computer");
            tables.Columns.Add("domain");
            tables.Columns.Add("dbservername");
            tables.Columns.Add("dbname");
            tables.Columns.Add("exceutedCommands");
            tables.Columns.Add("tridyKdeVolanoBeginTran");
            tables.Columns.Add("transcount", typeof(int));
            tables.Columns.Add("transbegin");
            tables.Columns.Add("transend");
            tables.Columns.Add("transtime", typeof(double));
            tables.Columns.Add("transresume");
            tables.Columns.Add("ismax", typeof(bool));
            bool addmax = true;
            DbServer dbs = null;
            System.Collections.IDictionaryEnumerator enumerator = connections.GetEnumerator();
            while (enumerator.MoveNext())
            {
                addmax = true;
                if (guid == enumerator.Key.ToString())
                {
                    dbs = (DbServer)enumerator.Value;
                    DataRow dr = tables.NewRow();
                    // While a transaction is open, its current row is marked ismax when the
                    // recorded maximum time is not above the current time. In that case addmax
                    // stops the separate maximum row. For example, a current time of 12 against a
                    // maximum of 10 gives a single row marked ismax.
                    if (dbs.SqlTransactionCount > 0)
                    {
                        dr["sessionid"] = enumerator.Key.ToString();
                        dr["dbservername"] = dbs.DbServerName;
                        dr["dbname"] = dbs.DbName;
                        dr["exceutedCommands"] = dbs.ExecutedCommands;
                        dr["tridyKdeVolanoBeginTran"] = dbs.TridyKdeVolanoBeginTran;
                        dr["transcount"] = dbs.SqlTransactionCount;
                        dr["transbegin"] = dbs.SqlTransactionBegin;
                        dr["transend"] = dbs.SqlTransactionEnd;
                        dr["transtime"] = dbs.SqlTransactionTime;
                        dr["transresume"] = dbs.SqlTransactionResume;
                        if (dbs.SqlTransactionTimeMax <= dbs.SqlTransactionTime)
                        {
                            dr["ismax"] = true;
                            addmax = false;
                        }
                        else
                            dr["ismax"] = false;
                        tables.Rows.Add(dr);
                    }
                    else
                    {
                        // A finished transaction is listed only if SqlTransactionEnd is less than
                        // 6 minutes ago.
                        TimeSpan tspa = (DateTime.Now - Convert.ToDateTime(dbs.SqlTransactionEnd));
                        if (tspa.TotalMinutes < 6) // uchovani prikazu jen na 6 minut..
                        {
                            dr["sessionid"] = enumerator.Key.ToString();
                            dr["dbservername"] = dbs.DbServerName;
                            dr["dbname"] = dbs.DbName;
                            dr["exceutedCommands"] = dbs.ExecutedCommands;
                            dr["tridyKdeVolanoBeginTran"] = dbs.TridyKdeVolanoBeginTran;
                            dr["transcount"] = dbs.SqlTransactionCount;
                            dr["transbegin"] = dbs.SqlTransactionBegin;
                            dr["transend"] = dbs.SqlTransactionEnd;
                            dr["transtime"] = dbs.SqlTransactionTime;
                            dr["transresume"] = dbs.SqlTransactionResume;
                            dr["ismax"] = false;
                            tables.Rows.Add(dr);
                        }
                    }
                    dr = tables.NewRow();
                    // Adds the longest transaction as its own row when it is longer than the
                    // current one, above zero and not already flagged. For example, a current time
                    // of 3.5 and a maximum of 10 give two rows. This row takes its details from
                    // the Max properties but its transcount from the current count.
                    if (dbs.SqlTransactionTimeMax > dbs.SqlTransactionTime && dbs.SqlTransactionTimeMax > 0 && addmax)
                    {
                        dr["sessionid"] = enumerator.Key.ToString();
                        dr["dbservername"] = dbs.DbServerName;
                        dr["dbname"] = dbs.DbName;
                        dr["exceutedCommands"] = dbs.ExecutedCommandsMax;
                        dr["tridyKdeVolanoBeginTran"] = dbs.TridyKdeVolanoBeginTranMax;
                        dr["transcount"] = dbs.SqlTransactionCount;
                        dr["transbegin"] = dbs.SqlTransactionBeginMax;
                        dr["transend"] = dbs.SqlTransactionEndMax;
                        dr["transtime"] = dbs.SqlTransactionTimeMax;
                        dr["transresume"] = dbs.SqlTransactionResumeMax;
                        dr["ismax"] = true;
                        tables.Rows.Add(dr);
                    }
                }
            }
            return tables;
        }

        /// <summary>
        /// Same row-building rules as the per-session overload, applied to every session in the
        /// table instead of one matching key.
        /// </summary>
        public static DataTable GetTransations()
        {
            DataTable tables = new DataTable("trans");
            tables.Columns.Add("sessionid");
            tables.Columns.Add("login");
            tables.Columns.Add("username");
            tables.Columns.Add("zamestnanec");
            tables.Columns.Add("computer");
            tables.Columns.Add("domain");
            tables.Columns.Add("dbservername");
            tables.Columns.Add("dbname");
            tables.Columns.Add("exceutedCommands");
            tables.Columns.Add("tridyKdeVolanoBeginTran");
            tables.Columns.Add("transcount", typeof(int));
            tables.Columns.Add("transbegin");
            tables.Columns.Add("transend");
            tables.Columns.Add("transtime", typeof(double));
            tables.Columns.Add("transresume");
            tables.Columns.Add("ismax", typeof(bool));
            bool addmax = true;
            DbServer dbs = null;
            System.Collections.IDictionaryEnumerator enumerator = connections.GetEnumerator();
            while (enumerator.MoveNext())
            {
                addmax = true;
                dbs = (DbServer)enumerator.Value;
                DataRow dr = tables.NewRow();
                if (dbs.SqlTransactionCount > 0)
                {
                    dr["sessionid"] = enumerator.Key.ToString();
                    dr["dbservername"] = dbs.DbServerName;
                    dr["dbname"] = dbs.DbName;
                    dr["exceutedCommands"] = dbs.ExecutedCommands;
                    dr["tridyKdeVolanoBeginTran"] = dbs.TridyKdeVolanoBeginTran;
                    dr["transcount"] = dbs.SqlTransactionCount;
                    dr["transbegin"] = dbs.SqlTransactionBegin;
                    dr["transend"] = dbs.SqlTransactionEnd;
                    dr["transtime"] = dbs.SqlTransactionTime;
                    dr["transresume"] = dbs.SqlTransactionResume;
                    if (dbs.SqlTransactionTimeMax <= dbs.SqlTransactionTime)
                    {
                        dr["ismax"] = true;
                        addmax = false;
                    }
                    else
                        dr["ismax"] = false;
                    tables.Rows.Add(dr);
                }
                else
                {
                    TimeSpan tspa = (DateTime.Now - Convert.ToDateTime(dbs.SqlTransactionEnd));
                    if (tspa.TotalMinutes < 6) // uchovani prikazu jen na 6 minut..
                    {
                        dr["sessionid"] = enumerator.Key.ToString();
                        dr["dbservername"] = dbs.DbServerName;
                        dr["dbname"] = dbs.DbName;
                        dr["exceutedCommands"] = dbs.ExecutedCommands;
                        dr["tridyKdeVolanoBeginTran"] = dbs.TridyKdeVolanoBeginTran;
                        dr["transcount"] = dbs.SqlTransactionCount;
                        dr["transbegin"] = dbs.SqlTransactionBegin;
                        dr["transend"] = dbs.SqlTransactionEnd;
                        dr["transtime"] = dbs.SqlTransactionTime;
                        dr["transresume"] = dbs.SqlTransactionResume;
                        dr["ismax"] = false;
                        tables.Rows.Add(dr);
                    }
                }
                dr = tables.NewRow();
                if (dbs.SqlTransactionTimeMax > dbs.SqlTransactionTime && dbs.SqlTransactionTimeMax > 0 && addmax)
                {
                    dr["sessionid"] = enumerator.Key.ToString();
                    dr["dbservername"] = dbs.DbServerName;
                    dr["dbname"] = dbs.DbName;
                    dr["exceutedCommands"] = dbs.ExecutedCommandsMax;
                    dr["tridyKdeVolanoBeginTran"] = dbs.TridyKdeVolanoBeginTranMax;
                    dr["transcount"] = dbs.SqlTransactionCount;
                    dr["transbegin"] = dbs.SqlTransactionBeginMax;
                    dr["transend"] = dbs.SqlTransactionEndMax;
                    dr["transtime"] = dbs.SqlTransactionTimeMax;
                    dr["transresume"] = dbs.SqlTransactionResumeMax;
                    dr["ismax"] = true;
                    tables.Rows.Add(dr);
                }
            }
            return tables;
        }
        /// <summary>
        /// Vrati info o transakci (nejdelsi)
        /// </summary>
        public static System.Collections.Hashtable GetTransactionInfo(string sessionid)
        {
            DbServer dbs = GetDbServerOneServer(sessionid);
            System.Collections.Hashtable info = new System.Collections.Hashtable();
            info.Add("DelkaTransakce", -1);
            info.Add("Prikaz", "---");
            info.Add("DelkaPrikazu", -1);
            if (dbs != null)
            {
                info["DelkaTransakce"] = dbs.SqlTransactionTimeMax;
                info["Prikaz"] = DbServer.GetUserCommandMaxText(sessionid);
                info["DelkaPrikazu"] = DbServer.GetUserCommandMaxTime(sessionid);
            }
            return info;
        }
        /// <summary>
        /// spusti merici program pro delku akci session
        /// </summary>
        public static void AddUserCommandMaxInfo(string sessionid)
        {
            DbServer dbs = GetDbServerOneServer(sessionid);
            if (dbs != null)
                DbServer.AddUserCommandMax(sessionid);
        }
        /// <summary>
        /// zastavi merici program pro delku akci session
        /// </summary>
        public static void RemoveUserCommandMaxInfo(string sessionid)
        {
            DbServer.RemoveUserCommandMax(sessionid);
        }
        #endregion
        /// <summary>
        /// Raises DisconnectDbEvent, disconnects the session's connection and then removes its key
        /// through a cloned table. A later GetDbServer for this session will therefore open a new
        /// connection.
        /// </summary>
        public static void RemoveDbServer(string sessionid)
        {
            if (DisconnectDb != null)
            {
                DisconnectDb(sessionid);
            }
            int dbc = 0;
            DbServer dbs = null;
            if (connections.Contains(sessionid))
            {
                System.Collections.IDictionaryEnumerator enumerator =
                    connections.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    if (enumerator.Key.ToString() == sessionid)
                    {
                        dbs = (DbServer)enumerator.Value;
                        dbs.Disconnect();
                        dbs = null;
                        dbc++;
                    }
                }
                lock (typeof(ConnectionStack))
                {
                    System.Collections.Hashtable copy = (System.Collections.Hashtable)connections.Clone();
                    copy.Remove(sessionid);
                    connections = copy;
                }
            }
        }
        /// <summary>
        /// Disconnects and drops every connection whose LastUse is more than 10 hours old. For
        /// example, a LastUse of 08:00 is past the limit at 18:01, since Compare returns a positive
        /// value only when now is strictly later than LastUse plus 10 hours.
        /// </summary>
        private static void removeStuffy()
        {
            DbServer dbs = null;
            String testSessionid = null;
            int keyCount = 0;

            // table to delete afterward
            String[] keysToDel = new String[connections.Count];
            // The key array was sized from Count before this loop, so it has room for every entry
            // enumerated here.
            foreach (System.Collections.DictionaryEntry de in connections)
            {
                dbs = (DbServer)de.Value;
                // app. 10 hour
                DateTime dt1 = System.DateTime.Now;
                DateTime dt2 = dbs.LastUse.AddHours(10);
                int idleLimitComparison = System.DateTime.Compare(dt1, dt2);
                if (idleLimitComparison > 0)
                {
                    // time to close
                    dbs.Disconnect();
                    dbs = null;
                    testSessionid = de.Key.ToString();
                    // store key for del
                    keysToDel[keyCount] = testSessionid;
                    keyCount++;

                }
            }

            // delete
            // Keys are removed only after the foreach finishes, since removing inside it would
            // make the enumeration throw; they all go from one copy, which then replaces the table.
            lock (typeof(ConnectionStack))
            {
                System.Collections.Hashtable copy = (System.Collections.Hashtable)connections.Clone();
                for (int i = 0; i < keyCount; i++)
                    copy.Remove(keysToDel[i]);
                connections = copy;
            }
        }
        #endregion


    }
}
