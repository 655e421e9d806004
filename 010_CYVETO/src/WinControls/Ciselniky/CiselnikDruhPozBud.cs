using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník druhů požadavků na budovu (kód a název).
	/// </summary>
	public class CiselnikDruhPozBud : AvCiselnik, AvICiselnik
	{
		public CiselnikDruhPozBud()
		{
			KeyField = "id";
			IDProCache = "cDruhPozBud";
			DisplayField = "kod";
			AddPopupColumn("kod", "Kód", 60);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název", 150);
			Init("cCiselnikDruhPozBud");
		}

		/// <summary>Druh, na který se číselník omezí (parametr druhDruhu serverového objektu; null: všechny).</summary>
		public string DruhDruhu
		{
			get { return (string)AdditionalParms["druhDruhu"]; }
			set
			{
				if (value == null) SmazAdditionalParms("druhDruhu");
				else PridejAdditionalParms("druhDruhu", value);
			}
		}
	}
}
