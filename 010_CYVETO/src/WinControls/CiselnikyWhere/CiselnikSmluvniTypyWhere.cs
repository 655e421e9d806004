using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikSmluvniTypy.</summary>
	public class CiselnikSmluvniTypyWhere : ObecnyCiselnikWhere
	{
		public CiselnikSmluvniTypyWhere() : base(new CiselnikSmluvniTypy(), new CiselnikSmluvniTypy()) { }

		public override object Clone() { return new CiselnikSmluvniTypyWhere(); }
	}
}
