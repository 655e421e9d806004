/*
 * Persistent attachment record of a hotline report, mapped to the cHlPriloha SQL object through
 * SmallBaseObject. It links to its report by cHlUradovaHL_id. ServerLoad copies the first row of
 * the loaded dataset into the fields, and ServerSave writes them into the empty row from FillEmpty
 * before SaveDataSet.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Priloha hlaseni uradove hotline (soubor ulozeny pod novym jmenem) (SQL objekt cHlPriloha).
    /// </summary>
    [Serializable]
    public class cHlPriloha : SmallBaseObject
    {
        /// <summary>
        /// Report reference, stored and stored-file name; ServerSave reads .Value of each, so all
        /// three must be set before saving.
        /// </summary>
        private DBGuid cHlUradovaHL_id;
        private DBString nazevPrilohy;
        private DBString puvodniNazevPrilohy;

        public cHlPriloha(DBGuid sId)
            : base(sId)
        {
        }

        public override string SQLObjectName
        {
            get { return "cHlPriloha"; }
        }

        public override void ServerLoad(string Guid)
        {
            System.Data.DataSet dataSet = LoadDataset(Guid);
            // Only row 0 is read, and a database null becomes an empty string through ToString.
            ID = dataSet.Tables[0].Rows[0]["id"].ToString();
            cHlUradovaHL_id = dataSet.Tables[0].Rows[0]["cHlUradovaHL_id"].ToString();
            nazevPrilohy = dataSet.Tables[0].Rows[0]["nazevPrilohy"].ToString();
            puvodniNazevPrilohy = dataSet.Tables[0].Rows[0]["puvodniNazevPrilohy"].ToString();
        }

        public override void ServerSave()
        {
            // Column names must match those read in ServerLoad.
            Sys.Data.DataSetMain dataSet = FillEmpty();
            System.Data.DataRow row = dataSet.Tables[0].Rows[0];
            row["cHlUradovaHL_id"] = cHlUradovaHL_id.Value;
            row["nazevPrilohy"] = nazevPrilohy.Value;
            row["puvodniNazevPrilohy"] = puvodniNazevPrilohy.Value;
            SaveDataSet(dataSet);
        }

        public DBGuid CHlUradovaHL_id
        {
            get { return cHlUradovaHL_id; }
            set { cHlUradovaHL_id = value; }
        }

        public DBString NazevPrilohy
        {
            get { return nazevPrilohy; }
            set { nazevPrilohy = value; }
        }

        public DBString PuvodniNazevPrilohy
        {
            get { return puvodniNazevPrilohy; }
            set { puvodniNazevPrilohy = value; }
        }
    }
}
