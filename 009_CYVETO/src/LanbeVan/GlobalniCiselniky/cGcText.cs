/*
 * Holds one optional text for a module and agenda, with its validity dates, and moves it between a
 * data row and typed fields. ServerLoad fills every field from the first row of the loaded data
 * set, and ServerSave writes them into the empty row that FillEmpty provides. The properties gate
 * each column by the rights checks.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.GlobalniCiselniky
{
    /// <summary>
    /// Optional text (volitelný text) offered in the documents of a module and agenda, valid from/to.
    /// </summary>
    [Serializable]
    public class cGcText : SmallHistoricObject
    {
        private DBString popis;
        private DBString volitelnyText;
        private DBGuid cModul_id;
        private DBGuid cAgenda_id;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

        public cGcText(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cGcText"; } }

        public override void ServerLoad(string Guid)
        {
            // Each typed field is built from the string form of its column; a result table with no
            // rows makes Rows[0] throw IndexOutOfRangeException.
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.popis = row["popis"].ToString();
            this.volitelnyText = row["volitelnyText"].ToString();
            this.cModul_id = row["cModul_id"].ToString();
            this.cAgenda_id = row["cAgenda_id"].ToString();
            this.platnostOd = row["platnostOd"].ToString();
            this.platnostDo = row["platnostDo"].ToString();
        }

        public override void ServerSave()
        {
            // Writes the fields directly rather than through the properties, so every data column
            // is saved with the held value whatever the caller's rights. The id column is not
            // written here and is left to the row from FillEmpty.
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["popis"] = this.popis.Value;
            row["volitelnyText"] = this.volitelnyText.Value;
            row["cModul_id"] = this.cModul_id.Value;
            row["cAgenda_id"] = this.cAgenda_id.Value;
            row["platnostOd"] = this.platnostOd.Value;
            row["platnostDo"] = this.platnostDo.Value;
            this.SaveDataSet(ds);
        }

        /// <summary>
        /// A read without rights returns AccessDeny instead of the field, and a write without
        /// rights is dropped silently; every property of this class follows the same rule.
        /// </summary>
        public DBString Popis
        {
            get { return IsAccessRead("popis") ? popis : DBString.AccessDeny; }
            set { if (IsAccessWrite("popis")) popis = value; }
        }

        public DBString VolitelnyText
        {
            get { return IsAccessRead("volitelnyText") ? volitelnyText : DBString.AccessDeny; }
            set { if (IsAccessWrite("volitelnyText")) volitelnyText = value; }
        }

        public DBGuid CModul_id
        {
            get { return IsAccessRead("cModul_id") ? cModul_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cModul_id")) cModul_id = value; }
        }

        public DBGuid CAgenda_id
        {
            get { return IsAccessRead("cAgenda_id") ? cAgenda_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cAgenda_id")) cAgenda_id = value; }
        }

        public DBDateTime PlatnostOd
        {
            get { return IsAccessRead("platnostOd") ? platnostOd : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostOd")) platnostOd = value; }
        }

        public DBDateTime PlatnostDo
        {
            get { return IsAccessRead("platnostDo") ? platnostDo : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostDo")) platnostDo = value; }
        }

    }
}
