using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikUcetAnal.</summary>
	public class CiselnikUcetAnalWhere : ObecnyCiselnikWhere
	{
		public CiselnikUcetAnalWhere() : base(new CiselnikUcetAnal(), new CiselnikUcetAnal()) { }

		public override object Clone() { return new CiselnikUcetAnalWhere(); }
	}
}
