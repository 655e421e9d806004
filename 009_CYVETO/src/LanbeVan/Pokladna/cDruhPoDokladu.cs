/*
 * Holds one kind of cash document of the SQL object cDruhPoDokladu and maps three text columns and
 * the id between a database row and typed fields. ServerLoad takes row 0 of table 0, and
 * ServerSave fills the row from FillEmpty before calling SaveDataSet. The properties guard each
 * field with access checks keyed on its column name.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.Pokladna
{
    /// <summary>
    /// Kind of cash document: code, description and type (P = receipt, V = expense).
    /// </summary>
    [Serializable]
    public class cDruhPoDokladu : SmallHistoricObject
    {
        private DBString kodDruhu;
        private DBString popisDruhu;
        private DBString typDruhu;

        public cDruhPoDokladu(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cDruhPoDokladu"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.kodDruhu = row["kodDruhu"].ToString();
            this.popisDruhu = row["popisDruhu"].ToString();
            this.typDruhu = row["typDruhu"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["kodDruhu"] = this.kodDruhu.Value;
            row["popisDruhu"] = this.popisDruhu.Value;
            row["typDruhu"] = this.typDruhu.Value;
            this.SaveDataSet(ds);
        }

        public DBString KodDruhu
        {
            get { return IsAccessRead("kodDruhu") ? kodDruhu : DBString.AccessDeny; }
            set { if (IsAccessWrite("kodDruhu")) kodDruhu = value; }
        }

        public DBString PopisDruhu
        {
            get { return IsAccessRead("popisDruhu") ? popisDruhu : DBString.AccessDeny; }
            set { if (IsAccessWrite("popisDruhu")) popisDruhu = value; }
        }

        /// <summary>
        /// The class stores typDruhu as any text and does not restrict it to P or V; any such rule
        /// lives outside this class.
        /// </summary>
        public DBString TypDruhu
        {
            get { return IsAccessRead("typDruhu") ? typDruhu : DBString.AccessDeny; }
            set { if (IsAccessWrite("typDruhu")) typDruhu = value; }
        }

    }
}
