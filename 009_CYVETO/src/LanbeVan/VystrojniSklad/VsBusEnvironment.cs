using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.VystrojniSklad
{
    /// <summary>
    /// Hodnoty prostředí výstrojního skladu čtené z databáze.
    /// </summary>
    public class VsBusEnvironment
    {
        /// <summary>
        /// Vrátí hodnotu sloupce z prvního řádku tabulky, který splní podmínku (text podmínky se na serveru
        /// vkládá do řetězce, apostrofy v ní jsou zdvojené); null, když žádný řádek není.
        /// </summary>
        public static object GetValueFromTable(string tabulka, string podminka, string sloupec, string sessionId)
        {
            Hashtable parametry = new Hashtable();
            parametry.Add("tabulka", tabulka);
            parametry.Add("sloupec", sloupec);
            DataSet ds = cBaseDataCommunication.SpustSQLProceduru("GetValueFromTable", (DBGuid)sessionId, podminka, parametry);
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || ds.Tables[0].Rows[0][0] == System.DBNull.Value)
                return null;
            return ds.Tables[0].Rows[0][0].ToString();
        }
    }
}
