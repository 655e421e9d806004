/*
 * Lookup control keyed by id and shown by kod, with four popup columns, configured entirely in its
 * constructor.
 */
using System;
using System.ComponentModel;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using System.Data.SqlClient;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikEmSazbaOdpis.
	/// </summary>
	public class CiselnikEmSazbaOdpis : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikEmSazbaOdpis(): base()
		{
			try
			{
                // The settings follow InitializeComponent. Init receives the data source name,
                // which here matches IDProCache.
                InitializeComponent();
				KeyField="id";
                DisplayField = "kod";
                IDProCache = "cEmSazbaOdpis";
                Init("cEmSazbaOdpis");

                AddPopupColumn("kod", "Kód", 2);
                AddPopupColumn("rovnomerny", "Rovnoměrný", 2);
                AddPopupColumn("sazbaPrvniRok", "Sazba 1.rok", 2);
                AddPopupColumn("sazbaOstatniRoky", "Sazba ostatní roky", 2);
                // Set after Init to a condition that is true for every row.
                WHEre = " 1=1 ";
			}
			catch (Exception ex)
			{
				// A failure during configuration is shown in a message box and not rethrown, so
				// the control is still created, possibly only partly configured.
				CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);

			}
		}


        /// <summary>
        /// Disposes the designer container before the base control.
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
