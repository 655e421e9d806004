using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local cPKObdobiSingl.
    /// </summary>
    public class cPKObdobiSingl_Proxy
    {
        public static cPKObdobi SoucasneObdobi(DBGuid Session_ID, string cPKPokladna_id)
        {
            if (AvTrace.OnlyOneProxy)
                return (cPKObdobi)CallProcedure.Invoke(typeof(cPKObdobiSingl), "SoucasneObdobi", new object[] { Session_ID, cPKPokladna_id });
            return new cPKObdobiSingl().SoucasneObdobi(Session_ID, cPKPokladna_id);
        }

    }
}
