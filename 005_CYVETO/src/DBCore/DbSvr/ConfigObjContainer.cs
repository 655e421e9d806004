/*
 * Keeps database entries in insertion order and answers lookups on them: default and state-server
 * databases, an alias map, and a match by server and name or by alias. GetConnectionString uses
 * that match to build a SqlClient connection string and also returns pool size and command timeout
 * through ref parameters.
 */
using System;
using System.Collections;
using System.Data.SqlClient;

namespace CYVETO.DBCore.DbSvr
{
    /// <summary>
    /// Databaze nactene z konfigurace (DBConfig); z nich se jedine sklada connection string.
    /// </summary>
    [Serializable]
    public class ConfigObjContainer
    {
        /// <summary>
        /// Order matters, since each lookup returns the first matching entry.
        /// </summary>
        private ArrayList configs = new ArrayList();

        public int Count
        {
            get { return configs.Count; }
        }

        public void Add(Config config)
        {
            configs.Add(config);
        }

        /// <summary>
        /// Alias databaze -> [jmeno databaze, server].
        /// </summary>
        public Hashtable GetDbNames()
        {
            Hashtable ht = new Hashtable();
            foreach (Config c in configs)
                ht[c.Alias] = new ArrayList(new object[] { c.DBName, c.DBServer });
            return ht;
        }

        /// <summary>
        /// Databaze oznacena default="true", jinak prvni uvedena; null, kdyz zadna neni.
        /// </summary>
        public Config GetDefaultConfig()
        {
            foreach (Config c in configs)
                if (c.IsDefault) return c;
            // An explicit default wins; otherwise the first entry; an empty container gives null.
            return configs.Count > 0 ? (Config)configs[0] : null;
        }

        /// <summary>
        /// Databaze stavoveho serveru (stateServer="true"), nebo null.
        /// </summary>
        public Config GetConfigStateServer()
        {
            foreach (Config c in configs)
                if (c.IsStateServer) return c;
            return null;
        }

        public string GetDefaultDbInfo(ref string dbServerName, ref string dbName)
        {
            Config c = GetDefaultConfig();
            // With no entries the ref values are left unchanged and null is returned.
            if (c == null) return null;
            dbServerName = c.DBServer;
            dbName = c.DBName;
            return c.Alias;
        }

        /// <summary>
        /// Databaze podle serveru a jmena; jmeno muze byt i alias.
        /// </summary>
        public Config Find(string dbServerName, string dbName)
        {
            // Two passes: first by database name with an empty server matching any server, then by
            // alias; e.g. an entry with alias "Main", name "Ucto" and server "SRV1" is found by
            // (null, "ucto") in the first pass and by ("SRV2", "Main") in the second, whose server
            // is ignored.
            foreach (Config c in configs)
                if (string.Equals(c.DBName, dbName, StringComparison.OrdinalIgnoreCase)
                    && (string.IsNullOrEmpty(dbServerName) || string.Equals(c.DBServer, dbServerName, StringComparison.OrdinalIgnoreCase)))
                    return c;
            foreach (Config c in configs)
                if (string.Equals(c.Alias, dbName, StringComparison.OrdinalIgnoreCase))
                    return c;
            return null;
        }

        public string GetConnectionString(string dbServerName, string dbName, ref int maxPoolCount, ref int commandTimeout)
        {
            Config c = Find(dbServerName, dbName);
            if (c == null)
                throw new ArgumentException("Databáze " + dbServerName + "/" + dbName + " není uvedena v konfiguraci serveru.");
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
            sb.DataSource = c.DBServer;
            sb.InitialCatalog = c.DBName;
            // No user name means Windows integrated security; otherwise an SQL login, with a null
            // password sent as empty.
            if (string.IsNullOrEmpty(c.UserName))
                sb.IntegratedSecurity = true;
            else
            {
                sb.UserID = c.UserName;
                sb.Password = c.Password ?? "";
            }
            sb.MaxPoolSize = c.MaxPoolCount;
            sb.ApplicationName = "CYVETO";
            maxPoolCount = c.MaxPoolCount;
            // Command timeout is not part of a connection string, so it is returned only through
            // the ref parameter.
            commandTimeout = c.CommandTimeout;
            return sb.ConnectionString;
        }
    }
}
