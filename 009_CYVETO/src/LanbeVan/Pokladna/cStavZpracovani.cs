/*
 * Loads and saves one processing-state record, a number stav with a description popis. It uses the
 * same pattern as the other historic objects: the first row of the loaded DataSet comes in, a
 * single row of an empty DataSetMain goes out, and each value sits behind a per-column access
 * check.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.Pokladna
{
    /// <summary>
    /// Processing state of cash documents a cash-desk login works in.
    /// </summary>
    [Serializable]
    public class cStavZpracovani : SmallHistoricObject
    {
        private DBInt stav;
        private DBString popis;

        public cStavZpracovani(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cStavZpracovani"; } }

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
            // A write without access to the column stav is ignored silently, so the object keeps
            // its loaded value.
            set { if (IsAccessWrite("stav")) stav = value; }
        }

        public DBString Popis
        {
            get { return IsAccessRead("popis") ? popis : DBString.AccessDeny; }
            set { if (IsAccessWrite("popis")) popis = value; }
        }

    }
}
