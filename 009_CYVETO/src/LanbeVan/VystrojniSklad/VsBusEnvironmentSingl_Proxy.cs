using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.VystrojniSklad
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local VsBusEnvironmentSingl.
    /// </summary>
    public class VsBusEnvironmentSingl_Proxy
    {
        public static void ClearCacheUkladatZbytkoveMeziSkladZamObjednavky()
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(VsBusEnvironmentSingl), "ClearCacheUkladatZbytkoveMeziSkladZamObjednavky", new object[] {  });
            else
                new VsBusEnvironmentSingl().ClearCacheUkladatZbytkoveMeziSkladZamObjednavky();
        }

    }
}
