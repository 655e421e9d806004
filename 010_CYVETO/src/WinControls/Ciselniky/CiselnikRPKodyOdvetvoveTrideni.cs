/*
 * Code list control for industry classification codes, showing kodOdvetvi in the field and
 * nazevOdvetvi as detail. Its row filter can be narrowed to one level by setting UrovenNaFiltr and
 * then calling RefreshRowFiltr.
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
    /// <summary>Slouží pro číselník kódů odvětví</summary>
    public class CiselnikRPKodyOdvetvoveTrideni : AvCiselnik, AvICiselnik
    {
        /// <summary>Slouží pro filtrování záznamů podle úrovně</summary>
        private int urovenNaFiltr = -1;

        /// <summary>Konstruktor.</summary>
        public CiselnikRPKodyOdvetvoveTrideni()
        {
            // All fields and popup columns are set before Init, which receives the list name.
            KeyField = "id";
            DisplayField = "kodOdvetvi";
            DisplayWidth = 100;
            DetailField = "nazevOdvetvi";
            IDProCache = "cRPKodyOdvetvoveTrideni";

            AddPopupColumn("kodOdvetvi", "Kód", 60);
            AddPopupColumn("nazevOdvetvi", "Název", 300);

            Init("cRPKodyOdvetvoveTrideni");

        }

        /// <summary>Configuruje FilterRow dle zadané úrovně</summary>
        public int UrovenNaFiltr
        {
            // Only stores the level; the view is not refiltered until RefreshRowFiltr is called.
            set { urovenNaFiltr = value; }
        }

        /// <summary>Pokud jsou nějká ta data, aplikuje FilterRow</summary>
        public void RefreshRowFiltr()
        {
            // Without loaded data there is no view, and the level is applied only by the next call
            // after data exists.
            if (CurrentDataView != null)
                CurrentDataView.RowFilter = VratRowFilter();
        }

        /// <summary>
        /// Filtrování podle uroven
        /// </summary>
        /// <returns>Filtr pro SQL pomocí where</returns>
        public override string VratRowFilter()
        {
            string s = base.VratRowFilter();

            // Zero or the default -1 adds no level condition. For example, with base filter "a=1"
            // and level 2 the result is "a=1 and  uroven='2' "; with an empty base filter it is "
            // uroven='2' ".
            if (urovenNaFiltr > 0)
            {
                if (!string.IsNullOrEmpty(s))
                    s += " and ";
                s += string.Format(" uroven='{0}' ", urovenNaFiltr);
            }

            return s;
        }
    }
}
