/*
 * Configures a code-list control for territorial units, keyed by "id", displaying "kod" with
 * "nazev" as detail.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Ciselník územních jednotek MMR
    /// </summary>
    public class CiselnikRTUzemniJednotkaGen : AvCiselnik, AvICiselnik
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikRTUzemniJednotkaGen()
        {
            KeyField = "id";
            IDProCache = "cRTUzemniJednotka";
            DisplayField = "kod";
            AddPopupColumn("kod", "Kód", 80);
            DetailField = "nazev";
            AddPopupColumn("nazev", "Název", 80);
            // The popup also shows "uroven", a column that is neither the display field nor the
            // detail field.
            AddPopupColumn("uroven", "Úroveň", 80);
            // Init comes after every popup column is added.
            Init("cRTUzemniJednotka");
        }
    }
}
