/*
 * Sets up a lookup of activity codes: rows keyed by id show kodCinnosti with nazevCinnosti as
 * detail, and Init gets the prefixed eKodyCinnost cache id plus the postfix.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: kódy činností (výkonová struktura).
	/// </summary>
	public class CiselnikKodyCinnost : ciselnikPredek
	{
		public CiselnikKodyCinnost()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kodCinnosti";
			DetailField = "nazevCinnosti";
			IDProCache = is_SQLSpPrefix + "eKodyCinnost";
			AddPopupColumn("kodCinnosti", "Kód", 60);
			AddPopupColumn("nazevCinnosti", "Název", 300);
			Init(IDProCache + is_SQLPostfix);
		}
	}
}
