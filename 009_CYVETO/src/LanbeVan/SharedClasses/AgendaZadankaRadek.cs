/*
 * Supplies 11 dataset column names and 11 matching Czech titles for a row grid, paired by
 * position; each call returns a new array.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgendaZadankaRadek
    {
        #region Statické metody

        /// <summary>
        /// Vrací jména sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Entry 4, plat_predkontace, is the only column whose title depends on a system
            // parameter.
            string[] result = {
                                  "cisloRadku",
                                  "stavkod",
                                  "popisstavu",                                  
                                  "doklad",
                                  "plat_predkontace",
                                  "predmet",
                                  "mnozstvi",
                                  "castkaJednotkova",
                                  "castkaPozadovana",
                                  "mernaJednotka_kod",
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
            // Utils.ParametrOOSOspecialniNavaznostPredkontaci loads the SO module parameter each
            // time this method runs. True gives "Stav předkontace" and false gives "Stav platební
            // předkontace"; either way the array keeps 11 entries, so positions do not shift.
            string[] result = {
                                  "Číslo řádku",
                                  "Stav",
                                  "Popis stavu",
                                  "Doklad",
                                  Utils.ParametrOOSOspecialniNavaznostPredkontaci() ? "Stav předkontace" : "Stav platební předkontace",
                                  "Předmět",
                                  "Množství",
                                  "Částka jednotková",
                                  "Částka požadovaná",
                                  "Měrná jednotka",
                                  "Rozpis čerpání"
                              };

                                  
            return result;
        }
        #endregion
    }
}
