using CYVETO.WinControls.Custom;
using System.ComponentModel;

namespace CYVETO.EDS.Ciselniky
{
    public partial class CiselnikKodyRa150 : CiselnikKodyRadkuTree
    {
        private System.ComponentModel.Container components = null;
        public CiselnikKodyRa150()
            : base("R150")
        {
        }

        /// <summary>
        /// Uvolnění použitých prostředků.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
