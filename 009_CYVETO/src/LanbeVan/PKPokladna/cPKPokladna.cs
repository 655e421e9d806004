/*
 * Holds one cash desk record of the SQL object cPKPokladna and moves it between a database row and
 * typed fields. ServerLoad fills the five fields and the id from row 0 of table 0 that LoadDataset
 * returns, and ServerSave copies the fields into the row FillEmpty prepares and hands it to
 * SaveDataSet, so the column names in both methods must stay the same. The public properties guard
 * each field through IsAccessRead and IsAccessWrite, keyed by that same column name. The two
 * server methods use the fields directly and so bypass those checks.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>
    /// Cash desk of the PK cash module: its code, name, organisation, cost centre and currency.
    /// </summary>
    [Serializable]
    public class cPKPokladna : SmallHistoricObject
    {
        private DBString kodPokladny;
        private DBString popisPokladny;
        private DBString nazevOrganizace;
        private DBGuid cStredisko_id;
        private DBGuid cMena_id;

        public cPKPokladna(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPKPokladna"; } }

        /// <summary>
        /// Only row 0 of table 0 is read. If LoadDataset returns no row, Rows[0] throws
        /// IndexOutOfRangeException before any field is changed. Each value goes through ToString,
        /// so a database null arrives as an empty string.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.kodPokladny = row["kodPokladny"].ToString();
            this.popisPokladny = row["popisPokladny"].ToString();
            this.nazevOrganizace = row["nazevOrganizace"].ToString();
            this.cStredisko_id = row["cStredisko_id"].ToString();
            this.cMena_id = row["cMena_id"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["kodPokladny"] = this.kodPokladny.Value;
            row["popisPokladny"] = this.popisPokladny.Value;
            row["nazevOrganizace"] = this.nazevOrganizace.Value;
            row["cStredisko_id"] = this.cStredisko_id.Value;
            row["cMena_id"] = this.cMena_id.Value;
            this.SaveDataSet(ds);
        }

        /// <summary>
        /// Without read access the getter returns DBString.AccessDeny instead of the stored code.
        /// Without write access the setter drops the value silently, so the caller gets no sign
        /// that the write was refused.
        /// </summary>
        public DBString KodPokladny
        {
            get { return IsAccessRead("kodPokladny") ? kodPokladny : DBString.AccessDeny; }
            set { if (IsAccessWrite("kodPokladny")) kodPokladny = value; }
        }

        public DBString PopisPokladny
        {
            get { return IsAccessRead("popisPokladny") ? popisPokladny : DBString.AccessDeny; }
            set { if (IsAccessWrite("popisPokladny")) popisPokladny = value; }
        }

        public DBString NazevOrganizace
        {
            get { return IsAccessRead("nazevOrganizace") ? nazevOrganizace : DBString.AccessDeny; }
            set { if (IsAccessWrite("nazevOrganizace")) nazevOrganizace = value; }
        }

        public DBGuid CStredisko_id
        {
            get { return IsAccessRead("cStredisko_id") ? cStredisko_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cStredisko_id")) cStredisko_id = value; }
        }

        public DBGuid CMena_id
        {
            get { return IsAccessRead("cMena_id") ? cMena_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cMena_id")) cMena_id = value; }
        }

    }
}
