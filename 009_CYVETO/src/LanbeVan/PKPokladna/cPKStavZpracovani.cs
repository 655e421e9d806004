using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>
    /// Processing state of PK cash documents a cash-desk login works in (the state of the cash module, own SQL object).
    /// </summary>
    [Serializable]
    public class cPKStavZpracovani : CYVETO.LanbeVan.Pokladna.cStavZpracovani
    {
        public cPKStavZpracovani(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPKStavZpracovani"; } }
    }
}
