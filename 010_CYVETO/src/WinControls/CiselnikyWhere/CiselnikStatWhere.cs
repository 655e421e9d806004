using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikStat.</summary>
	public class CiselnikStatWhere : ObecnyCiselnikWhere
	{
		public CiselnikStatWhere() : base(new CiselnikStat(), new CiselnikStat()) { }

		public override object Clone() { return new CiselnikStatWhere(); }
	}
}
