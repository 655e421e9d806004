/*
 * Holds one period row of a PK cash desk: its period text, the cash desk id and a closed flag.
 * cPKObdobiSingl.SoucasneObdobi creates one and calls ServerLoad with the id from the first row of
 * the cPKObdobi_Soucasne query. JePrihlasen stores the result as the current period.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>
    /// Period (month) of a PK cash desk; Obdobi is the text YYMM.
    /// </summary>
    [Serializable]
    public class cPKObdobi : SmallHistoricObject
    {
        /// <summary>
        /// The period text is stored as given, with no format check in this class.
        /// </summary>
        private DBString obdobi;
        private DBGuid cPKPokladna_id;
        /// <summary>
        /// The flag is only stored; ServerSave writes it like any other column, without checking
        /// it.
        /// </summary>
        private DBBool uzavreno;

        public cPKObdobi(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPKObdobi"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.obdobi = row["obdobi"].ToString();
            this.cPKPokladna_id = row["cPKPokladna_id"].ToString();
            // The flag is read through its text form and converted to DBBool by its conversion
            // from string.
            this.uzavreno = row["uzavreno"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["obdobi"] = this.obdobi.Value;
            row["cPKPokladna_id"] = this.cPKPokladna_id.Value;
            row["uzavreno"] = this.uzavreno.Value;
            this.SaveDataSet(ds);
        }

        public DBString Obdobi
        {
            get { return IsAccessRead("obdobi") ? obdobi : DBString.AccessDeny; }
            set { if (IsAccessWrite("obdobi")) obdobi = value; }
        }

        public DBGuid CPKPokladna_id
        {
            get { return IsAccessRead("cPKPokladna_id") ? cPKPokladna_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPKPokladna_id")) cPKPokladna_id = value; }
        }

        public DBBool Uzavreno
        {
            get { return IsAccessRead("uzavreno") ? uzavreno : DBBool.AccessDeny; }
            set { if (IsAccessWrite("uzavreno")) uzavreno = value; }
        }

    }
}
