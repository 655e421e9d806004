using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikUcet.</summary>
	public class CiselnikUcetWhere : ObecnyCiselnikWhere
	{
		public CiselnikUcetWhere() : base(new CiselnikUcet(), new CiselnikUcet()) { }

		public override object Clone() { return new CiselnikUcetWhere(); }
	}
}
