/*
 * Row-code tree picker limited to form R160. The base constructor builds the cache ID from the
 * eKodyRadku prefix plus "R160" and filters rows on kodFormulare = 'R160'.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    public partial class CiselnikKodyRa160 : CiselnikKodyRadkuTree
    {
        private System.ComponentModel.Container components = null;
        public CiselnikKodyRa160()
            : base("R160")
        {
        }

        /// <summary>
        /// Uvolnění použitých prostředků.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check lets Dispose run even when no container was created.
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
            this.DisplayWidth = 80;
        }
        #endregion
    }

}
