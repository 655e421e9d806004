using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikModul.</summary>
	public class CiselnikModulWhere : ObecnyCiselnikWhere
	{
		public CiselnikModulWhere() : base(new CiselnikModul(), new CiselnikModul()) { }

		public override object Clone() { return new CiselnikModulWhere(); }
	}
}
