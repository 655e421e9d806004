/*
 * Keeps a business-partner row and moves it between the database and the object. ServerLoad fills
 * the six fields plus ID from the first row that LoadDataset returns. ServerSave copies them into
 * the row from FillEmpty and calls SaveDataSet. cPobockaSingl.SavePartnerJednorazovy saves a
 * partner first and then gives its ID to the new branch, inside one transaction. Every property is
 * guarded by IsAccessRead and IsAccessWrite, with the column name as the key.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.ObchodniPripad
{
    /// <summary>
    /// Business partner: code, name, IČ, DIČ, legal (P) or natural (F) person, and whether it is a one-off partner (Jednorazovy "A").
    /// </summary>
    [Serializable]
    public class cPartner : SmallHistoricObject
    {
        private DBString kodPartnera;
        private DBString nazev;
        private DBString ico;
        private DBString dic;
        /// <summary>
        /// The setters take any text; nothing in this class limits typOsoby to P or F, or
        /// jednorazovy to A.
        /// </summary>
        private DBString typOsoby;
        private DBString jednorazovy;

        public cPartner(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPartner"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            // ID is set from the row before the other fields. A DBNull column arrives as an empty
            // string from ToString.
            this.ID = row["id"].ToString();
            this.kodPartnera = row["kodPartnera"].ToString();
            this.nazev = row["nazev"].ToString();
            this.ico = row["ico"].ToString();
            this.dic = row["dic"].ToString();
            this.typOsoby = row["typOsoby"].ToString();
            this.jednorazovy = row["jednorazovy"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["kodPartnera"] = this.kodPartnera.Value;
            row["nazev"] = this.nazev.Value;
            row["ico"] = this.ico.Value;
            row["dic"] = this.dic.Value;
            row["typOsoby"] = this.typOsoby.Value;
            row["jednorazovy"] = this.jednorazovy.Value;
            this.SaveDataSet(ds);
        }

        public DBString KodPartnera
        {
            get { return IsAccessRead("kodPartnera") ? kodPartnera : DBString.AccessDeny; }
            set { if (IsAccessWrite("kodPartnera")) kodPartnera = value; }
        }

        public DBString Nazev
        {
            get { return IsAccessRead("nazev") ? nazev : DBString.AccessDeny; }
            set { if (IsAccessWrite("nazev")) nazev = value; }
        }

        public DBString Ico
        {
            get { return IsAccessRead("ico") ? ico : DBString.AccessDeny; }
            // When write access is denied, the assignment is silently ignored and the old value
            // stays; a caller can only notice this by reading the value back.
            set { if (IsAccessWrite("ico")) ico = value; }
        }

        public DBString Dic
        {
            get { return IsAccessRead("dic") ? dic : DBString.AccessDeny; }
            set { if (IsAccessWrite("dic")) dic = value; }
        }

        public DBString TypOsoby
        {
            get { return IsAccessRead("typOsoby") ? typOsoby : DBString.AccessDeny; }
            set { if (IsAccessWrite("typOsoby")) typOsoby = value; }
        }

        public DBString Jednorazovy
        {
            get { return IsAccessRead("jednorazovy") ? jednorazovy : DBString.AccessDeny; }
            set { if (IsAccessWrite("jednorazovy")) jednorazovy = value; }
        }

    }
}
