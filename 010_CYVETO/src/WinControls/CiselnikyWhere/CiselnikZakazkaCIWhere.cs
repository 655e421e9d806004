using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikZakazkaCI.</summary>
	public class CiselnikZakazkaCIWhere : ObecnyCiselnikWhere
	{
		public CiselnikZakazkaCIWhere() : base(new CiselnikZakazkaCI(), new CiselnikZakazkaCI()) { }

		public override object Clone() { return new CiselnikZakazkaCIWhere(); }
	}
}
