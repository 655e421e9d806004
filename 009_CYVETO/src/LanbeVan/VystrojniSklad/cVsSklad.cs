/*
 * Maps one equipment warehouse record between the cVsSklad dataset and typed fields. ServerLoad
 * reads the first row, and ServerSave writes the code, name and cost centre id back through
 * FillEmpty and SaveDataSet. The cost centre number and name are read-only extras: they are taken
 * from the loaded row when present and are never saved.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.VystrojniSklad
{
    /// <summary>
    /// Equipment warehouse: its code, name and cost centre (number and name of the cost centre
    /// come with the record).
    /// </summary>
    [Serializable]
    public class cVsSklad : SmallHistoricObject
    {
        private DBString kod;
        private DBString nazev;
        private DBGuid cStredisko_id;
        /// <summary>
        /// Plain strings rather than DB types, and outside the access checks that guard the other
        /// fields.
        /// </summary>
        private string strediskoCislo;
        private string strediskoNazev;

        public cVsSklad(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cVsSklad"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.kod = row["kod"].ToString();
            this.nazev = row["nazev"].ToString();
            this.cStredisko_id = row["cStredisko_id"].ToString();
            // Columns.Contains covers a result set without the cost-centre columns. In that case
            // the value stays null, while a column that is present but holds a database null gives
            // an empty string.
            this.strediskoCislo = row.Table.Columns.Contains("strediskoCislo") ? row["strediskoCislo"].ToString() : null;
            this.strediskoNazev = row.Table.Columns.Contains("strediskoNazev") ? row["strediskoNazev"].ToString() : null;
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["kod"] = this.kod.Value;
            row["nazev"] = this.nazev.Value;
            // Only the three editable columns are written; the cost-centre number and name are not
            // stored with the warehouse.
            row["cStredisko_id"] = this.cStredisko_id.Value;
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

        public DBGuid CStredisko_id
        {
            get { return IsAccessRead("cStredisko_id") ? cStredisko_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cStredisko_id")) cStredisko_id = value; }
        }

        /// <summary>
        /// Both return the raw field with no IsAccessRead check, and return null when the column
        /// was missing at load.
        /// </summary>
        public string StrediskoCislo { get { return strediskoCislo; } }
        public string StrediskoNazev { get { return strediskoNazev; } }
    }
}
