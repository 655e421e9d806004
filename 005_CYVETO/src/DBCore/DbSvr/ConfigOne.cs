using System;

namespace CYVETO.DBCore.DbSvr
{
    /// <summary>
    /// Connection string k databazi podle konfigurace (DBConfig).
    /// </summary>
    public static class ConfigOne
    {
        public static string GetConnectionString(string dbServerName, string dbName, ref int maxPoolCount, ref int cmdTimeout, bool stateServer)
        {
            DBConfig dbConfig = new DBConfig(new ConfigObjContainer());
            dbConfig.Read();
            ConfigObjContainer cont = dbConfig.ConfigCollection;
            // The state server's database is named in its own entry (stateServer="true"); its names come in here.
            return cont.GetConnectionString(dbServerName, dbName, ref maxPoolCount, ref cmdTimeout);
        }
    }
}
