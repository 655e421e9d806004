namespace CYVETO.WinControls.Ciselniky
{
	using System.ComponentModel;
	using CYVETO.WinControls;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Interfaces;
	using CYVETO.WinControls.Prizpusobeni;
	using CYVETO.WinControls.CiselnikyVyber;
	using CYVETO.CYVETOFramework;
	using CYVETO.Rights;
	using CYVETO.Sys;

	#region CiselnikKodyOdvetvoveTrideni

	/// <summary>
	/// Číselník kód závazného paragrafu vl. a všcí spr.
	/// </summary>
	public class CiselnikKodyOdvetvoveTrideni : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		#region Konstruktory
		/// <summary>
		/// Konstruktor
		/// </summary>
		public CiselnikKodyOdvetvoveTrideni()
		{
			KeyField = "id";
			DisplayField = "kodOdvetvi";
			this.DisplayWidth = 100;
			DetailField = "nazevOdvetvi";

			this.IDProCache = "_eKodyOdvetvoveTrideni";

			//Přidávám sloupce to popup voslu
			AddPopupColumn ("kodOdvetvi","Kód",60);
			AddPopupColumn ("nazevOdvetvi","Název",300);

			Init("_eKodyOdvetvoveTrideniDD");
			// Skipped in the designer, where no session year can be read.
			if (Sys.SharedFramework.NotDesignMode)	// aby se to nevykonávalo v designmodu
				Rok = Session.Current.GetUcetniRok (Session.Current.ID).ToString ();
		}

		#endregion 

		/// <summary>
		/// Vlastnost pro specifikaci roku. Její nastavení přídá do Where klauzule odkaz na tento rok
		/// </summary>
		public string Rok 
		{
			set 
			{
				int rok;
				// A value that is not an integer leaves Where unchanged; a valid one replaces any
				// earlier Where, e.g. "2024" gives " R.rok = 2024".
				if (int.TryParse(value, out rok))
					Where = " R.rok = " + rok.ToString();
			}
		}
		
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
	#endregion
}
