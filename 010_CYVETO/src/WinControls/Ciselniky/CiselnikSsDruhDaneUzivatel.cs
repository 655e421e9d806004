/*
 * Lookup control for the cCiselnikDruhDaneUzivatel list, shown by code with name as detail and
 * with Aktual set. Its starting condition matches no rows, and VratRowFilter always adds a
 * restriction to rows flagged prirazenoUzivateli on top of whatever filter the base builds.
 */
using System;
using System.Text;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikSsDruhDaneUzivatel : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikSsDruhDaneUzivatel()
        {
            try
            {
                InitializeComponent();
                Width = 296;
                DisplayWidth = 96;
                KeyField = "id";
                DisplayField = "kod";
                DetailField = "nazev";
                IDProCache = "cSsDruhDaneUzivatel";
                Init("cCiselnikDruhDaneUzivatel");
                AddPopupColumn("kod", "Kód", 30);
                AddPopupColumn("nazev", "Název", 30);
                // The condition 1=2 is false for every row, so this initial WHEre selects nothing.
                WHEre = " 1=2 ";
                Aktual = true;
            }
            catch (Exception ex)
            {
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Joins the base filter and the flag with "and" only when the base returns text; for
        /// example a base of "kod = 'X'" yields "kod = 'X' and  prirazenoUzivateli = 1 ", while a
        /// null or empty base yields the flag condition alone.
        /// </summary>
        public override string VratRowFilter()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.VratRowFilter());
            if (!string.IsNullOrEmpty(sb.ToString())) sb.Append(" and ");
            sb.Append(" prirazenoUzivateli = 1 ");
            return sb.ToString();
        }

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
