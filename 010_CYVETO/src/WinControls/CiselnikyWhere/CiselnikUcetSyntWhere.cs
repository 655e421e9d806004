using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikUcetSynt.</summary>
	public class CiselnikUcetSyntWhere : ObecnyCiselnikWhere
	{
		public CiselnikUcetSyntWhere() : base(new CiselnikUcetSynt(), new CiselnikUcetSynt()) { }

		public override object Clone() { return new CiselnikUcetSyntWhere(); }
	}
}
