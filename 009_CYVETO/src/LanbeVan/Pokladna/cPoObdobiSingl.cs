using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.Pokladna
{
    /// <summary>Server service of the cash-desk periods.</summary>
    public class cPoObdobiSingl : cBaseForSingl
    {
        private static DataTable Soucasne(DBGuid sessionId, string cPokladna_id)
        {
            return cBaseDataCommunication.VratTabulkuZSQL(cPokladna_id, "cPoObdobi_Soucasne", sessionId);
        }

        /// <summary>Whether the cash desk has a current period; with hlasitChybu a missing one is reported to the user.</summary>
        public bool JeZalozenoObdobi(DBGuid sessionId, string cPokladna_id, bool hlasitChybu)
        {
            DataTable dt = Soucasne(sessionId, cPokladna_id);
            bool zalozeno = dt != null && dt.Rows.Count > 0;
            if (!zalozeno && hlasitChybu)
                throw new OnlyMessageBoxException("Pro pokladnu není založeno žádné období.");
            return zalozeno;
        }

        /// <summary>The current (oldest open) period of the cash desk, or null.</summary>
        public cPoObdobi SoucasneObdobi(DBGuid sessionId, string cPokladna_id)
        {
            DataTable dt = Soucasne(sessionId, cPokladna_id);
            if (dt == null || dt.Rows.Count == 0)
                return null;
            cPoObdobi obdobi = new cPoObdobi(sessionId);
            obdobi.ServerLoad(dt.Rows[0]["id"].ToString());
            return obdobi;
        }
    }
}
