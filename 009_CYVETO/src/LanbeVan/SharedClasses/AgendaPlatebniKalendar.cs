/*
 * Supplies three parallel 14-entry lists for the payment-calendar grid: dataset column names,
 * Czech titles and column names for rights, all in matching order.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgendaPlatebniKalendar
    {
        #region Statické metody

        /// <summary>
        /// Vrací jména sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Fourteen entries, in the order shared with PublicNames and GuidsProPravo.
            string[] result = {"ucetniRok",
            "KonstSymbol",
            "KonstPopis",
            "Stredisko",
            "StrediskoNazev",
            "ucetPartnera",
            "ucetOrg",
            "stavkod",
            "stavpopis",
            "stav_sml_zuct_predkontace",
            "castkaBezDph",
            "castka",
            "ucelPlatby",
            "maRozpisCerpani"
            };
            return result;
        }

        /// <summary>
        /// Vrací titulky sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            // Titles match DataSetNames by position; entry 9, stav_sml_zuct_predkontace, is "Stav
            // zúčt. předkontace".
            string[] result = {"Účetní rok",
            "Konst. symbol",
            "Konst. symbol popis",
            "Středisko",
            "Název střediska",
            "Bankovní účet partnera",
            "Bankovní účet organizace", 
            "Kód stavu",
            "Popis stavu",
            "Stav zúčt. předkontace",
            "Celková částka bez DPH",
            "Celková částka s DPH",
            "Účel platby",
            "Rozpis čerpání"
          
            };
            return result;
        }
    
        /// <summary>
        /// Vrací létra guidů pro právo k DataSet.ColumnName.
        /// </summary>
        /// <returns></returns>
        public static string[] GuidsProPravo()
        {
            // Lookup columns map to their id column, and a code and its description share one:
            // KonstSymbol and KonstPopis both map to cKonstSymbol_id, and stavkod and stavpopis
            // both map to cPlatebniKalendarRadek_cPlatebniKalendarStav_id. The last five entries
            // keep their dataset names.
            string[] result = {
            "cUcetniRok_id",
            "cKonstSymbol_id",
            "cKonstSymbol_id",
            "cStredisko_id",
            "cStredisko_id",

            "cBankovniUcet_part_id",
            "cBankovniUcet_org_id",
            "cPlatebniKalendarRadek_cPlatebniKalendarStav_id",
            "cPlatebniKalendarRadek_cPlatebniKalendarStav_id",
            "stav_sml_zuct_predkontace",
            "castkaBezDph",
            "castka",
            "ucelPlatby",
            "maRozpisCerpani"
     
            };
            return result;
        }

        #endregion
    }
}
