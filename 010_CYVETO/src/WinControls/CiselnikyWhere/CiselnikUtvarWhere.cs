using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikUtvar.</summary>
	public class CiselnikUtvarWhere : ObecnyCiselnikWhere
	{
		public CiselnikUtvarWhere() : base(new CiselnikUtvar(), new CiselnikUtvar()) { }

		public override object Clone() { return new CiselnikUtvarWhere(); }
	}
}
