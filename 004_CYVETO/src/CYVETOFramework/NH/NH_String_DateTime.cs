using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Navratova hodnota volani serveru (prenasi se pres remoting, proto Serializable).
    /// </summary>
    [Serializable]
    public class NH_String_DateTime
    {
        public string DataString;
        public System.DateTime DataDateTime;
    }
}
