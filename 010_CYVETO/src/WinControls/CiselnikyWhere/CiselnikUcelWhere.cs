using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikUcel.</summary>
	public class CiselnikUcelWhere : ObecnyCiselnikWhere
	{
		public CiselnikUcelWhere() : base(new CiselnikUcel(), new CiselnikUcel()) { }

		public override object Clone() { return new CiselnikUcelWhere(); }
	}
}
