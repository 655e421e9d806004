/*
 * Sets up a lookup of project participants keyed by id that displays the ico column, with nazev as
 * detail, cached under the prefixed eProjektUcastnik id.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: účastníci projektu.
	/// </summary>
	public class CiselnikUcastnik : ciselnikPredek
	{
		public CiselnikUcastnik()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "ico";
			DetailField = "nazev";
			IDProCache = is_SQLSpPrefix + "eProjektUcastnik";
			AddPopupColumn("ico", "IČ", 80);
			AddPopupColumn("nazev", "Název", 300);
			Init(IDProCache + is_SQLPostfix);
		}
	}
}
