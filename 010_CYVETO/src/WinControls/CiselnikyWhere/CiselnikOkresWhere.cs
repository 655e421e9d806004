using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikOkres.</summary>
	public class CiselnikOkresWhere : ObecnyCiselnikWhere
	{
		public CiselnikOkresWhere() : base(new CiselnikOkres(), new CiselnikOkres()) { }

		public override object Clone() { return new CiselnikOkresWhere(); }
	}
}
