/*
 * Keeps whole database tables cached in memory in static hashtables, loading each on first use
 * through getDataTableFromSQL with either a SqlDataAdapter or DBOService, and serves row reads and
 * writes keyed by the id column. Writes set the shared necoSeZmenilo flag, and a timer that
 * InitializeTable starts once calls saveAllTables every 20 seconds to push pending inserts,
 * updates and deletes back to the database. Semaphores are rows of the cSemafor table, read and
 * replaced with a compare-then-set step under semaforLock. Cached tables, adapters and the flag
 * are static and shared by all instances, and changes to them lock on the type object.
 */
using System;

namespace CYVETO.Sys
{
    // obslouzeni velke synchronizacni smycky v samostatne tride, aby se neblokovaly operace na socketu
    [CYVETO.CYVETOFramework.Attribute.ServerSideAttribute(CYVETO.CYVETOFramework.Attribute.ServerMode.Singleton)]
    internal class innerStateServerSingl
    {
        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public void InitializeTable(string tableName)
        {
            // Caches the table before starting the save timer; nastartujTajmr starts the timer
            // only on its first call.
            getDataTableFromSQL(tableName);
            nastartujTajmr();
        }

        private static System.Timers.Timer saveTimer = new System.Timers.Timer();
        private static bool pannaTajmr = true;
        private static void nastartujTajmr()
        {
            // pannaTajmr ensures the Elapsed handler is attached only once, so repeated
            // InitializeTable calls don't schedule duplicate saves; 20000 ms is 20 seconds.
            if (pannaTajmr)
            {
                pannaTajmr = false;
                //nastartuj tajmr pro ukladani
                saveTimer.Elapsed +=
    new System.Timers.ElapsedEventHandler(synchronize_timer);
                saveTimer.Interval = 20000;
                saveTimer.Enabled = true;
                saveTimer.Start();
            }
        }

        /// <summary>
        /// Returns DataRow swith as klic for table
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="klic"></param>
        /// <returns></returns>
        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public System.Data.DataSet GetDataRow(string tableName, object klic)
        {
            System.Data.DataTable dt = getDataTableFromSQL(tableName);
            // FindRows searches the default view, whose sort is set to id when the table is
            // loaded, so klic is matched against the id column; only the first match is used, and
            // null is passed on when none is found.
            System.Data.DataRowView[] drvs = dt.DefaultView.FindRows(klic);
            System.Data.DataRow dr = null;
            if (drvs != null && drvs.Length > 0)
            {
                dr = drvs[0].Row;
            }
            return StateServer.getDataSetFromDataRow(dr);
        }

