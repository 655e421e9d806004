/*
 * Lookup control keyed by id and shown by cisloUctu, with nazevUctu as detail. It passes the
 * session's CUcetniRok_id as an extra parameter before Init. It also overrides the base cache
 * hooks so that no table is returned or stored.
 */
using System;
using System.ComponentModel;
using System.Data;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using System.Data.SqlClient;
using CYVETO.Sys;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Summary description for CiselnikRozpad.
    /// </summary>
    public class CiselnikRozpad : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikRozpad()
            : base()
        {

            try
            {
                InitializeComponent();
                this.Width = 296;
                DisplayWidth = 96;
                IDProCache = "cRozPravomoce";
                KeyField = "id";
                DisplayField = "cisloUctu";
                DetailField = "nazevUctu";
                AddPopupColumn("cisloUctu", "Číslo účtu", 30);
                AddPopupColumn("nazevUctu", "Název účtu", 150);
                AddPopupColumn("castkaSchvalena", "Č. schválená", 150);
                AddPopupColumn("castkaUpravena", "Č. upravená", 150);
                AddPopupColumn("castkaRozpadnuta", "Č. rozpadnutá", 150);

                // The session value is read once, as a string, when the control is constructed.
                // Later session changes do not reach this parameter unless it is set again.
                PridejAdditionalParms("cUcetniRok_id",CYVETOFramework.Session.Current.CUcetniRok_id.ToString());

                // IDProCache is set earlier, but the cache overrides below return no table.
                Init("cRORozpadNG");
            }
            catch (Exception ex)
            {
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

        /// <summary>
        /// No cached table is offered; GetCacheNew returns null every time.
        /// </summary>
        public override DataTable GetCacheNew()
        {
            return null;
        }

        /// <summary>
        /// Tables handed in are discarded.
        /// </summary>
        public override void SetCacheNew(DataTable table)
        {
        }
    }
}
