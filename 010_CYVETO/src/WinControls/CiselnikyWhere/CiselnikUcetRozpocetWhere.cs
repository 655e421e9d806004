using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikUcetRozpoctovy.</summary>
	public class CiselnikUcetRozpocetWhere : ObecnyCiselnikWhere
	{
		public CiselnikUcetRozpocetWhere() : base(new CiselnikUcetRozpoctovy(), new CiselnikUcetRozpoctovy()) { }

		public override object Clone() { return new CiselnikUcetRozpocetWhere(); }
	}
}