        /// <summary>
        /// Returns DataRow swith as klic for table
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="klic"></param>
        /// <returns></returns>
        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public System.Data.DataSet GetDataRow(string tableName, object klic, bool new_row)
        {
            System.Data.DataTable dt = getDataTableFromSQL(tableName);
            System.Data.DataRowView[] drvs = dt.DefaultView.FindRows(klic);
            System.Data.DataRow dr = null;
            if (drvs != null && drvs.Length > 0)
            {
                dr = drvs[0].Row;
            }
            else
            {
                // The new row takes the table's schema but is not added to it; it enters the cache
                // only if the caller sends it back through InsertUpdateDataRow, as
                // NastavSemaforVizPuvodni does.
                if (new_row)
                {
                    dr = dt.NewRow();
                }
            }
            return StateServer.getDataSetFromDataRow(dr);
        }

        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public void SetValue(string tableName, string columnName, object klic, object value)
        {
            System.Data.DataTable dt = getDataTableFromSQL(tableName);
            // The table is fetched outside the lock, but the lookup and change happen under the
            // same type lock that saveAllTables holds while saving.
            lock (typeof(innerStateServerSingl))
            {
                System.Data.DataRowView[] drvs = dt.DefaultView.FindRows(klic);
                if (drvs != null && drvs.Length > 0)
                {
                    drvs[0].Row[columnName] = value;

                    // For stsAktivniUzivatel each change can be appended to odhlasovani.txt in the
                    // application path when Enviroment.LogujOdhlasovani is on; any logging error
                    // is swallowed, so the update itself still stands.
                    if (tableName == "stsAktivniUzivatel")
                    {
                        try
                        {
                            if (CYVETO.CYVETOFramework.Enviroment.LogujOdhlasovani)
                            {
                                System.IO.File.AppendAllText(System.IO.Path.Combine(CYVETO.CYVETOFramework.Enviroment.GetAppPath(), "odhlasovani.txt"),
                                    string.Format("SetValue now: {0} | tableName: {1} | columnName: {2} | klic: {3} | value: {4} | drvs.Length: {5} | MachineName: {6} | UserName: {7} | GetAppPath: {8} | CurrentDirectory: {9}\r\n",
                                    DateTime.Now, tableName, columnName, klic, value, drvs.Length, System.Environment.MachineName, System.Environment.UserName, CYVETO.CYVETOFramework.Enviroment.GetAppPath(), System.Environment.CurrentDirectory));
                            }
                        }
                        catch { }
                    }
                    // The flag is set only when a matching row was changed; an unknown key leaves
                    // the table and the flag as they were.
                    necoSeZmenilo = true;
                }
            }
        }

        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public void InsertUpdateDataRow(string tableName, System.Data.DataSet ds)
        {
            // The incoming row must carry an id and every column of the cached table, because
            // values are copied by column name; extra columns in it are ignored.
            System.Data.DataRow dr = StateServer.getDataRowFromDataSet(ds);
            System.Data.DataTable dt = getDataTableFromSQL(tableName);

            // kontrola stejneho klice
            object _id = dr["id"];

            lock (typeof(innerStateServerSingl))
            {
                System.Data.DataRowView[] drvs = dt.DefaultView.FindRows(_id);
                System.Data.DataRow drOrg = null;
                if (drvs != null && drvs.Length > 0)
                {
                    // update
                    drOrg = drvs[0].Row;
                    foreach (System.Data.DataColumn dc in dt.Columns)
                    {
                        drOrg[dc.ColumnName] = dr[dc.ColumnName];
                    }
                }
                else
                {
                    // row neexistuje, vytvorim novy a nastavim mu data
                    System.Data.DataRow newRow = dt.NewRow();
                    foreach (System.Data.DataColumn dc in dt.Columns)
                    {
                        newRow[dc.ColumnName] = dr[dc.ColumnName];
                    }
                    // The row is added in the Added state and an updated row above becomes
                    // Modified, so either counts as a pending change for the next save.
                    dt.Rows.Add(newRow);
                }
            }

            necoSeZmenilo = true;
        }

        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public void DeleteDataRow(string tableName, object _id)
        {
            System.Data.DataTable dt = getDataTableFromSQL(tableName);
            // kontrola stejneho klice
            lock (typeof(innerStateServerSingl))
            {
                System.Data.DataRowView[] drvs = dt.DefaultView.FindRows(_id);
                // Delete marks a loaded row as Deleted, so it stays in the table until
                // saveAllTables sends its original id and accepts the changes; a row added since
                // the last save is removed at once.
                if (drvs != null && drvs.Length > 0) drvs[0].Row.Delete();
            }
            necoSeZmenilo = true;
        }

        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public System.Data.DataSet GetDataTableCopy(string tableName)
        {
            // Copies the whole DataSet holding the table, schema and rows, so the caller can
            // change the result without touching the cache.
            return getDataTableFromSQL(tableName).DataSet.Copy();
        }

        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public void DeletAllTables()
        {
            deletAllTables();
        }
        #region Semafory

        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public bool NastavSemafor(CYVETO.Sys.StateServer.SemaforKey key, CYVETO.Sys.StateServer.SemaforState state, CYVETO.Sys.StateServer.SemaforState currenState, TimeSpan lifetime)
        {
            // True only when the semaphore was in the expected state currenState and was therefore
            // switched to state.
            return NastavSemaforVizPuvodni(key, state, currenState, lifetime) == currenState;
        }

        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public CYVETO.Sys.StateServer.SemaforState NastavSemaforVizPuvodni(CYVETO.Sys.StateServer.SemaforKey key, CYVETO.Sys.StateServer.SemaforState state, CYVETO.Sys.StateServer.SemaforState currenState, TimeSpan lifetime)
        {
            // keyToId throws for a key missing from keyAndId, before any lock is taken.
            string id = keyToId(key);
            // semaforLock makes the read, compare and write one step across threads, so two
            // callers expecting the same state cannot both succeed.
            lock (semaforLock)
            {
            // The id is lowercased for the lookup, and a row whose state is DBNull, such as a
            // fresh one, counts as Unlocked.
            System.Data.DataSet dsData = CYVETO.CYVETOFramework.innerStateServerSingl_Proxy.GetDataRow("cSemafor", id.ToLower(), true);
            System.Data.DataTable dt = dsData.Tables[0];
            System.Data.DataRow dr = dt.Rows[0];
            StateServer.SemaforState currentState;
            // State is stored as a single character, so writing (char)state and reading
            // ToString()[0] back round-trip the same SemaforState member.
            currentState = (dr["state"] == DBNull.Value ? StateServer.SemaforState.Unlocked : (StateServer.SemaforState)dr["state"].ToString()[0]);
            if (currentState == currenState)
            {
                dr["id"] = id.ToLower();
                dr["state"] = (char)state;
                // Expiration is the server's current time plus lifetime; InsertUpdateDataRow then
                // updates the cached row by id or adds it.
                dr["expiration"] = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now + lifetime;
                InsertUpdateDataRow("cSemafor", dsData);
            }
            // Returns the state found before any change, so a caller can tell which state blocked
            // the swap.
            return currentState;
            }
        }

