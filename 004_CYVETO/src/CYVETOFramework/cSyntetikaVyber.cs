/*
 * Persistent record of a synthetic account a user picked for a report, mapped to the
 * cSyntetikaVyberObj SQL object through SmallBaseObject. ServerLoad copies the first row of the
 * loaded dataset into the three fields, and ServerSave writes them into the empty row from
 * FillEmpty before SaveDataSet.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Synteticky ucet vybrany uzivatelem pro sestavu (SQL objekt cSyntetikaVyberObj).
    /// </summary>
    [Serializable]
    public class cSyntetikaVyber : SmallBaseObject
    {
        /// <summary>
        /// ServerSave reads .Value of all three fields, so each must be set by ServerLoad or a
        /// property first.
        /// </summary>
        private DBString sestava;
        private DBString cislo;
        private DBGuid cUzivatel_id;

        public cSyntetikaVyber(DBGuid sId)
            : base(sId)
        {
        }

        public override string SQLObjectName
        {
            get { return "cSyntetikaVyberObj"; }
        }

        public override void ServerLoad(string Guid)
        {
            System.Data.DataSet dataSet = LoadDataset(Guid);
            // Only the first row is read; a database null arrives as an empty string.
            ID = dataSet.Tables[0].Rows[0]["id"].ToString();
            sestava = dataSet.Tables[0].Rows[0]["sestava"].ToString();
            cislo = dataSet.Tables[0].Rows[0]["cislo"].ToString();
            cUzivatel_id = dataSet.Tables[0].Rows[0]["cUzivatel_id"].ToString();
        }

        public override void ServerSave()
        {
            Sys.Data.DataSetMain dataSet = FillEmpty();
            System.Data.DataRow row = dataSet.Tables[0].Rows[0];
            row["sestava"] = sestava.Value;
            row["cislo"] = cislo.Value;
            row["cUzivatel_id"] = cUzivatel_id.Value;
            SaveDataSet(dataSet);
        }

        public DBString Sestava
        {
            get { return sestava; }
            set { sestava = value; }
        }

        public DBString Cislo
        {
            get { return cislo; }
            set { cislo = value; }
        }

        public DBGuid CUzivatel_id
        {
            get { return cUzivatel_id; }
            set { cUzivatel_id = value; }
        }
    }
}
