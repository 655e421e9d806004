/*
 * Persistent record for one user setting, mapped to the cXmlConfig SQL object through
 * SmallBaseObject. ServerLoad copies the first row of the dataset loaded for an id into the
 * fields. ServerSave fills the empty row from FillEmpty and passes it to SaveDataSet; the
 * properties only expose the fields between those calls.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.XMLConfig
{
    /// <summary>
    /// Jedno uzivatelske nastaveni: uzivatel (prazdne id = vychozi pro vsechny), cesta nastaveni, hodnota, pripadne pocitac (SQL objekt cXmlConfig).
    /// </summary>
    [Serializable]
    public class cXmlConfig_New : SmallBaseObject
    {
        /// <summary>
        /// ServerSave reads .Value of every field, so each one must first be set by ServerLoad or
        /// through its property.
        /// </summary>
        private DBGuid cUzivatel_id;
        private DBString kod;
        private DBString hodnota;
        private DBString pcname;

        public cXmlConfig_New(DBGuid sId)
            : base(sId)
        {
        }

        public override string SQLObjectName
        {
            get { return "cXmlConfig"; }
        }

        public override void ServerLoad(string Guid)
        {
            System.Data.DataSet dataSet = LoadDataset(Guid);
            // Only row 0 is read, and every column goes through ToString, so a database null
            // arrives as an empty string.
            ID = dataSet.Tables[0].Rows[0]["id"].ToString();
            cUzivatel_id = dataSet.Tables[0].Rows[0]["cUzivatel_id"].ToString();
            kod = dataSet.Tables[0].Rows[0]["kod"].ToString();
            hodnota = dataSet.Tables[0].Rows[0]["hodnota"].ToString();
            pcname = dataSet.Tables[0].Rows[0]["pcname"].ToString();
        }

        public override void ServerSave()
        {
            // The column names written here must match those read in ServerLoad.
            Sys.Data.DataSetMain dataSet = FillEmpty();
            System.Data.DataRow row = dataSet.Tables[0].Rows[0];
            row["cUzivatel_id"] = cUzivatel_id.Value;
            row["kod"] = kod.Value;
            row["hodnota"] = hodnota.Value;
            row["pcname"] = pcname.Value;
            SaveDataSet(dataSet);
        }

        public DBGuid CUzivatel_id
        {
            get { return cUzivatel_id; }
            set { cUzivatel_id = value; }
        }

        public DBString Kod
        {
            get { return kod; }
            set { kod = value; }
        }

        public DBString Hodnota
        {
            get { return hodnota; }
            set { hodnota = value; }
        }

        public DBString Pcname
        {
            get { return pcname; }
            set { pcname = value; }
        }
    }
}