        private static readonly object semaforLock = new object();

        private string keyToId(CYVETO.Sys.StateServer.SemaforKey key)
        {
            string k = null;
            // Linear search of the registered pairs; the first pair whose key matches gives the
            // row id.
            foreach (object[] sa in keyAndId)
            {
                if ((CYVETO.Sys.StateServer.SemaforKey)sa[0] == key)
                {
                    k = sa[1].ToString();
                    break;
                }
            }
            if (string.IsNullOrEmpty(k)) throw new Exception("Byl použit nezaregistrovaný StateServer.SemaforKey enum. Registraci provedete zápisem do CYVETO.Sys.innerStateServerSingl.keyAndId.");
            return k;
        }
        /// <summary>
        /// Each entry pairs a SemaforKey with the id of its row in cSemafor; a key must be added
        /// here before it can be used.
        /// </summary>
        static object[][] keyAndId = new object[][]{
        new object[]{CYVETO.Sys.StateServer.SemaforKey.EDS_Import, "b8fa080a-e387-4321-8cc9-3fa5a23f0862"},
        // testovaci semafor
        new object[]{CYVETO.Sys.StateServer.SemaforKey.Semafor_test, "fa718db3-a6c5-49d4-b045-521cdc9086d2"}
        };
        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public CYVETO.Sys.StateServer.SemaforState ZjistiSemafor(CYVETO.Sys.StateServer.SemaforKey key)
        {
            string id = keyToId(key);
            // Unlike NastavSemaforVizPuvodni this reads without semaforLock and never creates a
            // row; no row means Unlocked.
            System.Data.DataSet ds = CYVETO.CYVETOFramework.innerStateServerSingl_Proxy.GetDataRow("cSemafor", id);
            StateServer.SemaforState stavSemaforu;
            if (ds.Tables[0].Rows.Count == 0)
                stavSemaforu = StateServer.SemaforState.Unlocked;
            else
                stavSemaforu = (StateServer.SemaforState)ds.Tables[0].Rows[0]["state"].ToString()[0];
            return stavSemaforu;
        }
        #endregion

        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public string TestRychlosti(string retezec)
        {
            // Returns its argument unchanged.
            return retezec;
        }

        /// <summary>
        /// One GUID per loaded type, used as the session id for every DBOService connection this
        /// class opens.
        /// </summary>
        private static string myPseudoSessionID = System.Guid.NewGuid().ToString();
        #region Synchronizacni helpery

        // vnitrni promenna kvuli urychleni, aby se vubec nepouzivala synchronizace pri statickych tabulkach
        private static bool necoSeZmenilo = false;
        /// <summary>
        /// Chooses between SqlDataAdapter access and DBOService access in both loading and saving;
        /// it starts as false.
        /// </summary>
        private static bool primyPristup = false;

        private static void synchronize_timer(
            Object source,
            System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The flag is cleared before saving, so a change that arrives during the save sets
                // it again and is picked up on the next tick.
                if (necoSeZmenilo)
                {
                    necoSeZmenilo = false;
                    saveAllTables();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // tato chyba je nadale padani kvuli chybe u redirecetu stranek. 
                SharedFramework.ResetAbort();
            }
            catch (Exception ex)
            {
                // Other errors are logged and not rethrown, so nothing propagates out of the timer
                // handler.
                CYVETO.CYVETOFramework.CYVETOError.ZalogujExceptionANikdyNespadni(ex);
            }
        }

