/*
 * Sets up a lookup of project priorities: rows keyed by id show kod with popis as detail, cached
 * under the prefixed eKodyPrioritaProjektu id.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: kódy priorit projektu.
	/// </summary>
	public class ciselnikKodyPrioritaProjektu : ciselnikPredek
	{
		public ciselnikKodyPrioritaProjektu()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kod";
			DetailField = "popis";
			IDProCache = is_SQLSpPrefix + "eKodyPrioritaProjektu";
			AddPopupColumn("kod", "Kód", 50);
			AddPopupColumn("popis", "Popis", 300);
			Init(IDProCache + is_SQLPostfix);
		}
	}
}
