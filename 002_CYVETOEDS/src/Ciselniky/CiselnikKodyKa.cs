/*
 * Sets up a lookup of budget chapters: rows keyed by id show kodKa with nazevKa as detail, cached
 * under the prefixed eKodyKa id.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: kapitoly státního rozpočtu.
	/// </summary>
	public class CiselnikKodyKa : ciselnikPredek
	{
		public CiselnikKodyKa()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kodKa";
			DetailField = "nazevKa";
			IDProCache = is_SQLSpPrefix + "eKodyKa";
			AddPopupColumn("kodKa", "Kód", 50);
			AddPopupColumn("nazevKa", "Název", 300);
			Init(IDProCache + is_SQLPostfix);
		}
	}
}
