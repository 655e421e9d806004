using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník sazeb DPH podle typu sazby (typ sazby, sazba v procentech).
	/// </summary>
	public class CiselnikSazbaDPHTyp : AvCiselnik, AvICiselnik
	{
		public CiselnikSazbaDPHTyp()
		{
			KeyField = "id";
			IDProCache = "cCiselnikSazbaDPHTyp";
			DisplayField = "typSazby";
			AddPopupColumn("typSazby", "Typ", 60);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název", 160);
			AddPopupColumn("sazba", "Sazba", 50);
			Init("cCiselnikSazbaDPHTyp");
		}
	}
}
