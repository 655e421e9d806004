using System;
using System.Globalization;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Pomocne matematicke funkce klienta.
    /// </summary>
    public static class MathEx
    {
        /// <summary>Oddelovac desetinnych mist podle mistniho nastaveni pocitace.</summary>
        public static string GetOddelovacDesMist()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        /// <summary>Zaokrouhli dolu na zadany pocet desetinnych mist.</summary>
        public static double RoundDown(double hodnota, int desetinnychMist)
        {
            double rad = Math.Pow(10, desetinnychMist);
            return Math.Floor(hodnota * rad) / rad;
        }
    }
}
