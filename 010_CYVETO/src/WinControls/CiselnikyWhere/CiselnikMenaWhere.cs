using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikMena.</summary>
	public class CiselnikMenaWhere : ObecnyCiselnikWhere
	{
		public CiselnikMenaWhere() : base(new CiselnikMena(), new CiselnikMena()) { }

		public override object Clone() { return new CiselnikMenaWhere(); }
	}
}
