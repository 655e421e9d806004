using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Navratova hodnota volani serveru (prenasi se pres remoting, proto Serializable).
    /// </summary>
    [Serializable]
    public class NH_ArrayObject_Int
    {
        public object[] Data;
        public int PocetRadek;
    }
}
