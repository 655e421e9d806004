using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikUzel.</summary>
	public class CiselnikUzelWhere : ObecnyCiselnikWhere
	{
		public CiselnikUzelWhere() : base(new CiselnikUzel(), new CiselnikUzel()) { }

		public override object Clone() { return new CiselnikUzelWhere(); }
	}
}
