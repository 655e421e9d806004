using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Navratova hodnota volani serveru (prenasi se pres remoting, proto Serializable).
    /// </summary>
    [Serializable]
    public class NH_DBString_DBString_ServerDBName
    {
        public DBString DBServerName;
        public DBString DBName;
    }
}
