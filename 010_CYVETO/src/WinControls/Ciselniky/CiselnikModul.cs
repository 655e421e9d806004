/*
 * Sets up the module code list: rows keyed by id, shown by kod with nazev as detail, and loaded
 * through cCiselnikModul.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník modulů aplikace.
	/// </summary>
	public class CiselnikModul : AvCiselnik, AvICiselnik
	{
		public CiselnikModul()
		{
			KeyField = "id";
			IDProCache = "cCiselnikModul";
			DisplayField = "kod";
			AddPopupColumn("kod", "Kód", 60);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název", 160);
			Init("cCiselnikModul");
		}
	}
}
