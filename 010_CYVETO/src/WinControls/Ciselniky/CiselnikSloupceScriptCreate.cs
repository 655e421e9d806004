/*
 * Lookup control over columns, keyed, shown and detailed by name, listing type, length and colid
 * in the popup. It is configured so that no rows match until its WHEre condition is replaced.
 */
using System;
using System.ComponentModel;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using static CYVETO.Prizpusobeni.CYVETOAplication;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Summary description for CiselnikSloupce.
    /// </summary>
    public class CiselnikSloupceScriptCreate : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikSloupceScriptCreate()
            : base()
        {


            try
            {
                InitializeComponent();
                this.Width = 296;
                DisplayWidth = 96;
                // Key, display and detail all use the same name column.
                KeyField = "name";
                DisplayField = "name";
                DetailField = "name";
                IDProCache = "cSloupceScriptCreate";

                Init("cCiselnikSloupceScriptCreate");
                
                // Popup columns are added after Init. After them, WHEre is set to 1=2, which is
                // false for every row, so nothing matches until a caller assigns another
                // condition.
                AddPopupColumn("name", "Jméno sloupce", 30);
                AddPopupColumn("typeName", "Typ", 30);
                AddPopupColumn("length", "Délka", 30);
                AddPopupColumn("colid", "Pořadí", 30);

//Nemela by se data nacitat
                WHEre = " 1=2 ";
            }
            catch (Exception ex)
            {
                // Errors are reported in a message box and swallowed, leaving the control
                // constructed.
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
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
