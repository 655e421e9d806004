using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local cPKOperacePKDokladDruhSingl.
    /// </summary>
    public class cPKOperacePKDokladDruhSingl_Proxy
    {
        public static void UlozG2G_2(System.Data.DataTable inserted, System.Data.DataTable deleted, DBGuid Session_ID)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(cPKOperacePKDokladDruhSingl), "UlozG2G_2", new object[] { inserted, deleted, Session_ID });
            else
                new cPKOperacePKDokladDruhSingl().UlozG2G_2(inserted, deleted, Session_ID);
        }

    }
}
