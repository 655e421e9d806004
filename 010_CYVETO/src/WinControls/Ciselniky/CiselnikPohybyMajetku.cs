using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník pohybů majetku (druh číselníku Z/V, účetní pohyby podle Where potomků).
	/// </summary>
	public class CiselnikPohybyMajetku : AvCiselnik, AvICiselnik
	{
		public CiselnikPohybyMajetku()
		{
			KeyField = "id";
			DisplayField = "kod";
			DetailField = "nazev";
			IDProCache = "cPohybyMajetku";
			AddPopupColumn("kod", "Kód", 60);
			AddPopupColumn("nazev", "Název", 180);
			AddPopupColumn("druhCiselniku", "Druh", 40);
			Init("cCiselnikPohybyMajetku");
		}
	}
}
