using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local cPKPokladnaSingl.
    /// </summary>
    public class cPKPokladnaSingl_Proxy
    {
        public static System.Data.DataTable GetPoklInfo(cPKPokladna pokladna)
        {
            if (AvTrace.OnlyOneProxy)
                return (System.Data.DataTable)CallProcedure.Invoke(typeof(cPKPokladnaSingl), "GetPoklInfo", new object[] { pokladna });
            return new cPKPokladnaSingl().GetPoklInfo(pokladna);
        }

    }
}
