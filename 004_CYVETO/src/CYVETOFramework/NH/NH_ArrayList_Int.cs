using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Navratova hodnota volani serveru (prenasi se pres remoting, proto Serializable).
    /// </summary>
    [Serializable]
    public class NH_ArrayList_Int
    {
        public System.Collections.ArrayList Data;
        public int PocetRadek;
    }
}
