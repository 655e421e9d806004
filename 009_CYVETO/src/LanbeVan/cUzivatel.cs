/*
 * Loads and saves one program user (login, personal number and linked employee id) through the
 * cUzivatel SQL object. ServerLoad fills the fields from the first dataset row, and ServerSave
 * copies them into the row from FillEmpty and saves it. Each property guards its own column with a
 * read or write access check.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan
{
    /// <summary>
    /// User of the program: login name, personal number and the employee he is.
    /// </summary>
    [Serializable]
    public class cUzivatel : SmallHistoricObject
    {
        private DBString login;
        private DBString osobniCislo;
        private DBGuid cZamestnanec_id;

        public cUzivatel(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cUzivatel"; } }

        public override void ServerLoad(string Guid)
        {
            // Assumes at least one row; an unknown Guid makes Rows[0] throw.
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.login = row["login"].ToString();
            this.osobniCislo = row["osobniCislo"].ToString();
            // A database null becomes an empty string through ToString before it is converted to
            // DBGuid.
            this.cZamestnanec_id = row["cZamestnanec_id"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["login"] = this.login.Value;
            row["osobniCislo"] = this.osobniCislo.Value;
            row["cZamestnanec_id"] = this.cZamestnanec_id.Value;
            this.SaveDataSet(ds);
        }

        public DBString Login
        {
            get { return IsAccessRead("login") ? login : DBString.AccessDeny; }
            // A denied write keeps the old login without notice, and ServerSave writes that old
            // value.
            set { if (IsAccessWrite("login")) login = value; }
        }

        public DBString OsobniCislo
        {
            get { return IsAccessRead("osobniCislo") ? osobniCislo : DBString.AccessDeny; }
            set { if (IsAccessWrite("osobniCislo")) osobniCislo = value; }
        }

        public DBGuid CZamestnanec_id
        {
            get { return IsAccessRead("cZamestnanec_id") ? cZamestnanec_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cZamestnanec_id")) cZamestnanec_id = value; }
        }

    }
}
