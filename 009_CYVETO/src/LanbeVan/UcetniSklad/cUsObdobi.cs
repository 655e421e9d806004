using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.UcetniSklad
{
    /// <summary>
    /// Period of an accounting warehouse; Obdobi is the text of the period.
    /// </summary>
    [Serializable]
    public class cUsObdobi : SmallHistoricObject
    {
        private DBString obdobi;
        private DBGuid cUsSklad_id;

        public cUsObdobi(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cUsObdobi"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.obdobi = row["obdobi"].ToString();
            this.cUsSklad_id = row["cUsSklad_id"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["obdobi"] = this.obdobi.Value;
            row["cUsSklad_id"] = this.cUsSklad_id.Value;
            this.SaveDataSet(ds);
        }

        /// <summary>
        /// The current (oldest open) period of the warehouse; a warehouse not accounted by periods
        /// (uctovani other than "A") or without an open period gives an empty period.
        /// </summary>
        public static cUsObdobi VratAktualniObdobi(string cUsSklad_id, DBGuid sessionId, string uctovani)
        {
            cUsObdobi obdobi = new cUsObdobi(sessionId);
            if (uctovani != null && uctovani.Trim().ToUpper() == "A")
            {
                DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(cUsSklad_id, "cUsObdobi_Aktualni", sessionId);
                if (dt != null && dt.Rows.Count > 0)
                    obdobi = (cUsObdobi)obdobi.ClientLoad(dt.Rows[0]["id"].ToString());
            }
            return obdobi;
        }

        public DBString Obdobi
        {
            get { return IsAccessRead("obdobi") ? obdobi : DBString.AccessDeny; }
            set { if (IsAccessWrite("obdobi")) obdobi = value; }
        }

        public DBGuid CUsSklad_id
        {
            get { return IsAccessRead("cUsSklad_id") ? cUsSklad_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cUsSklad_id")) cUsSklad_id = value; }
        }

    }
}
