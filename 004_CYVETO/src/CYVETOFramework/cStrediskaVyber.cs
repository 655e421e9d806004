/*
 * Persistent record of a cost centre a user picked for a report, mapped to the cStrediskaVyberObj
 * SQL object through SmallBaseObject. ServerLoad copies the first row of the dataset loaded for an
 * id into the five fields. ServerSave writes them into the empty row from FillEmpty before
 * SaveDataSet, and the properties only expose the fields between the two calls.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Stredisko vybrane uzivatelem pro sestavu (SQL objekt cStrediskaVyberObj).
    /// </summary>
    [Serializable]
    public class cStrediskaVyber : SmallBaseObject
    {
        /// <summary>
        /// Report, name and number as text, plus references to the cost centre and the user;
        /// ServerSave reads .Value of each, so all five must be set before saving.
        /// </summary>
        private DBString sestava;
        private DBString nazev;
        private DBString cislo;
        private DBGuid cStredisko_id;
        private DBGuid cUzivatel_id;

        public cStrediskaVyber(DBGuid sId)
            : base(sId)
        {
        }

        public override string SQLObjectName
        {
            get { return "cStrediskaVyberObj"; }
        }

        public override void ServerLoad(string Guid)
        {
            System.Data.DataSet dataSet = LoadDataset(Guid);
            // Only row 0 is read, and a database null becomes an empty string through ToString.
            ID = dataSet.Tables[0].Rows[0]["id"].ToString();
            sestava = dataSet.Tables[0].Rows[0]["sestava"].ToString();
            nazev = dataSet.Tables[0].Rows[0]["nazev"].ToString();
            cislo = dataSet.Tables[0].Rows[0]["cislo"].ToString();
            cStredisko_id = dataSet.Tables[0].Rows[0]["cStredisko_id"].ToString();
            cUzivatel_id = dataSet.Tables[0].Rows[0]["cUzivatel_id"].ToString();
        }

        public override void ServerSave()
        {
            // Column names must match those read in ServerLoad.
            Sys.Data.DataSetMain dataSet = FillEmpty();
            System.Data.DataRow row = dataSet.Tables[0].Rows[0];
            row["sestava"] = sestava.Value;
            row["nazev"] = nazev.Value;
            row["cislo"] = cislo.Value;
            row["cStredisko_id"] = cStredisko_id.Value;
            row["cUzivatel_id"] = cUzivatel_id.Value;
            SaveDataSet(dataSet);
        }

        public DBString Sestava
        {
            get { return sestava; }
            set { sestava = value; }
        }

        public DBString Nazev
        {
            get { return nazev; }
            set { nazev = value; }
        }

        public DBString Cislo
        {
            get { return cislo; }
            set { cislo = value; }
        }

        public DBGuid CStredisko_id
        {
            get { return cStredisko_id; }
            set { cStredisko_id = value; }
        }

        public DBGuid CUzivatel_id
        {
            get { return cUzivatel_id; }
            set { cUzivatel_id = value; }
        }
    }
}
