/*
 * Lookup control keyed by id, shown by uzel with nazevUzlu as detail. Its data source can be
 * switched after construction through ChangePRocedure.
 */
using System;
using System.ComponentModel;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using System.Data.SqlClient;
using CYVETO.Sys;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Summary description for CiselnikUzelUzel.
    /// </summary>
    public class CiselnikUzelUzel: AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Parameterless construction passes false for Aktual.
        /// </summary>
        public CiselnikUzelUzel()
            :this(false)
        {
        }

        public CiselnikUzelUzel(bool aktual) : base()
        {
            try
            {
                InitializeComponent();
                KeyField="id";
                DisplayField="uzel";
                DetailField="nazevUzlu";

                IDProCache = "cUzel";
                Init("cCiselnikUzel");
                // Aktual is assigned after Init.
                Aktual = aktual;

                AddPopupColumn("uzel", "Uzel", 30);
                AddPopupColumn("kodUzlu", "Kód", 30);
                AddPopupColumn("nazevUzlu", "Název", 80);
            }
            catch (Exception ex)
            {
                // Configuration errors are shown and swallowed rather than rethrown.
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Zmena procedury pro dane stredisko
        /// </summary>
        public void ChangePRocedure(string sqlObjectName)
        {
            // Calls Init again with a different data source name; the IDProCache "cUzel" set in
            // the constructor is not changed here.
            Init(sqlObjectName);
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
