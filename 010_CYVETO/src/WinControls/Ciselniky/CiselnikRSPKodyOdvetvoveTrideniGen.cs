/*
 * Configures a code-list lookup keyed by "id" that displays "kodOdvetvi", uses "nazev" as detail
 * and shows both in a two-column popup.
 */
using CYVETO.WinControls.Custom;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník kódů odvětvového třídění.
	/// </summary>
	public class CiselnikRSPKodyOdvetvoveTrideniGen : AvCiselnik, AvICiselnik
	{
		public CiselnikRSPKodyOdvetvoveTrideniGen() : base()
		{
			this.KeyField = "id";
			this.IDProCache = "cRSPKodyOdvetvoveTrideni";
			this.DisplayField = "kodOdvetvi"; 
			this.AddPopupColumn("kodOdvetvi", "Kód odvětví", 80);
			this.DetailField = "nazev";
			this.AddPopupColumn("nazev", "Název paragrafu", 80);
			// Init takes a different name from the cache ID set above.
			this.Init("cRSPKodyOdvetvoveTrideniAgenda");
		}

	}
}
