namespace CYVETO.WinControls.Ciselniky
{
	using System;
	using System.ComponentModel;

	using CYVETO.WinControls;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Interfaces;

	/// <summary>
	/// Číselník druhu zakázky
	/// </summary>
	public class CiselnikZakazkaDruh : AvCiselnik, AvICiselnik
	{
		#region Čelnské proměnné
		private System.ComponentModel.Container components = null;
		#endregion
		#region Konstruktory
		/// <summary>
		/// Konstruktor bez parametrů
		/// </summary>
		public CiselnikZakazkaDruh()
		{
			try
			{
				InitializeComponent();
				KeyField = "id";
				DisplayField = "kod";
				DetailField = "druhZakazky";

				Init("cZakazkaDruh");

				// Columns are listed after Init, and IDProCache is set last.
				AddPopupColumn("kod","Kód",30);
				AddPopupColumn("druhZakazky","Druh zakázky",120);
				AddPopupColumn("financniLimitKc","Finanční limit v Kč",80);
				AddPopupColumn("financniLimit","Finanční limit v EU",80);
				AddPopupColumn("malyRozsah","Malý rozsah",80);

				IDProCache = "cZakazkaDruh";
			}
			catch(Exception ex)
			{
				CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
		#endregion
  
		#region Interní správa objektu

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion
	}
}
