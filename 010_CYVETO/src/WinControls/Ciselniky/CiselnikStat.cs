/*
 * Country lookup control whose constructors chain down to the one taking both options: the
 * parameterless form gives aktual false and ShowKod true, and the one-argument form keeps ShowKod
 * true. ShowKod decides whether the country code is displayed and gets its own popup column;
 * without it the name serves as both display and detail text.
 */
using System;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikStat : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{

        public CiselnikStat()
        : this(false)
        {
        }
		public CiselnikStat(bool aktual) : this(aktual, true)
		{
		}
		private System.ComponentModel.Container components = null;

		public CiselnikStat(bool aktual, bool ShowKod)
		{
			try 
			{
				InitializeComponent();
                Width = 154;
                DisplayWidth = 50;
                KeyField = "id";
                if (ShowKod)
                    DisplayField = "kodStatu";
                else
                    DisplayField = "stat";
                DetailField = "stat";
                IDProCache = "cStat";
				
				this.Aktual = aktual;
				if (ShowKod)
                    AddPopupColumn("kodStatu", "Kód", 30);
				AddPopupColumn("stat", "Stat", 80);
				Init("cCiselnikStat");
			}
			catch (Exception ex)
			{
				// A setup failure is shown in a message box and the constructor still returns,
				// keeping whatever settings were made before the failure.
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message , "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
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
