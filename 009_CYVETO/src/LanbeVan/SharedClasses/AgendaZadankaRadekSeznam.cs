/*
 * Supplies the column layout of a row list as two parallel 16-entry arrays of data column names
 * and Czech captions, matched by position.
 */
using System;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgendaZadankaRadekSeznam
    {
        public static String[] DataSetNames()
        {
            String[] sloupce = { 
                                "cislo", "datumVystaveni", "Pobocka_kod", "Pobocka_nazev", "Uzivatel_cislo", "Uzivatel", 
                                "cisloRadku", "stavkod", "popisstavu", "doklad", "plat_predkontace", 
                                "predmet", "mnozstvi", "castkaJednotkova", "castkaPozadovana", "mernaJednotka_kod" 
                             };

            return sloupce;
        }

        public static String[] PublicNames()
        {
            // The caption at index 10, paired with plat_predkontace, depends on
            // Utils.ParametrOOSOspecialniNavaznostPredkontaci and is chosen again on every call.
            String[] sloupce = { 
                                "Číslo", "Datum vystavení", "Kód partnera", "Název partnera", "Kód žadatele", "Žadatel",
                                "Číslo řádku", "Stav", "Popis stavu", "Doklad", 
                                Utils.ParametrOOSOspecialniNavaznostPredkontaci() ? "Stav předkontace" : "Stav platební předkontace",
                                "Předmět", "Množství", "Částka jednotková", "Částka požadovaná", "Měrná jednotka" 
                             };

            return sloupce;
        }
    }
}
