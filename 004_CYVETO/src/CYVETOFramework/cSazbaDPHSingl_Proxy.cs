/*
 * Returns the string from cSazbaDPHSingl.VratIDSazbyZCisla for a decimal sazba and an sId, through
 * CallProcedure.Invoke when Sys.AvTrace.OnlyOneProxy is set and by a direct call otherwise.
 */
namespace CYVETO.CYVETOFramework
{
    public class cSazbaDPHSingl_Proxy
    {
        public static string VratIDSazbyZCisla(decimal sazba, DBGuid sId)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                return (string) CallProcedure.Invoke(typeof(LanbeVan.SmlouvyAObjednavky.cSazbaDPHSingl), "VratIDSazbyZCisla", new object[] { sazba, sId });
            }
            else
            {
                LanbeVan.SmlouvyAObjednavky.cSazbaDPHSingl singl = new LanbeVan.SmlouvyAObjednavky.cSazbaDPHSingl();
                return singl.VratIDSazbyZCisla(sazba, sId);
            }
        }
    }
}
