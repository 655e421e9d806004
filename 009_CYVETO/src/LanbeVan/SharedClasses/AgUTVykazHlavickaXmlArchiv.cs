/*
 * Holds only two nested enums and no fields or methods; the members have no explicit values, so
 * each takes its declaration position starting at 0, and Priloha is 2.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgUTVykazHlavickaXmlArchiv
    {
        //Druh vykazu
        public enum Vykaz
        {
            Rozvaha,
            VykazZiskuZtraty,
            Priloha
        }

        //Cislo vykazu
        public enum VykazCislo
        {
            UT40,
            UT44,
            UT54_A1_A3,
            UT54_A4,
            UT54_A5,
            UT54_A6_A9,
            UT54_A10,
            UT54_B1_B4_C1_C6,
            UT54_D1_D8,
            UT54_E1_E4,
            UT54_F,
            UT54_G_H,
            UT54_Paragraf46
        }
    }
}
