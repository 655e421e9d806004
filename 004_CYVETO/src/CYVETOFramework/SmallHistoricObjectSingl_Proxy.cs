/*
 * Loads the history of a SmallHistoricObject through CallProcedure.Invoke when
 * Sys.AvTrace.OnlyOneProxy is set, or otherwise by calling a new SmallHistoricObjectSingl
 * directly.
 */
namespace CYVETO.CYVETOFramework
{
    public class SmallHistoricObjectSingl_Proxy
    {
        public static SmallHistoricItemCollection LoadHistory(SmallHistoricObject objekt)
        {
            if (Sys.AvTrace.OnlyOneProxy)
            {
                return (SmallHistoricItemCollection) CallProcedure.Invoke(typeof(SmallHistoricObjectSingl), "LoadHistory", new object[] { objekt });
            }
            else
            {
                SmallHistoricObjectSingl singl = new SmallHistoricObjectSingl();
                return singl.LoadHistory(objekt);
            }
        }
    }
}
