/*
 * Sets up the district code list: rows keyed by id, shown by kod with nazev as detail, and loaded
 * through cCiselnikOkres.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník okresů.
	/// </summary>
	public class CiselnikOkres : AvCiselnik, AvICiselnik
	{
		public CiselnikOkres()
		{
			KeyField = "id";
			IDProCache = "cCiselnikOkres";
			DisplayField = "kod";
			AddPopupColumn("kod", "Kód", 60);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název", 160);
			Init("cCiselnikOkres");
		}
	}
}
