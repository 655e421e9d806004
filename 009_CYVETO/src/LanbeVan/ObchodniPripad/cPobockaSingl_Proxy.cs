using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.ObchodniPripad
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local cPobockaSingl.
    /// </summary>
    public class cPobockaSingl_Proxy
    {
        public static string SavePartnerJednorazovy(cPartner partner, cPobocka pobocka, cAdresa adresa, cBankovniUcty ucet)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cPobockaSingl), "SavePartnerJednorazovy", new object[] { partner, pobocka, adresa, ucet });
            return new cPobockaSingl().SavePartnerJednorazovy(partner, pobocka, adresa, ucet);
        }

    }
}
