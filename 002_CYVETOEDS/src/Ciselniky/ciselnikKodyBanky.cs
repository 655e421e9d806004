/*
 * Sets up a lookup of bank codes: rows keyed by id show kodBanky with nazevBanky as detail, cached
 * under the prefixed eKodyBanky id.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: kódy bank.
	/// </summary>
	public class ciselnikKodyBanky : ciselnikPredek
	{
		public ciselnikKodyBanky()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kodBanky";
			DetailField = "nazevBanky";
			IDProCache = is_SQLSpPrefix + "eKodyBanky";
			AddPopupColumn("kodBanky", "Kód", 50);
			AddPopupColumn("nazevBanky", "Název", 300);
			Init(IDProCache + is_SQLPostfix);
		}
	}
}
