using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Navratova hodnota volani serveru (prenasi se pres remoting, proto Serializable).
    /// </summary>
    [Serializable]
    public class NH_DataSet_Int
    {
        public System.Data.DataSet Data;
        public int PocetRadek;
    }
}
