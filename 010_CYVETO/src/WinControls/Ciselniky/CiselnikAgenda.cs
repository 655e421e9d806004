/*
 * Sets up the agenda code list: rows keyed by id, shown by kod with nazev as detail, and loaded
 * through cCiselnikAgenda.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník agend aplikace.
	/// </summary>
	public class CiselnikAgenda : AvCiselnik, AvICiselnik
	{
		public CiselnikAgenda()
		{
			KeyField = "id";
			IDProCache = "cCiselnikAgenda";
			DisplayField = "kod";
			AddPopupColumn("kod", "Kód", 60);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název", 160);
			Init("cCiselnikAgenda");
		}
	}
}
