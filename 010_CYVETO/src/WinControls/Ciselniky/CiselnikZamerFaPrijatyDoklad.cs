/*
 * Lookup control for the cCiselnikZamerFaPrijatyDoklad list, shown by plan code with its
 * description, with extra popup columns for the total eligible and the spent amounts. Setup has no
 * exception handling, so a failure in any step propagates to whoever creates the control.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikZamerFaPrijatyDoklad : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikZamerFaPrijatyDoklad()
        {
            InitializeComponent();
            base.KeyField = "id";
            base.DisplayField = "kodZameru";
            base.DetailField = "nazev";
            base.IDProCache = "cFaPrijatyDokladISOPRadek";
            base.AddPopupColumn("kodZameru", "Číslo záměru", 50);
            base.AddPopupColumn("nazev", "Popis záměru", 150);
            base.AddPopupColumn("castkaVydaje", "Celkové způsobilé výdaje", 100);
            base.AddPopupColumn("castkaCerpana", "Vyčerpané výdaje", 100);
            base.Init("cCiselnikZamerFaPrijatyDoklad");
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        /// <summary>
        /// Disposes the designer container only when called with disposing true, then always passes
        /// on to the base.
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
    }
}
