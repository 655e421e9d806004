/*
 * Static helpers that format a date by a text mask, check company numbers (IČ), domestic account
 * numbers and IBANs by their checksums, spell an amount in Czech words, and fetch the application
 * server port. Every method except the port lookup works only on its arguments and keeps no state.
 * The account check hands each part to kontrolaCastiUctu, and the amount spelling builds every
 * three-digit group with doTisice from the three word tables.
 */
using System;
using System.Text;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Obecne funkce: format data podle masky, kontroly IČ a bankovnich uctu, castka slovy, port aplikacniho serveru.
    /// </summary>
    public static class UserFunction
    {
        /// <summary>
        /// Interval (ms), ve kterem klient hlasi serveru svou aktivitu.
        /// </summary>
        public static int IntervalProClientRefreshEvent = 60000;

        /// <summary>
        /// Returns whatever port string UserFunctionSingl_Proxy reports; nothing is stored here, so
        /// each call goes through the proxy again.
        /// </summary>
        public static string GetApplicationPort()
        {
            return UserFunctionSingl_Proxy.GetConnectionPort();
        }

        /// <summary>
        /// Formatuje datum podle masky: DD den, MM mesic (za HH minuty), RRRR/RR rok, HH hodiny, SS sekundy.
        /// </summary>
        public static string DateTimeFormat(DateTime datum, string maska)
        {
            // The mask is read left to right, and at each position the first matching token wins;
            // any character that starts no token is copied as is.
            StringBuilder sb = new StringBuilder();
            // Once an HH has been written, every later MM prints minutes instead of the month, and
            // it never switches back; for day 5, month 3, hour 14 and minute 7, the mask "DD.MM
            // HH:MM" gives "05.03 14:07".
            bool bylyHodiny = false;
            for (int i = 0; i < maska.Length; )
            {
                string zbytek = maska.Substring(i);
                // RRRR must be tested before RR, or a four-letter year would print as two
                // two-digit years.
                if (zbytek.StartsWith("RRRR")) { sb.Append(datum.Year.ToString("0000")); i += 4; }
                else if (zbytek.StartsWith("RR")) { sb.Append((datum.Year % 100).ToString("00")); i += 2; }
                else if (zbytek.StartsWith("DD")) { sb.Append(datum.Day.ToString("00")); i += 2; }
                else if (zbytek.StartsWith("HH")) { sb.Append(datum.Hour.ToString("00")); i += 2; bylyHodiny = true; }
                else if (zbytek.StartsWith("MM")) { sb.Append((bylyHodiny ? datum.Minute : datum.Month).ToString("00")); i += 2; }
                else if (zbytek.StartsWith("SS")) { sb.Append(datum.Second.ToString("00")); i += 2; }
                else { sb.Append(maska[i]); i++; }
            }
            return sb.ToString();
        }

        /// <summary>
        /// IČ: osm cislic, posledni je kontrolni (vahy 8..2, modulo 11).
        /// </summary>
        public static bool KontrolaICO(string ico)
        {
            // Null, blank, or longer than eight characters fails; a shorter input is left-padded
            // with zeros, so a seven-digit number is checked as eight digits.
            if (ico == null) return false;
            ico = ico.Trim();
            if (ico.Length == 0 || ico.Length > 8) return false;
            ico = ico.PadLeft(8, '0');
            int soucet = 0;
            for (int i = 0; i < 8; i++)
            {
                // A non-digit at any of the eight positions returns false; the eighth digit is
                // only compared and is not weighted.
                if (!char.IsDigit(ico[i])) return false;
                if (i < 7) soucet += (ico[i] - '0') * (8 - i);
            }
            // Remainder 0 maps to 1 and remainder 1 maps to 0; e.g. 1234567 weighs 1*8+2*7+…+7*2 =
            // 112, 112 % 11 = 2, (11-2) % 10 = 9, so 12345679 passes.
            int kontrola = (11 - soucet % 11) % 10;
            return kontrola == ico[7] - '0';
        }

        /// <summary>
        /// Weights for the ten digit positions of an account part after zero padding; a part is
        /// valid when its weighted sum divides by 11.
        /// </summary>
        private static readonly int[] vahyUctu = { 6, 3, 7, 9, 10, 5, 8, 4, 2, 1 };

        private static bool kontrolaCastiUctu(string cast, int delka)
        {
            // delka limits the length before padding (6 for the prefix, 10 for the number), and an
            // empty part fails; e.g. "19" pads to 0000000019, giving 1*2 + 9*1 = 11, which passes.
            if (cast.Length == 0 || cast.Length > delka) return false;
            cast = cast.PadLeft(10, '0');
            int soucet = 0;
            for (int i = 0; i < 10; i++)
            {
                if (!char.IsDigit(cast[i])) return false;
                soucet += (cast[i] - '0') * vahyUctu[i];
            }
            return soucet % 11 == 0;
        }

        /// <summary>
        /// Tuzemsky ucet [predcisli-]cislo/kod banky: predcisli a cislo vyhovuji modulu 11, kod banky ma ctyri cislice.
        /// </summary>
        public static bool KontrolaBankovniUcet(string ucet)
        {
            if (ucet == null) return false;
            // There must be exactly one slash, followed by a four-digit bank code, and at most one
            // dash before it; "-123/1234" fails because its empty prefix is checked. Only the ends
            // are trimmed.
            string[] s = ucet.Trim().Split('/');
            if (s.Length != 2 || s[1].Length != 4) return false;
            foreach (char c in s[1]) if (!char.IsDigit(c)) return false;
            string[] c2 = s[0].Split('-');
            if (c2.Length > 2) return false;
            if (c2.Length == 2 && !kontrolaCastiUctu(c2[0], 6)) return false;
            // The last dash-separated piece is always the main number, whether or not a prefix is
            // present.
            return kontrolaCastiUctu(c2[c2.Length - 1], 10);
        }

        /// <summary>
        /// IBAN: dvoupismenny kod zeme, kontrolni cislice a zbytek; cele cislo modulo 97 musi dat 1.
        /// </summary>
        public static bool KontrolaBankovniUcetIBAN(string iban)
        {
            if (iban == null) return false;
            // Spaces are removed and letters upper-cased before the length (15 to 34) and the two
            // leading letters are checked.
            iban = iban.Replace(" ", "").ToUpper();
            if (iban.Length < 15 || iban.Length > 34 || !char.IsLetter(iban[0]) || !char.IsLetter(iban[1])) return false;
            // The first four characters (country and check digits) move to the end before the
            // mod-97 test.
            string s = iban.Substring(4) + iban.Substring(0, 4);
            int zbytek = 0;
            foreach (char c in s)
            {
                // The remainder is reduced at every step, so the long number is never built; a
                // digit shifts by 10, and a letter (A=10 … Z=35) shifts by 100 because it stands
                // for two digits.
                if (char.IsDigit(c)) zbytek = (zbytek * 10 + (c - '0')) % 97;
                else if (c >= 'A' && c <= 'Z') zbytek = (zbytek * 100 + (c - 'A' + 10)) % 97;
                else return false;
            }
            return zbytek == 1;
        }

        /// <summary>
        /// Zero to nineteen each have their own word because Czech teens are single words; index 0
        /// is empty, so zero groups add nothing.
        /// </summary>
        private static readonly string[] jednotky = { "", "jedna", "dva", "tři", "čtyři", "pět", "šest", "sedm", "osm", "devět", "deset",
            "jedenáct", "dvanáct", "třináct", "čtrnáct", "patnáct", "šestnáct", "sedmnáct", "osmnáct", "devatenáct" };
        private static readonly string[] desitky = { "", "", "dvacet", "třicet", "čtyřicet", "padesát", "šedesát", "sedmdesát", "osmdesát", "devadesát" };
        private static readonly string[] stovky = { "", "sto", "dvěstě", "třista", "čtyřista", "pětset", "šestset", "sedmset", "osmset", "devětset" };

        private static string doTisice(int n)
        {
            // Valid for 0-999; e.g. 250 gives "dvěstě" + desitky[5] "padesát" + "" =
            // "dvěstěpadesát", and 315 gives "třista" + jednotky[15] "patnáct".
            return stovky[n / 100] + (n % 100 < 20 ? jednotky[n % 100] : desitky[n % 100 / 10] + jednotky[n % 10]);
        }

        /// <summary>
        /// Castka slovy (cele koruny, haleře jako zlomek /100), napr. 1250,50 -> "jedentisícdvěstěpadesát 50/100".
        /// </summary>
        public static string PrevedCisloNaString(decimal castka)
        {
            bool zaporna = castka < 0;
            castka = Math.Abs(castka);
            long cele = (long)Math.Truncate(castka);
            // Haléře are the fractional part times 100, rounded by decimal Math.Round, which
            // rounds half to even: 0.125 gives 12.5, which becomes 12.
            int halere = (int)Math.Round((castka - cele) * 100);
            StringBuilder sb = new StringBuilder();
            // The amount splits into millions, thousands and the rest; 1250 gives tisice 1 and
            // zbytek 250, so "jedentisíc" + "dvěstěpadesát".
            int miliony = (int)(cele / 1000000);
            int tisice = (int)(cele / 1000 % 1000);
            int zbytek = (int)(cele % 1000);
            // A count of exactly one uses a fixed word; when the last two digits are 2-4 the
            // plural miliony/tisíce is used, and any other count gets milionů/tisíc.
            if (miliony > 0)
                sb.Append(miliony == 1 ? "jedenmilion" : doTisice(miliony) + (miliony % 100 >= 2 && miliony % 100 <= 4 ? "miliony" : "milionů"));
            if (tisice > 0)
                sb.Append(tisice == 1 ? "jedentisíc" : doTisice(tisice) + (tisice % 100 >= 2 && tisice % 100 <= 4 ? "tisíce" : "tisíc"));
            sb.Append(doTisice(zbytek));
            // A zero amount leaves the builder empty, so "nula" is written; haléře are appended
            // after a space only when they are non-zero.
            if (sb.Length == 0) sb.Append("nula");
            if (halere > 0) sb.Append(" " + halere.ToString("00") + "/100");
            return (zaporna ? "mínus " : "") + sb.ToString();
        }
    }
}
