using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Navratova hodnota volani serveru (prenasi se pres remoting, proto Serializable).
    /// </summary>
    [Serializable]
    public class NH_DataTable_Int
    {
        public System.Data.DataTable Data;
        public int PocetRadek;
    }
}
