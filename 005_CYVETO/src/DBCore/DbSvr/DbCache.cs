/*
 * Keeps commonly used tables in one static DataSetMain shared by every DbCache instance, keyed by
 * the table name passed as "what". Load hands callers a copy of a cached table. If the table is
 * not cached yet, Load calls loadCache, which fetches it through a DbServer and stores it, and
 * then Load calls itself again to return the copy. IsCasched decides whether a name is served from
 * the cache at all. When it returns false, Load returns null, and as shown it returns false for
 * every name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Timers;
using CYVETO.Sys.Data;
using CYVETO.Sys.Obj;

namespace CYVETO.DBCore.DbSvr
{
	/// <summary>
	/// Zakladni sloz pro loadoani casto pouzivanych DataSetu
	/// </summary>
	public sealed class DbCache
	{

        #region global variables

        /// <summary>
        /// Static, so every DbCache instance reads and fills the same set of tables, one per cached
        /// name.
        /// </summary>
        static CYVETO.Sys.Data.DataSetMain cDataSet = new CYVETO.Sys.Data.DataSetMain();

        #endregion

		/// <summary>
		/// Each instance starts its own timer, which raises OnTimer every 60 seconds for as long as
		/// the timer exists.
		/// </summary>
		public DbCache(){
            System.Timers.Timer aTimer = new System.Timers.Timer();
            aTimer.Elapsed += new ElapsedEventHandler(OnTimer);
            
            // Set the Interval to 1 minute (60000 milliseconds).
            aTimer.Interval = 60000;
            aTimer.Enabled = true;
		}

        /// <summary>
        /// Returns a new DataSetMain whose only table is a copy of the cached table named by what,
        /// or null when IsCasched rejects the name. The session, id, where and additionalParams
        /// arguments are used only if the table has to be loaded.
        /// </summary>
        public DataSetMain Load(string sessionid, string what, string id, string where, System.Collections.Hashtable additionalParams)
        {
            if (IsCasched(what)) 
            {
                DataSetMain dds = new DataSetMain();
                if (cDataSet.Tables.Contains(what))
                {
                    System.Data.DataTable dt = new DataTable(what);
                    // The copy replaces the empty table made on the previous line, so a caller can
                    // change the result without touching the shared cache.
                    dt = cDataSet.Tables[what].Copy();
                    dds.Tables.Clear();
                    dds.Tables.Add(dt);
                }
                else
                {
                    loadCache(sessionid, what, id, where, additionalParams);
                    // The recursive call ends because loadCache has just added the table under
                    // this name. If loadCache throws, the exception reaches the caller instead.
                    dds = Load(sessionid, what, id, where, additionalParams);
                }
                return dds;
            }
            else
                return null;
        }

        public bool IsCasched(string what)
        {
            return false;
        }

        /// <summary>
        /// Loads the table only when the name is not cached yet, so a repeated call for the same
        /// name does nothing.
        /// </summary>
        private void loadCache(string sessionid, string what, string id, string where, System.Collections.Hashtable additionalParams)
        {
            if (!cDataSet.Tables.Contains(what))
            {
                DataSetMain resDS = new DataSetMain();
                try
                {
                    // v tomto pripade zakladni pripojeni s default databazi
                    DbServer dbs = new DbServer(null, null);
                    resDS = dbs.Load(sessionid, what, id, where, additionalParams, false);
                }
                catch (SqlException)
                {
                    // A SqlException is rethrown unchanged, and nothing is added to the cache.
                    throw;
                }
                System.Data.DataTable dt = new DataTable(what);
                // Only the first table of the result is cached. It is renamed to what so that
                // Contains(what) finds it on later calls.
                dt = resDS.Tables[0].Copy();
                dt.TableName = what;            
                cDataSet.Tables.Add(dt);
            }
        }

        /// <summary>
        /// Forces a fresh load by dropping any cached table of this name first, so that the
        /// Contains check in loadCache does not skip the fetch.
        /// </summary>
        private void reLoadCache(string sessionid, string what, string id, string where, System.Collections.Hashtable additionalParams)
        {
            if (cDataSet.Tables.Contains(what))
            {
                cDataSet.Tables.Remove(what);
            }
            loadCache(sessionid, what, id, where, additionalParams);
        }

        // Specify what you want to happen when the Elapsed event is raised.
        public static void OnTimer(Object source, ElapsedEventArgs e)
        {
        }
	}
}
