/*
 * Lookup control keyed by id, shown by kod with nazev as detail. Its Vydaj flag is forwarded to
 * the base as an extra parameter named "vydaj" whenever it is assigned.
 */
using System;
using System.ComponentModel;
using CYVETO.WinControls.Custom;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using static CYVETO.Prizpusobeni.CYVETOAplication;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Summary description for CiselnikUcPrijemVydaj.
    /// </summary>
    public class CiselnikUcPrijemVydaj : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        /// <summary>
        /// Backing field for Vydaj. The flag is sent as a parameter only once the property is set,
        /// so a control whose Vydaj was never set sends no "vydaj" value.
        /// </summary>
        private bool vydaj;

        private System.ComponentModel.Container components = null;

        public CiselnikUcPrijemVydaj()
            : base()
        {

            try
            {
                InitializeComponent();
                KeyField = "id";
                DisplayField = "kod";
                DetailField = "nazev";
                IDProCache = "cUcPrijemVydaj";
                AddPopupColumn("kod", "Kód", 30);
                AddPopupColumn("nazev", "Název", 80);
                // Init runs last, after the cache id and popup columns are in place.
                Init("cCiselnikUcPrijemVydaj");

            }
            catch (Exception ex)
            {
                // Configuration errors are shown and swallowed rather than rethrown.
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,
                                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

       
#region vlastnosti

        public bool Vydaj
        {
            get { return vydaj; }
            set { vydaj = value;
            // The value is passed as a bool, true or false, on every assignment.
            PridejAdditionalParms("vydaj", value);
            }
        }
#endregion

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
