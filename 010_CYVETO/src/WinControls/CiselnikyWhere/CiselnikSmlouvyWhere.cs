using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikSmlouvy.</summary>
	public class CiselnikSmlouvyWhere : ObecnyCiselnikWhere
	{
		public CiselnikSmlouvyWhere() : base(new CiselnikSmlouvy(), new CiselnikSmlouvy()) { }

		public override object Clone() { return new CiselnikSmlouvyWhere(); }
	}
}
