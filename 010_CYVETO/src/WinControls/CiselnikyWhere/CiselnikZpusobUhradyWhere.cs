using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikZpusobUhrady.</summary>
	public class CiselnikZpusobUhradyWhere : ObecnyCiselnikWhere
	{
		public CiselnikZpusobUhradyWhere() : base(new CiselnikZpusobUhrady(), new CiselnikZpusobUhrady()) { }

		public override object Clone() { return new CiselnikZpusobUhradyWhere(); }
	}
}
