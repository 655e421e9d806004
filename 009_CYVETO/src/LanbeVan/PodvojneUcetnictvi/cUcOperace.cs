/*
 * Holds one accounting operation of the SQL object cUcOperace and maps it between a database row
 * and typed fields. ServerLoad fills all five fields and the id from row 0 of table 0. ServerSave
 * copies the five fields into the row from FillEmpty and passes it to SaveDataSet. Each property
 * reads or writes its field only when IsAccessRead or IsAccessWrite allows the column of the same
 * name; otherwise it returns AccessDeny or ignores the write.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi
{
    /// <summary>
    /// Accounting operation: its code and name, the debit (MD) and credit (D) accounts it posts to and whether a purpose (Ucel "A") must be given.
    /// </summary>
    [Serializable]
    public class cUcOperace : SmallHistoricObject
    {
        private DBString kod;
        private DBString nazev;
        private DBGuid cUcetMD_id;
        private DBGuid cUcetD_id;
        private DBString ucel;

        public cUcOperace(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cUcOperace"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.kod = row["kod"].ToString();
            this.nazev = row["nazev"].ToString();
            this.cUcetMD_id = row["cUcetMD_id"].ToString();
            this.cUcetD_id = row["cUcetD_id"].ToString();
            this.ucel = row["ucel"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["kod"] = this.kod.Value;
            row["nazev"] = this.nazev.Value;
            row["cUcetMD_id"] = this.cUcetMD_id.Value;
            row["cUcetD_id"] = this.cUcetD_id.Value;
            row["ucel"] = this.ucel.Value;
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

        /// <summary>
        /// ServerSave writes both account links exactly as they are held, whether or not either one
        /// has been set.
        /// </summary>
        public DBGuid CUcetMD_id
        {
            get { return IsAccessRead("cUcetMD_id") ? cUcetMD_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cUcetMD_id")) cUcetMD_id = value; }
        }

        public DBGuid CUcetD_id
        {
            get { return IsAccessRead("cUcetD_id") ? cUcetD_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cUcetD_id")) cUcetD_id = value; }
        }

        /// <summary>
        /// Stored as plain text; nothing in this class limits it to particular values.
        /// </summary>
        public DBString Ucel
        {
            get { return IsAccessRead("ucel") ? ucel : DBString.AccessDeny; }
            set { if (IsAccessWrite("ucel")) ucel = value; }
        }

    }
}
