using System;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.RTRozpocet
{
    /// <summary>
    /// Dimension of the budget (RT) for an accounting year: the code list (Ciselnik) its values come
    /// from, its name, order and whether budget authorities are given by it.
    /// </summary>
    [Serializable]
    public class cRTDimenze : SmallBaseObject
    {
        private DBString ciselnik;
        private DBString nazev;
        private DBInt poradi;
        private DBBool pravomoc;

        public cRTDimenze(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cRTDimenze"; } }

        public override void ServerLoad(string Guid)
        {
            NactiZRadku(LoadDataset(Guid).Tables[0].Rows[0]);
        }

        internal void NactiZRadku(DataRow row)
        {
            ID = row["id"].ToString();
            ciselnik = row["ciselnik"].ToString();
            nazev = row["nazev"].ToString();
            poradi = row["poradi"].ToString();
            pravomoc = row["pravomoc"].ToString();
        }

        public DBString Ciselnik { get { return ciselnik; } }
        public DBString Nazev { get { return nazev; } }
        public DBInt Poradi { get { return poradi; } }
        public DBBool Pravomoc { get { return pravomoc; } }
    }
}
