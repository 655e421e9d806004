namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Třída pro danou agendu s častými operacemi.
    /// </summary>
    public class AgendaPartnerPredchudceNastupce
    {
        #region Statické metody

        /// <summary>
        /// Vrací jména sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            string[] result = {"kodPartnera", "ico", "dic", "nazev", "platnostOd", "platnostDo"
                              };
            return result;
        }

        /// <summary>
        /// Vrací titulky sloupců
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            string[] result = {"Kód partnera", "IČ", "DIČ", "Název","Platnost od", "Platnost do"};
            return result;
        }
        #endregion
    }
}
