using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>
    /// Processing state of PK cash documents a cash-desk login works in.
    /// </summary>
    [Serializable]
    public class cPKStavZpracovani : SmallHistoricObject
    {
        private DBInt stav;
        private DBString popis;

        public cPKStavZpracovani(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPKStavZpracovani"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.stav = row["stav"].ToString();
            this.popis = row["popis"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["stav"] = this.stav.Value;
            row["popis"] = this.popis.Value;
            this.SaveDataSet(ds);
        }

        public DBInt Stav
        {
            get { return IsAccessRead("stav") ? stav : DBInt.AccessDeny; }
            set { if (IsAccessWrite("stav")) stav = value; }
        }

        public DBString Popis
        {
            get { return IsAccessRead("popis") ? popis : DBString.AccessDeny; }
            set { if (IsAccessWrite("popis")) popis = value; }
        }

    }
}
