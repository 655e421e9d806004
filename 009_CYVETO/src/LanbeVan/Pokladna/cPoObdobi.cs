/*
 * Holds one cash-desk period of the SQL object cPoObdobi and maps its three columns and the id
 * between a database row and typed fields. ServerLoad reads row 0 of table 0, and ServerSave fills
 * the row from FillEmpty and passes it to SaveDataSet. Each property checks read or write access
 * for its own column name.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.Pokladna
{
    /// <summary>
    /// Period (month) of a cash desk; Obdobi is the text YYMM.
    /// </summary>
    [Serializable]
    public class cPoObdobi : SmallHistoricObject
    {
        /// <summary>
        /// Stored as text. Nothing here checks that it has the four-character form, so the caller
        /// must build it correctly.
        /// </summary>
        private DBString obdobi;
        private DBGuid cPokladna_id;
        private DBBool uzavreno;

        public cPoObdobi(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPoObdobi"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.obdobi = row["obdobi"].ToString();
            this.cPokladna_id = row["cPokladna_id"].ToString();
            this.uzavreno = row["uzavreno"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["obdobi"] = this.obdobi.Value;
            row["cPokladna_id"] = this.cPokladna_id.Value;
            row["uzavreno"] = this.uzavreno.Value;
            this.SaveDataSet(ds);
        }

        public DBString Obdobi
        {
            get { return IsAccessRead("obdobi") ? obdobi : DBString.AccessDeny; }
            set { if (IsAccessWrite("obdobi")) obdobi = value; }
        }

        public DBGuid CPokladna_id
        {
            get { return IsAccessRead("cPokladna_id") ? cPokladna_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPokladna_id")) cPokladna_id = value; }
        }

        /// <summary>
        /// Uzavreno is only a stored flag. This class does not refuse to save a closed period or
        /// the documents in it.
        /// </summary>
        public DBBool Uzavreno
        {
            get { return IsAccessRead("uzavreno") ? uzavreno : DBBool.AccessDeny; }
            set { if (IsAccessWrite("uzavreno")) uzavreno = value; }
        }

    }
}
