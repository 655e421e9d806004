/*
 * A lookup control for movement codes. Its key is "id", its display field is "cislo" and its
 * detail field is "nazev". It is cached under "cFMPohyb" and filled from the source "cFMPohyb".
 */
namespace CYVETO.WinControls.Ciselniky
{
	using System;
	using System.ComponentModel;
	using CYVETO.WinControls;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Interfaces;

	/// <summary>
	/// Třída číselníku pro fond práce - pohyb v evidenci
	/// </summary>
	public class CiselnikFMPohyb : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Konstruktor bez parametrů
		/// </summary>
		public CiselnikFMPohyb()
		{
			// Any exception during setup is shown in an error message box rather than thrown. The
			// control may then be left only partly configured.
			try
			{
				InitializeComponent();
				this.Width = 296;
				this.DisplayWidth = 96;
				this.KeyField = "id";
				this.DisplayField = "cislo";
				this.DetailField = "nazev";
				this.IDProCache = "cFMPohyb";
				this.Init("cFMPohyb");
				// The popup list shows the number and the name, each 30 wide.
				this.AddPopupColumn ("cislo", "Číslo pohybu", 30);
				this.AddPopupColumn("nazev", "Název", 30);
			}
			catch(Exception ex)
			{
				CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Použité prostředky se uvolní.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

	}
}
