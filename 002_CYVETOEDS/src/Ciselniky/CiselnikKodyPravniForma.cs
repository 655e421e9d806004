/*
 * Sets up a lookup of legal forms: rows keyed by id show kodPravniFormy with nazev as detail,
 * cached under the prefixed eKodyPravniForma id.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: právní formy.
	/// </summary>
	public class CiselnikKodyPravniForma : ciselnikPredek
	{
		public CiselnikKodyPravniForma()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kodPravniFormy";
			DetailField = "nazev";
			IDProCache = is_SQLSpPrefix + "eKodyPravniForma";
			AddPopupColumn("kodPravniFormy", "Kód", 50);
			AddPopupColumn("nazev", "Název", 300);
			Init(IDProCache + is_SQLPostfix);
		}
	}
}
