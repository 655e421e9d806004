/*
 * Code list control for source codes, keyed by id, showing kod in the field and nazev as detail,
 * with both columns in the popup.
 */
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.Sys;
using CYVETO.WinControls.Agendy;
using System.Xml.XPath;
using CYVETO.XAMLControls.Agendy;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>Slouží pro číselník kódů zdrojů</summary>
    public class CiselnikRSPKodyZdrojGen : AvCiselnik, AvICiselnik
    {
        /// <summary>Konstruktor</summary>
        public CiselnikRSPKodyZdrojGen()
        {
            KeyField = "id";
            IDProCache = "cRSPKodyZdroj";

            DisplayField = "kod";
            AddPopupColumn("kod", "Kód zdroje", 80);

            DetailField = "nazev";
            AddPopupColumn("nazev", "Název zdroje", 80);

            // Configuration above must precede Init; Init is given a name different from the
            // IDProCache value.
            Init("cRSPKodyZdrojAgenda");

        }
    }
}
