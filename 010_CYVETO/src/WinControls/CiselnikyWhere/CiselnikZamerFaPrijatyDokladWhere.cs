using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikZamerFaPrijatyDoklad.</summary>
	public class CiselnikZamerFaPrijatyDokladWhere : ObecnyCiselnikWhere
	{
		public CiselnikZamerFaPrijatyDokladWhere() : base(new CiselnikZamerFaPrijatyDoklad(), new CiselnikZamerFaPrijatyDoklad()) { }

		public override object Clone() { return new CiselnikZamerFaPrijatyDokladWhere(); }
	}
}
