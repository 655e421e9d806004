using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Code list of the orders (zakázky), server object cZakazka: key id, code kodZakazky, name
	/// nazev. CiselnikPobocka narrows its list by the order picked here.
	/// </summary>
	public class CiselnikZakazka : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		public CiselnikZakazka()
		{
			KeyField = "id";
			DisplayField = "kodZakazky";
			DetailField = "nazev";
			AddPopupColumn("kodZakazky", "Kód", 30);
			AddPopupColumn("nazev", "Název", 80);
			IDProCache = "cZakazka";
			Init("cZakazka");
		}
	}
}
