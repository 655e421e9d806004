/*
 * Persistent log entry of a deletion, mapped to the cDeletedRecords SQL object through
 * SmallBaseObject. ServerLoad copies the first row of the loaded dataset into the four fields, and
 * ServerSave writes them into the empty row from FillEmpty before SaveDataSet; the properties only
 * expose the fields.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Zaznam o smazanem objektu: kdy, kdo, ktery SQL objekt a jeho hodnoty jako text (SQL objekt cDeletedRecords).
    /// </summary>
    [Serializable]
    public class cDeletedRecords : SmallBaseObject
    {
        /// <summary>
        /// ServerSave reads .Value of all four fields, so each must be set by ServerLoad or a
        /// property before saving.
        /// </summary>
        private DBDateTime datum;
        private DBString loginName;
        private DBString sqlObjectName;
        private DBString columnsString;

        public cDeletedRecords(DBGuid sId)
            : base(sId)
        {
        }

        public override string SQLObjectName
        {
            get { return "cDeletedRecords"; }
        }

        public override void ServerLoad(string Guid)
        {
            System.Data.DataSet dataSet = LoadDataset(Guid);
            // Only the first row is used; the date is converted from its column's text, as are the
            // other values.
            ID = dataSet.Tables[0].Rows[0]["id"].ToString();
            datum = dataSet.Tables[0].Rows[0]["datum"].ToString();
            loginName = dataSet.Tables[0].Rows[0]["loginName"].ToString();
            sqlObjectName = dataSet.Tables[0].Rows[0]["sqlObjectName"].ToString();
            columnsString = dataSet.Tables[0].Rows[0]["columnsString"].ToString();
        }

        public override void ServerSave()
        {
            // Column names here must stay in step with those read in ServerLoad.
            Sys.Data.DataSetMain dataSet = FillEmpty();
            System.Data.DataRow row = dataSet.Tables[0].Rows[0];
            row["datum"] = datum.Value;
            row["loginName"] = loginName.Value;
            row["sqlObjectName"] = sqlObjectName.Value;
            row["columnsString"] = columnsString.Value;
            SaveDataSet(dataSet);
        }

        public DBDateTime Datum
        {
            get { return datum; }
            set { datum = value; }
        }

        public DBString LoginName
        {
            get { return loginName; }
            set { loginName = value; }
        }

        public DBString SqlObjectName
        {
            get { return sqlObjectName; }
            set { sqlObjectName = value; }
        }

        public DBString ColumnsString
        {
            get { return columnsString; }
            set { columnsString = value; }
        }
    }
}
