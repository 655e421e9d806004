using System;

namespace CYVETO.DBCore.DbSvr
{
    /// <summary>
    /// Jedna databaze z konfiguracniho souboru (element &lt;database&gt;): alias, server, jmeno databaze a parametry pripojeni.
    /// </summary>
    [Serializable]
    public class Config
    {
        public string Alias;
        public string DBServer;
        public string DBName;
        public string UserName;
        public string Password;
        public int MaxPoolCount = 100;
        public int CommandTimeout = 300;
        public bool IsDefault;
        public bool IsStateServer;
    }
}
