/*
 * Holds one report-generator record (group id, path, name, description) and moves it to and from
 * the SQL object named by SQLObjectName. ServerLoad copies the first row of the loaded dataset
 * into the fields; ServerSave fills the single row of an empty dataset from them and hands it to
 * SaveDataSet.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.GeneratorSestav
{
    /// <summary>
    /// Sestava generatoru sestav ulozena ve skupine (soubor sestavy, nazev, popis) (SQL objekt cGSSestava).
    /// </summary>
    [Serializable]
    public class cGSSestava : SmallBaseObject
    {
        private DBGuid cGSSkupina_id;
        private DBString path;
        private DBString nazev;
        private DBString popis;

        public cGSSestava(DBGuid sId)
            : base(sId)
        {
        }

        public override string SQLObjectName
        {
            get { return "cGSSestava"; }
        }

        public override void ServerLoad(string Guid)
        {
            System.Data.DataSet dataSet = LoadDataset(Guid);
            // Reads only row 0, so a missing record fails here with an index error rather than
            // returning empty values.
            ID = dataSet.Tables[0].Rows[0]["id"].ToString();
            cGSSkupina_id = dataSet.Tables[0].Rows[0]["cGSSkupina_id"].ToString();
            path = dataSet.Tables[0].Rows[0]["path"].ToString();
            nazev = dataSet.Tables[0].Rows[0]["nazev"].ToString();
            popis = dataSet.Tables[0].Rows[0]["popis"].ToString();
        }

        public override void ServerSave()
        {
            // Only the four data columns are written into the row; the id column is not set here.
            Sys.Data.DataSetMain dataSet = FillEmpty();
            System.Data.DataRow row = dataSet.Tables[0].Rows[0];
            row["cGSSkupina_id"] = cGSSkupina_id.Value;
            row["path"] = path.Value;
            row["nazev"] = nazev.Value;
            row["popis"] = popis.Value;
            SaveDataSet(dataSet);
        }

        public DBGuid CGSSkupina_id
        {
            get { return cGSSkupina_id; }
            set { cGSSkupina_id = value; }
        }

        public DBString Path
        {
            get { return path; }
            set { path = value; }
        }

        public DBString Nazev
        {
            get { return nazev; }
            set { nazev = value; }
        }

        public DBString Popis
        {
            get { return popis; }
            set { popis = value; }
        }
    }
}
