using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikSestavySeznamSoucty.</summary>
	public class CiselnikSestavySeznamSouctyWhere : ObecnyCiselnikWhere
	{
		public CiselnikSestavySeznamSouctyWhere() : base(new CiselnikSestavySeznamSoucty(), new CiselnikSestavySeznamSoucty()) { }

		public override object Clone() { return new CiselnikSestavySeznamSouctyWhere(); }
	}
}
