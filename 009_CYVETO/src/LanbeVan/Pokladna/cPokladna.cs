/*
 * Maps one cash-desk record of the SQL object cPokladna to typed fields and back. ServerLoad
 * copies the columns of the first row of the loaded DataSet into the fields. ServerSave writes the
 * fields into the single row of an empty DataSetMain and saves it. Each public property guards its
 * field with a read or write access check on the column name. A new column therefore needs the
 * same name in four places: the field, ServerLoad, ServerSave and its property.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.Pokladna
{
    /// <summary>
    /// Cash desk: its code and name, the organisation and cost centre it belongs to, type (main/secondary) for the current year, currency, and whether the transfer to the ledger asks before it runs and whether the month is closed automatically.
    /// </summary>
    [Serializable]
    public class cPokladna : SmallHistoricObject
    {
        private DBString kodPokladny;
        private DBString popisPokladny;
        private DBString nazevOrganizace;
        private DBGuid cStredisko_id;
        private DBString typPokladny;
        private DBGuid cMena_id;
        private DBBool ptatSePoLimitu;
        private DBBool automatickyZauctovat;

        public cPokladna(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPokladna"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // Only the first row of the first table is read; if the Guid matches no row, Rows[0]
            // throws IndexOutOfRangeException rather than giving an empty cash desk.
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            // Each column is taken as text and assigned to its typed field; a DBNull column
            // becomes an empty string here, because DBNull.ToString returns "".
            this.kodPokladny = row["kodPokladny"].ToString();
            this.popisPokladny = row["popisPokladny"].ToString();
            this.nazevOrganizace = row["nazevOrganizace"].ToString();
            this.cStredisko_id = row["cStredisko_id"].ToString();
            this.typPokladny = row["typPokladny"].ToString();
            this.cMena_id = row["cMena_id"].ToString();
            this.ptatSePoLimitu = row["ptatSePoLimitu"].ToString();
            this.automatickyZauctovat = row["automatickyZauctovat"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            // The row is filled from the fields, not from the properties, so access rights limit
            // what a caller can set but do not filter what is saved.
            row["kodPokladny"] = this.kodPokladny.Value;
            row["popisPokladny"] = this.popisPokladny.Value;
            row["nazevOrganizace"] = this.nazevOrganizace.Value;
            row["cStredisko_id"] = this.cStredisko_id.Value;
            row["typPokladny"] = this.typPokladny.Value;
            row["cMena_id"] = this.cMena_id.Value;
            row["ptatSePoLimitu"] = this.ptatSePoLimitu.Value;
            row["automatickyZauctovat"] = this.automatickyZauctovat.Value;
            this.SaveDataSet(ds);
        }

        public DBString KodPokladny
        {
            // Without read access the caller gets DBString.AccessDeny instead of the stored value;
            // every property below follows this pattern with its own column name.
            get { return IsAccessRead("kodPokladny") ? kodPokladny : DBString.AccessDeny; }
            // Without write access the assignment is dropped silently, with no exception, so a
            // caller cannot tell from the setter whether the value was kept.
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

        public DBString TypPokladny
        {
            get { return IsAccessRead("typPokladny") ? typPokladny : DBString.AccessDeny; }
            set { if (IsAccessWrite("typPokladny")) typPokladny = value; }
        }

        public DBGuid CMena_id
        {
            get { return IsAccessRead("cMena_id") ? cMena_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cMena_id")) cMena_id = value; }
        }

        public DBBool PtatSePoLimitu
        {
            get { return IsAccessRead("ptatSePoLimitu") ? ptatSePoLimitu : DBBool.AccessDeny; }
            set { if (IsAccessWrite("ptatSePoLimitu")) ptatSePoLimitu = value; }
        }

        public DBBool AutomatickyZauctovat
        {
            get { return IsAccessRead("automatickyZauctovat") ? automatickyZauctovat : DBBool.AccessDeny; }
            set { if (IsAccessWrite("automatickyZauctovat")) automatickyZauctovat = value; }
        }

    }
}
