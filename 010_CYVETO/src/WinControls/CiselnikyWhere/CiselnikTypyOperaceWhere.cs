using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikTypyOperace.</summary>
	public class CiselnikTypyOperaceWhere : ObecnyCiselnikWhere
	{
		public CiselnikTypyOperaceWhere() : base(new CiselnikTypyOperace(), new CiselnikTypyOperace()) { }

		public override object Clone() { return new CiselnikTypyOperaceWhere(); }
	}
}
