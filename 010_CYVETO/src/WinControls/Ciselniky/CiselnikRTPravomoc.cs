using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník pravomocí rozpočtu; ICRTRozpisCerpani_id mají číselníky řádků, které se omezují na rozpis čerpání.
	/// </summary>
	public class CiselnikRTPravomoc : AvCiselnik, AvICiselnik
	{
		/// <summary>Číselník omezený na rozpis čerpání (CRTRozpisCerpani_id).</summary>
		public interface ICRTRozpisCerpani_id
		{
			DBGuid CRTRozpisCerpani_id { get; set; }
		}

		public CiselnikRTPravomoc()
		{
			KeyField = "id";
			IDProCache = "cRTPravomoc";
			DisplayField = "kod";
			AddPopupColumn("kod", "Kód", 80);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název", 150);
			Init("cRTPravomoc");
		}
	}
}
