using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Navratova hodnota volani serveru (prenasi se pres remoting, proto Serializable).
    /// </summary>
    [Serializable]
    public class NH_String_String_String_ServerDBName
    {
        public string RetValue;
        public string DBServerName;
        public string DBName;
    }
}
