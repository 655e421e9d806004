/*
 * Code-list picker over cRSPKodyKapitola keyed by id, displaying the chapter code with its
 * description as detail; both are also popup columns.
 */
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikRSPKodyKapitolaGen : AvCiselnik, AvICiselnik
	{
    public CiselnikRSPKodyKapitolaGen()
		{
			KeyField = "id";
			IDProCache = "cRSPKodyKapitola";
			DisplayField = "kod";
			AddPopupColumn("kod", "Kód kapitoly", 80);
			DetailField = "popis";
			AddPopupColumn("popis", "Popis kapitoly", 80);
			Init("cRSPKodyKapitola");
		}
	}
}
