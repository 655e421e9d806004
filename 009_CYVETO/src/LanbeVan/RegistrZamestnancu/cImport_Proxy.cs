using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.RegistrZamestnancu
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local cImport.
    /// </summary>
    public class cImport_Proxy
    {
        public static void SpustAutomatickeImporty(DBGuid Session_ID)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(cImport), "SpustAutomatickeImporty", new object[] { Session_ID });
            else
                new cImport().SpustAutomatickeImporty(Session_ID);
        }

    }
}
