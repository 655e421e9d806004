using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikBanka.</summary>
	public class CiselnikBankaWhere : ObecnyCiselnikWhere
	{
		public CiselnikBankaWhere() : base(new CiselnikBanka(), new CiselnikBanka()) { }

		public override object Clone() { return new CiselnikBankaWhere(); }
	}
}
