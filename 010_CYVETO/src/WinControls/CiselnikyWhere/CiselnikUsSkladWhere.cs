using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikUsSklad.</summary>
	public class CiselnikUsSkladWhere : ObecnyCiselnikWhere
	{
		public CiselnikUsSkladWhere() : base(new CiselnikUsSklad(), new CiselnikUsSklad()) { }

		public override object Clone() { return new CiselnikUsSkladWhere(); }
	}
}
