using System;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.Sys
{
    /// <summary>
    /// Klient stavoveho serveru: sdilene tabulky (drzene na serveru v innerStateServerSingl, ukladane do SQL) po radcich
    /// a semafory. Radky se prenaseji jako DataSet s jednim radkem.
    /// </summary>
    public class StateServer : CYVETO.Prizpusobeni.IStateServer
    {
        /// <summary>
        /// Semafory registrovane v innerStateServerSingl.keyAndId.
        /// </summary>
        public enum SemaforKey
        {
            EDS_Import = 0,
            Semafor_test = 1
        }

        /// <summary>
        /// Stav semaforu; do sloupce state se uklada jako jeden znak.
        /// </summary>
        public enum SemaforState
        {
            Unlocked = 'U',
            Locked = 'L'
        }

        DataRow CYVETO.Prizpusobeni.IStateServer.GetDataRow(string tableName, string klic)
        {
            return GetDataRow(tableName, (object)klic);
        }

        public static void InitializeTable(string tableName)
        {
            innerStateServerSingl_Proxy.InitializeTable(tableName);
        }

        public static DataRow GetDataRow(string tableName, object klic)
        {
            return getDataRowFromDataSet(innerStateServerSingl_Proxy.GetDataRow(tableName, klic));
        }

        public static DataRow GetDataRow(string tableName, object klic, bool new_row)
        {
            return getDataRowFromDataSet(innerStateServerSingl_Proxy.GetDataRow(tableName, klic, new_row));
        }

        public static void SetValue(string tableName, string columnName, object klic, object value)
        {
            innerStateServerSingl_Proxy.SetValue(tableName, columnName, klic, value);
        }

        public static void InsertUpdateDataRow(string tableName, DataRow dr)
        {
            innerStateServerSingl_Proxy.InsertUpdateDataRow(tableName, getDataSetFromDataRow(dr));
        }

        public static void DeleteDataRow(string tableName, object id)
        {
            innerStateServerSingl_Proxy.DeleteDataRow(tableName, id);
        }

        public static DataTable GetDataTableCopy(string tableName)
        {
            return innerStateServerSingl_Proxy.GetDataTableCopy(tableName).Tables[0];
        }

        public static string TestRychlosti(string retezec)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(innerStateServerSingl), "TestRychlosti", new object[] { retezec });
            return new innerStateServerSingl().TestRychlosti(retezec);
        }

        /// <summary>
        /// Radek zabaleny do DataSetu (kopie tabulky se schematem a jedinym radkem); null dava prazdnou tabulku.
        /// </summary>
        public static DataSet getDataSetFromDataRow(DataRow dr)
        {
            DataSet ds = new DataSet();
            if (dr == null)
            {
                ds.Tables.Add(new DataTable());
                return ds;
            }
            DataTable dt = dr.Table.Clone();
            dt.ImportRow(dr);
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Prvni radek prvni tabulky, nebo null.
        /// </summary>
        public static DataRow getDataRowFromDataSet(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;
            return ds.Tables[0].Rows[0];
        }
    }
}
