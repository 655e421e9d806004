/*
 * Sets up the bank code list: keyed by id, shown by kodBanky with nazev as detail. The popup lists
 * code, name, SWIFT/BIC and seat, loaded through cCiselnikBanka.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník bank (kód banky, název, SWIFT/BIC a sídlo).
	/// </summary>
	public class CiselnikBanka : AvCiselnik, AvICiselnik
	{
		public CiselnikBanka()
		{
			KeyField = "id";
			IDProCache = "cCiselnikBanka";
			DisplayField = "kodBanky";
			AddPopupColumn("kodBanky", "Kód", 60);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název", 160);
			AddPopupColumn("kodSWIFTBIC", "SWIFT/BIC", 90);
			AddPopupColumn("sidloBanky", "Sídlo", 120);
			Init("cCiselnikBanka");
		}
	}
}
