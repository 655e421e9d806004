/*
 * Sets up the budget record-state code list: keyed by id, shown by kod with nazev as detail,
 * cached and loaded as cRTZaznamStav.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník stavů záznamu rozpočtu.
	/// </summary>
	public class CiselnikRTZaznamStavGen : AvCiselnik, AvICiselnik
	{
		public CiselnikRTZaznamStavGen()
		{
			KeyField = "id";
			IDProCache = "cRTZaznamStav";
			DisplayField = "kod";
			AddPopupColumn("kod", "Kód", 80);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název", 150);
			Init("cRTZaznamStav");
		}
	}
}
