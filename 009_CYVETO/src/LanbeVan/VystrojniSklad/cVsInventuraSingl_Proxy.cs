using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.VystrojniSklad
{
    /// <summary>
    /// Static gateway: each method either sends the call through CallProcedure when
    /// AvTrace.OnlyOneProxy is set, or runs it on a new local cVsInventuraSingl.
    /// </summary>
    public class cVsInventuraSingl_Proxy
    {
        public static string VratVolneCisloInventuryProSklad(string cVsSklad_id, string ucetniRok, DBGuid Session_ID)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cVsInventuraSingl), "VratVolneCisloInventuryProSklad", new object[] { cVsSklad_id, ucetniRok, Session_ID });
            return new cVsInventuraSingl().VratVolneCisloInventuryProSklad(cVsSklad_id, ucetniRok, Session_ID);
        }

    }
}
