using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.VystrojniSklad
{
    /// <summary>Server service of the equipment-warehouse inventories.</summary>
    public class cVsInventuraSingl : cBaseForSingl
    {
        /// <summary>The next free inventory number of the warehouse in the accounting year.</summary>
        public string VratVolneCisloInventuryProSklad(string cVsSklad_id, string ucetniRok, DBGuid sessionId)
        {
            Hashtable parms = new Hashtable();
            parms.Add("ucetniRok", ucetniRok);
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(cVsSklad_id, "cVsInventura_VolneCislo", sessionId, null, parms);
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : null;
        }
    }
}
