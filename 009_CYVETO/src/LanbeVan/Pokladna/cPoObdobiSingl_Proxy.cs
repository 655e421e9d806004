using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.Pokladna
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local cPoObdobiSingl.
    /// </summary>
    public class cPoObdobiSingl_Proxy
    {
        public static bool JeZalozenoObdobi(DBGuid Session_ID, string cPokladna_id, bool hlasitChybu)
        {
            if (AvTrace.OnlyOneProxy)
                return (bool)CallProcedure.Invoke(typeof(cPoObdobiSingl), "JeZalozenoObdobi", new object[] { Session_ID, cPokladna_id, hlasitChybu });
            return new cPoObdobiSingl().JeZalozenoObdobi(Session_ID, cPokladna_id, hlasitChybu);
        }

        public static cPoObdobi SoucasneObdobi(DBGuid Session_ID, string cPokladna_id)
        {
            if (AvTrace.OnlyOneProxy)
                return (cPoObdobi)CallProcedure.Invoke(typeof(cPoObdobiSingl), "SoucasneObdobi", new object[] { Session_ID, cPokladna_id });
            return new cPoObdobiSingl().SoucasneObdobi(Session_ID, cPokladna_id);
        }

    }
}
