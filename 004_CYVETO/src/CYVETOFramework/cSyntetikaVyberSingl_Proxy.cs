/*
 * Passes sId, a DataTable, sestava and ok on to cSyntetikaVyberSingl.SaveSelectedSynt. It goes
 * through CallProcedure.Invoke when Sys.AvTrace.OnlyOneProxy is set, and otherwise calls a new
 * instance directly; nothing is returned.
 */
namespace CYVETO.CYVETOFramework
{
    using System.Data;

    public class cSyntetikaVyberSingl_Proxy
    {
        public static void SaveSelectedSynt(DBGuid sId, DataTable tmpDataTable, string sestava, bool ok)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cSyntetikaVyberSingl), "SaveSelectedSynt", new object[] { sId, tmpDataTable, sestava, ok });
            }
            else
            {
                cSyntetikaVyberSingl singl = new cSyntetikaVyberSingl();
                singl.SaveSelectedSynt(sId, tmpDataTable, sestava, ok);
            }
        }
    }
}
