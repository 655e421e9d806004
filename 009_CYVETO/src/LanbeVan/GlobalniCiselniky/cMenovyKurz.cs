/*
 * Holds one exchange-rate row: the id of its cMena currency, the rate type, the date and the rate
 * value. ServerLoad copies each column through its string form into the typed fields. ServerSave
 * writes the fields' Value back into a fresh row from FillEmpty. All four properties gate access
 * by column name through IsAccessRead and IsAccessWrite.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.GlobalniCiselniky
{
    /// <summary>
    /// Exchange rate of a currency of one rate type, valid from its date.
    /// </summary>
    [Serializable]
    public class cMenovyKurz : SmallHistoricObject
    {
        /// <summary>
        /// Only the currency's id is stored; the cMena object itself is not loaded here.
        /// </summary>
        private DBGuid cMena_id;
        private DBString typKurzu;
        private DBDateTime datumKurzu;
        private DBDecimal kurz;

        public cMenovyKurz(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cMenovyKurz"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.cMena_id = row["cMena_id"].ToString();
            this.typKurzu = row["typKurzu"].ToString();
            // The date and the rate arrive as text from ToString and reach DBDateTime and
            // DBDecimal through their implicit conversion from string.
            this.datumKurzu = row["datumKurzu"].ToString();
            this.kurz = row["kurz"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["cMena_id"] = this.cMena_id.Value;
            row["typKurzu"] = this.typKurzu.Value;
            row["datumKurzu"] = this.datumKurzu.Value;
            row["kurz"] = this.kurz.Value;
            this.SaveDataSet(ds);
        }

        public DBGuid CMena_id
        {
            get { return IsAccessRead("cMena_id") ? cMena_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cMena_id")) cMena_id = value; }
        }

        public DBString TypKurzu
        {
            get { return IsAccessRead("typKurzu") ? typKurzu : DBString.AccessDeny; }
            set { if (IsAccessWrite("typKurzu")) typKurzu = value; }
        }

        public DBDateTime DatumKurzu
        {
            // A denied read returns DBDateTime.AccessDeny instead of the stored date. A denied
            // write is dropped without an error.
            get { return IsAccessRead("datumKurzu") ? datumKurzu : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("datumKurzu")) datumKurzu = value; }
        }

        public DBDecimal Kurz
        {
            get { return IsAccessRead("kurz") ? kurz : DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("kurz")) kurz = value; }
        }

    }
}
