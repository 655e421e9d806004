using System.Collections;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.VystrojniSklad
{
    /// <summary>
    /// Server-side values of the equipment warehouse kept between calls; the cache of the
    /// "store the rest of an inter-warehouse employee order" setting is dropped when the user
    /// leaves the warehouse.
    /// </summary>
    public class VsBusEnvironmentSingl : cBaseForSingl
    {
        internal static readonly Hashtable CacheUkladatZbytkoveMeziSkladZamObjednavky = Hashtable.Synchronized(new Hashtable());

        public void ClearCacheUkladatZbytkoveMeziSkladZamObjednavky()
        {
            CacheUkladatZbytkoveMeziSkladZamObjednavky.Clear();
        }
    }
}
