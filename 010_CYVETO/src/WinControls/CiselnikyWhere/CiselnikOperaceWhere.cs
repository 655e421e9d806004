using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikOperace.</summary>
	public class CiselnikOperaceWhere : ObecnyCiselnikWhere
	{
		public CiselnikOperaceWhere() : base(new CiselnikOperace(), new CiselnikOperace()) { }

		public override object Clone() { return new CiselnikOperaceWhere(); }
	}
}
