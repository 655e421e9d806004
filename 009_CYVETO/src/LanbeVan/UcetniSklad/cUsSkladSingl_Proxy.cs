using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.UcetniSklad
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local cUsSkladSingl.
    /// </summary>
    public class cUsSkladSingl_Proxy
    {
        public static System.Data.DataTable VratTableKaretKeSkladu(string cUsSklad_id, bool jenPlatne, DBGuid Session_ID)
        {
            if (AvTrace.OnlyOneProxy)
                return (System.Data.DataTable)CallProcedure.Invoke(typeof(cUsSkladSingl), "VratTableKaretKeSkladu", new object[] { cUsSklad_id, jenPlatne, Session_ID });
            return new cUsSkladSingl().VratTableKaretKeSkladu(cUsSklad_id, jenPlatne, Session_ID);
        }

    }
}
