/*
 * Supplies 19 dataset column names and 19 matching Czech titles for a grid of stages with agreed,
 * adjusted and final dates and amounts; the two arrays correspond by position.
 */
namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Třída pro danou agendu s častými operacemi.
    /// </summary>
    public class AgendaFakturacniEtapy
    {
        #region Statické metody

        /// <summary>
        /// Vrací jména sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Entry 16, stav_plat_predkontace, is the only column whose title in PublicNames
            // depends on a system parameter.
            string[] result = {"cisloRadku",
            "popis",
            "termin",
            "terminUpraveny",
            "castkaBezDph",
            "castka",
            "castkaBezDphUpravena",
            "castkaUpravena",
             "castkaKonecna",
             "castkabezDphKonecna",
            "terminKonecny",
            "sazba",
            "cisloStrediska",
            "nazevStrediska",
            "kodstavu",
            "stav",
            "stav_plat_predkontace",
            "prijataFaktura",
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
            // The title of entry 16 comes through Utils.ParametrOOSOspecialniNavaznostPredkontaci,
            // which loads the SO module parameter on every call of this method. When it is true
            // the title is "Stav předkontace", otherwise it is "Stav platební předkontace".
            string[] result = {"Číslo etapy",
            "Popis",
            "Termín dle smlouvy",
            "Termín upravený",
            "Částka dle smlouvy bez DPH",
            "Částka dle smlouvy",
            "Částka upravená bez DPH",
            "Částka upravená",
            "Částka konečná",
            "Částka konečná bez DPH",
            "Datum splnění",
            "Sazba DPH",
            "Středisko",
            "Název střediska",
            "Stav",
            "Popis stavu",
            
            Utils.ParametrOOSOspecialniNavaznostPredkontaci() ? "Stav předkontace" : "Stav platební předkontace",
            "Přijatá faktura",
            "Rozpis čerpání"
            };
            return result;
        }
        #endregion

    }
}
