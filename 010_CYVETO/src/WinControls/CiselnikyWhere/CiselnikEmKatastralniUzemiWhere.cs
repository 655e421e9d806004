using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikEmKatastralniUzemi.</summary>
	public class CiselnikEmKatastralniUzemiWhere : ObecnyCiselnikWhere
	{
		public CiselnikEmKatastralniUzemiWhere() : base(new CiselnikEmKatastralniUzemi(), new CiselnikEmKatastralniUzemi()) { }

		public override object Clone() { return new CiselnikEmKatastralniUzemiWhere(); }
	}
}
