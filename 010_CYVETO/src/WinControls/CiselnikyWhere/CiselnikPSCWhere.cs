using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikPSC.</summary>
	public class CiselnikPSCWhere : ObecnyCiselnikWhere
	{
		public CiselnikPSCWhere() : base(new CiselnikPSC(), new CiselnikPSC()) { }

		public override object Clone() { return new CiselnikPSCWhere(); }
	}
}
