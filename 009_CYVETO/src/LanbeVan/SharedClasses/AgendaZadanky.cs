/*
 * Supplies 21 dataset column names and 21 Czech titles for a document grid, paired by position.
 * Unlike the order and payment-calendar classes, it has no SQL list or rights list.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgendaZadanky
    {
        #region Statické metody

        /// <summary>
        /// Vrací jména sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Blank lines group the entries: header values, cisloJednaci, the user and the two
            // centre pairs, the branch pair, the job pair, and finally the linked documents with
            // maRozpisCerpani.
            string[] result = {
                                  "zadankaCislo",
                                  "datumVystaveni",
                                  "stavkod",
                                  "popisstavu",
                                  "predmet",
                                  "castkaCelkem",
                                  "poznamka",
                                  "duvodZamitnuti",

                                  "cisloJednaci",

                                  "Uzivatel_cislo",
                                  "Uzivatel",
                                  "Stredisko_cislo",
                                  "Stredisko_nazev",
                                  "Stredisko_cislo_rozp",
                                  "Stredisko_nazev_rozp",

                                  "Pobocka_kod",
                                  "Pobocka_nazev",

                                  "Zakazka_kod",
                                  "Zakazka_popis",

                                  "doklady",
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
            // Titles follow the dataset names by position, and some differ from what the column
            // name suggests. Uzivatel_cislo and Uzivatel become "Kód žadatele" and "Žadatel", the
            // _rozp centre pair becomes "Kód rozpočtového místa" and "Rozpočtové místo", and
            // Pobocka_kod and Pobocka_nazev become "Kód partnera" and "Název partnera".
            string[] result = {
                                  "Žádanka",
                                  "Datum vystavení",
                                  "Kód stavu",
                                  "Stav",
                                  "Předmět",
                                  "Částka celkem",
                                  "Poznámka",
                                  "Důvod zamítnutí",

                                  "Číslo jednací",

                                  "Kód žadatele",
                                  "Žadatel",
                                  "Kód střediska",
                                  "Středisko",
                                  "Kód rozpočtového místa",
                                  "Rozpočtové místo",

                                  "Kód partnera",
                                  "Název partnera",

                                  "Kód zakázky",
                                  "Zakázka",

                                  "Doklady",
                                  "Rozpis čerpání"
                              };
            return result;
        }
        #endregion
    }
}
