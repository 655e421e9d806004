/*
 * Supplies the column names and matching Czech titles for a per-year breakdown grid: rok, the
 * amounts with and without VAT, the VAT rate description and the currency code.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgPodRozpisRoky
    {
        /// <summary>
        /// Vrací jména sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Five entries, in the same order as the titles in PublicNames.
            string[] result = {"rok",            
            "castkaRozepsana",
            "castkaBezDPH",
            "sazbaPopis",
            "kodMeny"
            };
            return result;
        }
        

        /// <summary>
        /// Vrací titulky sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            string[] result = {"Účetní rok",
            "Částka s DPH rozepsaná",
            "Částka bez DPH rozepsaná",
            "Sazba DPH",
            "Měna"
            };
            return result;
        }

    }
}
