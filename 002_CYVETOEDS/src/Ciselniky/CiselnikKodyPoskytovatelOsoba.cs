/*
 * Configures a code-list picker keyed by the id column that displays the vypracoval column, with a
 * six-column popup. The constructor sets the key, display field, cache ID and popup columns, and
 * calls Init last.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Ciselniky
{
    public class CiselnikKodyPoskytovatelOsoba: ciselnikPredek
    {
        private System.ComponentModel.Container components = null;

        public CiselnikKodyPoskytovatelOsoba()
        {
            #region ....properties
        #endregion
            InitializeComponent();
            KeyField = "id";
            DisplayField = "vypracoval";
            IDProCache = is_SQLSpPrefix + "eKodyPoskytovatelOsoba";
            AddPopupColumn("vypracoval", "Vypracoval", 256);
            AddPopupColumn("utvar", "Útvar", 2);
            AddPopupColumn("email", "E-mail", 30);
            AddPopupColumn("telefon", "Telefon", 20);
            AddPopupColumn("schvalil", "Schválil", 256);
            AddPopupColumn("funkce", "Funkce", 256);

            // The source name given to Init is the same string as IDProCache.
            Init(IDProCache);
        }

        /// <summary>
        /// Uvolnění použitých prostředků.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when Dispose is called explicitly, then always
            // lets the base release its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Metoda vyžadovaná pro podporu návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
