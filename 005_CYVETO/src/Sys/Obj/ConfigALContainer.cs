using System;
using System.Collections;

namespace CYVETO.Sys.Obj
{
    /// <summary>
    /// Profily automatickeho prihlaseni nactene z konfigurace (ALConfig): alias -> uzivatel, server, databaze, heslo.
    /// </summary>
    public class ConfigALContainer
    {
        private Hashtable profily = new Hashtable();

        public void Add(string alias, string userName, string dbServer, string dbName, string password)
        {
            profily[alias.ToLower()] = new string[] { userName, dbServer, dbName, password };
        }

        public int Count
        {
            get { return profily.Count; }
        }

        /// <summary>
        /// Vrati jmeno uzivatele profilu a jeho databazi a heslo; neznamy alias vrati null.
        /// </summary>
        public string GetUserProfile(string alias, out string dbServer, out string dbName, out string password)
        {
            string[] p = alias == null ? null : (string[])profily[alias.ToLower()];
            dbServer = p == null ? null : p[1];
            dbName = p == null ? null : p[2];
            password = p == null ? null : p[3];
            return p == null ? null : p[0];
        }
    }
}
