/*
 * Maps one row of the cMena table to an object with a code and a name, loading it by id through
 * LoadDataset and writing it back through FillEmpty and SaveDataSet of SmallHistoricObject. Both
 * properties pass through the base class's read and write checks, keyed by the column name.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.GlobalniCiselniky
{
    /// <summary>
    /// Currency of the currency list.
    /// </summary>
    [Serializable]
    public class cMena : SmallHistoricObject
    {
        private DBString kod;
        private DBString nazev;

        public cMena(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cMena"; } }

        public override void ServerLoad(string Guid)
        {
            // Only the first row of the first table is read. With no row, Rows[0] throws
            // IndexOutOfRangeException, and a DBNull column becomes an empty string through
            // ToString.
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.kod = row["kod"].ToString();
            this.nazev = row["nazev"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["kod"] = this.kod.Value;
            row["nazev"] = this.nazev.Value;
            this.SaveDataSet(ds);
        }

        public DBString Kod
        {
            get { return IsAccessRead("kod") ? kod : DBString.AccessDeny; }
            set { if (IsAccessWrite("kod")) kod = value; }
        }

        public DBString Nazev
        {
            get { return IsAccessRead("nazev") ? nazev : DBString.AccessDeny; }
            set { if (IsAccessWrite("nazev")) nazev = value; }
        }

    }
}
