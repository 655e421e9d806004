/*
 * Supplies the column layout of a bank-account list as two parallel arrays: DataSetNames gives 14
 * data column names and PublicNames the 14 Czech captions, matched by position.
 */
using System;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgendaBankovniUcty
    {
        /// <summary>
        /// Index i here must stay aligned with index i in PublicNames, so adding or moving a column
        /// means changing both arrays. Each call builds a new array.
        /// </summary>
        public static String[] DataSetNames()
        {
            String[] sloupce = { 
                                "kodBanky", "nazev", "sidloBanky", "kodSWIFTBIC", "zahranicniBanka", "adresaBanky", 
                                "ucet", "ucetIBAN", "kodMena", "specSymbol", "poznamka", "hlavniUcet", "platnostOd", "platnostDo" 
                             };

            return sloupce;
        }

        public static String[] PublicNames()
        {
            String[] sloupce = { 
                                "Kód banky", "Název banky", "Pobočka banky - město", "BIC kód/SWIFT kód", "Zahraniční banka", 
                                "Adresa banky", "Účet", "Účet IBAN", "Měna", "Spec. symbol", "Poznámka", "Hlavní", 
                                "Platnost od", "Platnost do"
                             };

            return sloupce;
        }
    }
}
