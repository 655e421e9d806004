/*
 * Gives access to the configured databases and to the server and database a session is connected
 * to. The three configuration methods each build a new ConfigObjContainer, let a DBConfig read
 * into it and use the filled ConfigCollection, so every call reads the configuration afresh.
 * GetUserDbInfo passes straight through to ConnectionStack.
 */
using System;
using System.Collections;

namespace CYVETO.Sys.Obj
{
	public class DBInfo
	{
		public Hashtable GetDbCollection()
		{
            CYVETO.DBCore.DbSvr.ConfigObjContainer config = new CYVETO.DBCore.DbSvr.ConfigObjContainer();
            CYVETO.DBCore.DbSvr.DBConfig dbConfig = new CYVETO.DBCore.DbSvr.DBConfig(config);	
			dbConfig.Read();
			config	= dbConfig.ConfigCollection;
			Hashtable ht = config.GetDbNames();
			return ht;
		}

		/// <summary>
		/// Delegates to ConnectionStack.GetConnectionInfo, which may open a connection for the
		/// session, and leaves both ref arguments unchanged if the session cannot be found.
		/// </summary>
		public void GetUserDbInfo(String sessionid, ref string dbServerName, ref string dbName)
		{
            ConnectionStack.GetConnectionInfo(sessionid, ref dbServerName, ref dbName);
		}

        public string GetDefaultDbInfo(ref string dbServerName, ref string dbName)
        {
            string dbConfigNameTxt = null;
            CYVETO.DBCore.DbSvr.ConfigObjContainer config = new CYVETO.DBCore.DbSvr.ConfigObjContainer();
            CYVETO.DBCore.DbSvr.DBConfig dbConfig = new CYVETO.DBCore.DbSvr.DBConfig(config);
            dbConfig.Read();
            config = dbConfig.ConfigCollection;
            dbConfigNameTxt = config.GetDefaultDbInfo(ref dbServerName, ref dbName);
            return dbConfigNameTxt;
        }

        public int GetDbConfigCount()
        {
            int kolikDB = 1;
            CYVETO.DBCore.DbSvr.ConfigObjContainer config = new CYVETO.DBCore.DbSvr.ConfigObjContainer();
            CYVETO.DBCore.DbSvr.DBConfig dbConfig = new CYVETO.DBCore.DbSvr.DBConfig(config);
            dbConfig.Read();
            config = dbConfig.ConfigCollection;
            // The initial value of 1 is always replaced by the number of entries read from the
            // configuration.
            kolikDB = config.Count;
            return kolikDB;
        }

	}

}
