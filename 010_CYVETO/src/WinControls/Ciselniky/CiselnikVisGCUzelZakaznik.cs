/*
 * Defines a picker over "cVisGcUzelZakaznik" rows keyed by id, showing nazev with typ as detail;
 * constructor errors are not caught here.
 */
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;


namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikVisGcUzelZakaznik : AvCiselnik, AvICiselnik
	{
		public CiselnikVisGcUzelZakaznik()
		{
			KeyField = "id"; 
			IDProCache = "cVisGcUzelZakaznik";
			DisplayField = "nazev";
			AddPopupColumn("nazev","Název",80);
			DetailField = "typ";
			AddPopupColumn("typ","Typ",80);
			Init("cVisGcUzelZakaznik");
		}

	}
}
