using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.RTRozpocet
{
    /// <summary>Names of the budget (RT) dimensions.</summary>
    public class RTUtils
    {
        /// <summary>The name of the dimension of the code list, as the column captions show it.</summary>
        public static string VratNazevDimenzeDoColumnMapping(string ciselnik, DBGuid sessionId, DBGuid ucetniRokId)
        {
            cRTDimenze dim;
            if (RTCache.VratDimenzeRozpoctu(sessionId, ucetniRokId, RTCache.TypVolitelnychDimenzi.Vsechny).TryGetValue(ciselnik, out dim) && !dim.Nazev.IsNull)
                return dim.Nazev.ToString();
            return ciselnik;
        }
    }
}
