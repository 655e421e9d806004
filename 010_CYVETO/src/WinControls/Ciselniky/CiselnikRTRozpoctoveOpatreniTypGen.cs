/*
 * Configures a code-list control for budget-measure types, keyed by "id", displaying "kod" with
 * "popis" as detail and both in the popup.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Ciselník typů rozpoctových opatření
    /// </summary>
    public class CiselnikRTRozpoctoveOpatreniTypGen : AvCiselnik, AvICiselnik
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikRTRozpoctoveOpatreniTypGen()
        {
            KeyField = "id";
            IDProCache = "cRTRozpoctoveOpatreniTyp";
            DisplayField = "kod";
            AddPopupColumn("kod", "Kód", 50);
            DetailField = "popis";
            AddPopupColumn("popis", "Popis", 200);
            // Init follows all field and popup setup and uses the same name as IDProCache.
            Init("cRTRozpoctoveOpatreniTyp");
        }
    }
}
