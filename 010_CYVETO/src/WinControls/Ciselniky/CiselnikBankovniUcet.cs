using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník bankovních účtů: účet, kód banky a název. S inicializovat se hned načte ze serverového objektu
	/// (bez zadaného objektu cCiselnikBankovniUcet); jinak Init volá potomek se svým objektem.
	/// </summary>
	public class CiselnikBankovniUcet : AvCiselnik, AvICiselnik
	{
		public CiselnikBankovniUcet() : this(false, null, true)
		{
		}

		public CiselnikBankovniUcet(bool aktual, string sqlObjekt, bool inicializovat)
		{
			Aktual = aktual;
			KeyField = "id";
			DisplayField = "ucet";
			DetailField = "nazev";
			IDProCache = "cBankovniUcet";
			AddPopupColumn("ucet", "Účet", 120);
			AddPopupColumn("kodBanky", "Kód banky", 60);
			AddPopupColumn("nazev", "Název", 150);
			if (inicializovat)
				Init(sqlObjekt ?? "cCiselnikBankovniUcet");
		}
	}
}
