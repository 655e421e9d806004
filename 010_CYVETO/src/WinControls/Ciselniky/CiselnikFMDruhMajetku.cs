/*
 * Configures an AvCiselnik lookup over the "cFMDruhMajetku" source, cached under the same ID. The
 * id column is the key, druh is displayed and nazev is the detail. The popup lists druh and nazev.
 * The bool constructor sets Aktual, and the parameterless constructor passes false.
 */
using System;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikFMDruhMajetku : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
        public CiselnikFMDruhMajetku() : this(false)
        {
        }
		private System.ComponentModel.Container components = null;
        public CiselnikFMDruhMajetku(bool aktual)
		{
			try
			{
				// The trace entry carries the current session ID, so this line needs
				// Session.Current to be set.
				CYVETO.Sys.AvTrace.WriteToTrace("Begin CiselnikFMDruhMajetku", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());

				InitializeComponent();

				KeyField = "id";
				DisplayField = "druh";
				DetailField = "nazev";

                IDProCache = "cFMDruhMajetku";

                // Aktual is assigned before Init, so the value is already in place when Init runs.
                Aktual = aktual;

				AddPopupColumn("druh", "Druh", 30);
				AddPopupColumn("nazev", "Název", 80);

				Init("cFMDruhMajetku");
			}
			catch(Exception ex)
			{
				// Any exception in setup is shown in a message box and not rethrown, so the
				// control can end up partly configured.
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error",  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
