using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>Server service of the PK cash-desk periods.</summary>
    public class cPKObdobiSingl : cBaseForSingl
    {
        /// <summary>The current (oldest open) period of the cash desk, or null.</summary>
        public cPKObdobi SoucasneObdobi(DBGuid sessionId, string cPKPokladna_id)
        {
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(cPKPokladna_id, "cPKObdobi_Soucasne", sessionId);
            if (dt == null || dt.Rows.Count == 0)
                return null;
            cPKObdobi obdobi = new cPKObdobi(sessionId);
            obdobi.ServerLoad(dt.Rows[0]["id"].ToString());
            return obdobi;
        }
    }
}