        /// <summary>
        /// Cached DataTables by table name; seznamAdapteru holds the adapter created for the same
        /// name.
        /// </summary>
        private static System.Collections.Hashtable seznamTabulek;
        private static System.Collections.Hashtable seznamAdapteru;

        private static void deletAllTables()
        {
            // Does nothing until some table has been cached; otherwise it empties both caches and
            // runs dsp_StateTables_delete, so the next access to any table reloads it from the
            // database.
            if (seznamTabulek != null)
            {
                string sqlS = "exec dsp_StateTables_delete";
                lock (typeof(innerStateServerSingl))
                {
                    seznamTabulek.Clear();
                    seznamAdapteru.Clear();
                    using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(getConnectionString()))
                    {
                        System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(sqlS, connection);
                        connection.Open();
                        com.ExecuteNonQuery();
                    }
                }
            }
        }
        private static void saveAllTables()
        {
            if (seznamTabulek != null)
            {
                // nyni ulozim data do databaze
                foreach (System.Collections.DictionaryEntry key in seznamTabulek)
                {
                    // Each cached table is saved in turn, reaching its DataSet through the table's
                    // DataSet property.
                    string keyS = (string)key.Key;
                    System.Data.DataTable value = (System.Data.DataTable)key.Value;
                    CYVETO.Sys.Data.DataSetMain ds = (CYVETO.Sys.Data.DataSetMain)value.DataSet;

                    if (primyPristup)
                    {
                        System.Data.SqlClient.SqlDataAdapter a = (System.Data.SqlClient.SqlDataAdapter)seznamAdapteru[keyS];
                        lock (typeof(innerStateServerSingl))
                        {
                            // Under the type lock the adapter writes all pending changes of this
                            // DataSet.
                            a.Update(ds);
                        }
                    }
                    else
                    {
                        CYVETO.Sys.Obj.DBOService dbo = new CYVETO.Sys.Obj.DBOService();
                        CYVETO.DBCore.DbSvr.Config DbC = getDbConfig();
                        // A new DBOService connection is opened for every table on every save,
                        // using the state-server database config.
                        dbo.Connect(myPseudoSessionID, DbC.DBServer, DbC.DBName, true);

                        lock (typeof(innerStateServerSingl))
                        {
                            // Deleted rows are sent first, one Delete call per row; their id is
                            // read from the Original version because a deleted row has no current
                            // values.
                            System.Data.DataTable smazaneRadky = ds.Tables[keyS].GetChanges(System.Data.DataRowState.Deleted);
                            if (smazaneRadky != null)
                            {
                                try
                                {
                                    foreach (System.Data.DataRow dr in smazaneRadky.Rows)
                                        dbo.Delete(myPseudoSessionID, keyS, dr["id", System.Data.DataRowVersion.Original].ToString());
                                }
                                catch (System.Threading.ThreadAbortException)
                                {
                                    // tato chyba je nadale padani kvuli chybe u redirecetu stranek. 
                                    SharedFramework.ResetAbort();
                                }
                                catch (Exception ex)
                                {
                                    CYVETO.CYVETOFramework.CYVETOError.ZalogujExceptionANikdyNespadni(ex);
                                }
                            }

                            try
                            {
                                dbo.Save(myPseudoSessionID, keyS, ref ds, keyS);
                                // AcceptChanges clears the Added, Modified and Deleted states
                                // after a successful Save, so the next tick only sends later
                                // changes.
                                ds.AcceptChanges();
                            }
                            catch (InvalidOperationException ioex)
                            {
                                // On InvalidOperationException the changes are not accepted and
                                // stay pending; EnforceConstraints is switched off and back to its
                                // former value, and a blank row is added and deleted, which
                                // removes it outright because it is in the Added state.
                                bool ec = ds.EnforceConstraints;
                                ds.EnforceConstraints = false;
                                ds.EnforceConstraints = ec;
                                System.Data.DataRow dr = ds.Tables[keyS].NewRow();
                                ds.Tables[keyS].Rows.Add(dr);
                                dr.Delete();
                                CYVETO.CYVETOFramework.CYVETOError.ZalogujExceptionANikdyNespadni(ioex);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Pridavani tabulek

        private static string getConnectionString()
        {
            CYVETO.DBCore.DbSvr.ConfigObjContainer configContainer = new CYVETO.DBCore.DbSvr.ConfigObjContainer();
            CYVETO.DBCore.DbSvr.DBConfig DbC = new CYVETO.DBCore.DbSvr.DBConfig(configContainer);
            // Reads the database configuration and asks getDbConfig for the state-server entry;
            // the pool size and command timeout of 100 are passed by reference to
            // GetConnectionString, and no config gives a null connection string.
            DbC.Read(false);
            CYVETO.DBCore.DbSvr.Config conf = getDbConfig();
            string connectionString = null;
            if (conf != null)
            {
                int maxPoolCount = 100;
                int commandTimeout = 100;
                connectionString = DbC.ConfigCollection.GetConnectionString(conf.DBServer, conf.DBName, ref maxPoolCount, ref commandTimeout);
            }
            return connectionString;
        }
        private static CYVETO.DBCore.DbSvr.Config getDbConfig()
        {
            CYVETO.DBCore.DbSvr.ConfigObjContainer configContainer = new CYVETO.DBCore.DbSvr.ConfigObjContainer();
            CYVETO.DBCore.DbSvr.DBConfig DbC = new CYVETO.DBCore.DbSvr.DBConfig(configContainer);
            DbC.Read(false);
            // Prefers the dedicated state-server config and falls back to the default one.
            CYVETO.DBCore.DbSvr.Config conf = DbC.ConfigCollection.GetConfigStateServer();
            if (conf == null)
            {
                conf = DbC.ConfigCollection.GetDefaultConfig();
            }
            return conf;
        }

        private static bool nezkousetZnovaPripojeniDoDatabaze = false;
        /// <summary>
        /// Ziska staticke tabulky z databaze nebo se pripoji k databazi pro ziskani dynamicke tabulku
        /// </summary>
        /// <param name="jmenoTabulky"></param>
        /// <returns></returns>
        private static System.Data.DataTable getDataTableFromSQL(string jmenoTabulky)
        {
            // Both caches are created lazily on the first table request.
            if (seznamTabulek == null)
                seznamTabulek = new System.Collections.Hashtable();
            if (seznamAdapteru == null)
                seznamAdapteru = new System.Collections.Hashtable();

            // A table is loaded only once; later calls return the cached instance, so all callers
            // share the same rows.
            if (!seznamTabulek.Contains(jmenoTabulky))
            {
                System.Data.DataSet ds = new CYVETO.Sys.Data.DataSetMain();
                System.Data.SqlClient.SqlDataAdapter a = new System.Data.SqlClient.SqlDataAdapter();
                if (primyPristup)
                {
                    // QuoteIdentifier quotes the table name before it goes into the select text.
                    string sqlS = string.Format("select * from {0}", new System.Data.SqlClient.SqlCommandBuilder().QuoteIdentifier(jmenoTabulky));
                    System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(getConnectionString());
                    // Creating the command builder on the adapter lets a later a.Update generate
                    // insert, update and delete commands from this select.
                    System.Data.SqlClient.SqlCommandBuilder cb = new System.Data.SqlClient.SqlCommandBuilder(a);
                    a.SelectCommand = new System.Data.SqlClient.SqlCommand(sqlS, connection);
                    a.Fill(ds);
                }
                else
                {
                    CYVETO.Sys.Obj.DBOService dbo = new CYVETO.Sys.Obj.DBOService();
                    CYVETO.DBCore.DbSvr.Config DbC = getDbConfig();
                    dbo.Connect(myPseudoSessionID, DbC.DBServer, DbC.DBName, true);
                    lock (typeof(innerStateServerSingl))
                    {
                        ds = dbo.Load(myPseudoSessionID, jmenoTabulky, null, false);
                    }
                }

                // The first table is renamed to the requested name because saveAllTables looks it
                // up by that name, and sorting the view by id is what lets every FindRows call
                // search by id.
                ds.Tables[0].TableName = jmenoTabulky;
                ds.Tables[0].DefaultView.Sort = "id";
                lock (typeof(innerStateServerSingl))
                {
                    // An adapter is stored for every table, also in DBOService mode, so both
                    // caches keep the same keys.
                    seznamTabulek.Add(jmenoTabulky, ds.Tables[0]);
                    seznamAdapteru.Add(jmenoTabulky, a);
                }
            }
            return (System.Data.DataTable)seznamTabulek[jmenoTabulky];
        }
        #endregion
    }
}
