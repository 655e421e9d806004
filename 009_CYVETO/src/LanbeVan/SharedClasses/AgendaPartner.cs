/*
 * Supplies three parallel 24-entry lists for the partner grid (dataset column names, Czech titles
 * and column names for rights), plus a MenuAkce enum with ADD and EDIT. The three lists run in the
 * same order, and each call returns a fresh array, so callers may modify it.
 */
namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Třída pro danou agendu s častými operacemi.
    /// </summary>
    public class AgendaPartner
    {
        #region Statické metody

        /// <summary>
        /// Vrací jména sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Grouped by line into identity, branch, address, validity and bank details: 7 + 2 + 9
            // + 2 + 4 = 24 entries, each matching the title at the same position in PublicNames.
            string[] result = {"kodPartnera", "ico", "dic", "nazev", "nazev2", "nazev3", "typOsoby",
                               "kodPobocky", "typPobocky",
                               "ulice", "cisloDomovni", "cisloOrientacni", "obec", "posta", "castObce", "psc", "stat", "poznamka",
                               "platnostOd", "platnostDo",
                               "ucetPobocka", "kodBanky", "specSymbolPobocka", "predch_nasp"
                              };
            return result;
        }

        /// <summary>
        /// Vrací titulky sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            string[] result = {"Kód partnera", "IČ", "DIČ", "Název", "Název 2", "Název 3", "Typ osoby",
                               "Kód pobočky", "Typ pobočky",
                               "Ulice", "Číslo popisné", "Číslo orientační", "Obec", "Doručovací pošta", "Část obce", "PSČ", "Stát", "Poznámka",
                               "Platnost od", "Platnost do",
                               "Bankovní účet", "Kód banky", "Specifický symbol", "Nástupce-Předchůdce"};
            return result;
        }

        /// <summary>
        /// Vrací létra guidů pro právo k DataSet.ColumnName.
        /// </summary>
        /// <returns></returns>
        public static string[] GuidsProPravo()
        {
            // The same as DataSetNames except for entry 0, where the partner code is keyed by
            // cPartner_id instead of kodPartnera.
            string[] result = {"cPartner_id", "ico", "dic", "nazev", "nazev2", "nazev3", "typOsoby",
                               "kodPobocky", "typPobocky",
                               "ulice", "cisloDomovni", "cisloOrientacni", "obec", "posta", "castObce", "psc", "stat", "poznamka",
                               "platnostOd", "platnostDo",
                               "ucetPobocka", "kodBanky", "specSymbolPobocka", "predch_nasp"
                              };
            return result;
        }
        #endregion

        #region Enumy

        /// <summary>
        /// ADD is 0 and EDIT is 1 by declaration order, since no explicit values are given.
        /// </summary>
        public enum MenuAkce
        {
            ADD,
            EDIT
        }
        #endregion
    }
}
