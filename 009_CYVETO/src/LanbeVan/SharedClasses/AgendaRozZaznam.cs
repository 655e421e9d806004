/*
 * Supplies the column layout of a list as two parallel 22-entry arrays: DataSetNames gives the
 * data column names and PublicNames the Czech captions, matched by position.
 */
using System;
using CYVETO.LanbeVan.RPRozpocet;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgendaRozZaznam
    {
        public static String[] DataSetNames()
        {
            String[] sloupce = { 
                                "cisloDokladu", "cislo", "nazev", "login", "formaZaznamuPopis", "zpusobUhrady", "popis",
                                 "datumVystaveni", "terminUhrady", "stavPopis", "nabizetPodrStred", "cisloRadku", "cisloUctu", 
                                 "kod_okruh", "kodUcelu", "kod_zdroj", "kod_programPodprogram", "evid_cis",
                                 "castka", "castkaCerpana", "castkaZbyvajici", "poznamka"
                             };

            return sloupce;
        }

        /// <summary>
        /// Captions pair with columns by index, not by name: castka shows as "Schválená částka" and
        /// castkaCerpana as "Doklad. částka". Reordering either array mislabels columns.
        /// </summary>
        public static String[] PublicNames()
        {
            String[] sloupce = { 
                                "Číslo dokladu", "Číslo střediska", "Název střediska", "Vytvořil", "Forma záznamu", 
                                "Způsob úhrady", "Popis operace", "Vystaven", "Předp. úhrada", "Stav", "Nabízet podřízeným střediskům",
                                "Číslo řádku", "Účet", "Výdajový/příjmový okruh", "Účel", "Financování", "Podprogram", "Akce",
                                "Schválená částka", "Doklad. částka", "Zbývá k čerpání", "Poznámka"
                             };

            return sloupce;
        }
    }
}
