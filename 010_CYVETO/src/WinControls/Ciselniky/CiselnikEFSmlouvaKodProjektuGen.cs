/*
 * Configures a code-list lookup keyed by "id" that displays "kodProjektu" and uses "dodavatel" as
 * the detail field. Its popup lists seven columns, each 80 wide. Init is called last, after every
 * column is registered, with a source name that differs from the cache ID.
 */
using CYVETO.WinControls.Custom;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník realizačních smluv podle kódu projektu.
	/// </summary>
	public class CiselnikEFSmlouvaKodProjektuGen : AvCiselnik, AvICiselnik
	{
		public CiselnikEFSmlouvaKodProjektuGen() : base()
		{
			this.KeyField = "id";
			this.IDProCache = "cEFSmlouva";
			this.DisplayField = "kodProjektu";
			this.AddPopupColumn("kodProjektu", "Realizační smlouva", 80);
			this.DetailField = "dodavatel";
			this.AddPopupColumn("dodavatel", "Dodavatel", 80);
			this.AddPopupColumn("cisloSmlouvy", "Číslo smlouvy", 80);
			this.AddPopupColumn("variabilniSymbol", "Variabilní symbol", 80);
			this.AddPopupColumn("specifickySymbol", "Specifický symbol", 80);
			this.AddPopupColumn("druhFaktury", "Druh faktury", 80);
			this.AddPopupColumn("procentoZad", "Zádržné %", 80);
			this.Init("cEFSmlouvaCiselnik");
		}

	}
}
