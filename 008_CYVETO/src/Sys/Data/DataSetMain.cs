using System;
using System.Data;
using System.Runtime.Serialization;

namespace CYVETO.Sys.Data
{
    /// <summary>
    /// DataSet obchodnich objektu: pred ulozenim zvysi verzi zmenenych radku (lastVersion) a novym radkum doplni id.
    /// </summary>
    [Serializable]
    public class DataSetMain : DataSet
    {
        public DataSetMain()
        {
        }

        protected DataSetMain(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Zmenenym radkum tabulky zvysi sloupec lastVersion o jednu.
        /// </summary>
        public void IncVersion(string tableName)
        {
            DataTable t = Tables[tableName];
            if (t == null || !t.Columns.Contains("lastVersion"))
                return;
            foreach (DataRow r in t.Rows)
            {
                if (r.RowState == DataRowState.Modified)
                    r["lastVersion"] = r.IsNull("lastVersion") ? 1 : Convert.ToInt32(r["lastVersion"]) + 1;
            }
        }

        /// <summary>
        /// Pridanym radkum tabulky bez id doplni nove id.
        /// </summary>
        public void SetGuid(string tableName)
        {
            DataTable t = Tables[tableName];
            if (t == null || !t.Columns.Contains("id"))
                return;
            foreach (DataRow r in t.Rows)
            {
                if (r.RowState == DataRowState.Added && (r.IsNull("id") || r["id"].ToString().Length == 0))
                {
                    if (t.Columns["id"].DataType == typeof(string))
                        r["id"] = Guid.NewGuid().ToString();
                    else
                        r["id"] = Guid.NewGuid();
                }
            }
        }

        /// <summary>
        /// Kopie i se stavy radku; DataSet.Copy vytvari instanci stejneho typu.
        /// </summary>
        public new DataSetMain Copy()
        {
            return (DataSetMain)base.Copy();
        }
    }
}
