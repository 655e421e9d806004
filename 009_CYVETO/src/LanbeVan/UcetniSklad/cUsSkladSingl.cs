using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.UcetniSklad
{
    /// <summary>Server service of the accounting warehouses.</summary>
    public class cUsSkladSingl : cBaseForSingl
    {
        /// <summary>The cards of the warehouse with their stock (nazevZbozi, pocet); jenPlatne gives only the valid cards.</summary>
        public DataTable VratTableKaretKeSkladu(string cUsSklad_id, bool jenPlatne, DBGuid sessionId)
        {
            Hashtable parms = new Hashtable();
            parms.Add("jenPlatne", jenPlatne ? 1 : 0);
            return cBaseDataCommunication.VratTabulkuZSQL(cUsSklad_id, "cUsKartaStav", sessionId, null, parms);
        }
    }
}
