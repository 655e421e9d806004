using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikPKPokladna.</summary>
	public class CiselnikPokladnaWhere : ObecnyCiselnikWhere
	{
		public CiselnikPokladnaWhere() : base(new CiselnikPKPokladna(), new CiselnikPKPokladna()) { }

		public override object Clone() { return new CiselnikPokladnaWhere(); }
	}
}
