using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: kódy funkcí státu (předek číselníků podle úrovně hierarchie).
	/// </summary>
	public class CiselnikKodyFunkceStatu : ciselnikPredek
	{
		public CiselnikKodyFunkceStatu()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kodFunkceStatu";
			DetailField = "popis";
			IDProCache = is_SQLSpPrefix + "eKodyFunkceStatu";
			AddPopupColumn("kodFunkceStatu", "Kód", 60);
			AddPopupColumn("popis", "Popis", 400);
			Init(IDProCache + is_SQLPostfix);
		}
	}
}
