using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník účelů (účelových znaků); data může předat volající (LoadSeznam).
	/// </summary>
	public class CiselnikUcel : AvCiselnik, AvICiselnik
	{
		public CiselnikUcel()
		{
			KeyField = "id";
			IDProCache = "cCiselnikUcel";
			DisplayField = "kod";
			AddPopupColumn("kod", "Kód", 60);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název", 160);
			Init("cCiselnikUcel");
		}
	}
}
