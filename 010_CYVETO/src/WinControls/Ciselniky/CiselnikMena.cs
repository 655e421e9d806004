using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník měn (kód měny, název, množství pro kurz).
	/// </summary>
	public class CiselnikMena : AvCiselnik, AvICiselnik
	{
		public CiselnikMena()
		{
			KeyField = "id";
			IDProCache = "cCiselnikMena";
			DisplayField = "kodMeny";
			AddPopupColumn("kodMeny", "Kód", 60);
			DetailField = "mena";
			AddPopupColumn("mena", "Měna", 160);
			AddPopupColumn("mnozstvi", "Množství", 60);
			Init("cCiselnikMena");
		}
	}
}
