using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikZadankaStav.</summary>
	public class CiselnikZadankaStavWhere : ObecnyCiselnikWhere
	{
		public CiselnikZadankaStavWhere() : base(new CiselnikZadankaStav(), new CiselnikZadankaStav()) { }

		public override object Clone() { return new CiselnikZadankaStavWhere(); }
	}
}
