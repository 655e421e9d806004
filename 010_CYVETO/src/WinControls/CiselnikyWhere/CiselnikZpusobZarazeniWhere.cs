using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikZpusobZarazeni.</summary>
	public class CiselnikZpusobZarazeniWhere : ObecnyCiselnikWhere
	{
		public CiselnikZpusobZarazeniWhere() : base(new CiselnikZpusobZarazeni(), new CiselnikZpusobZarazeni()) { }

		public override object Clone() { return new CiselnikZpusobZarazeniWhere(); }
	}
}
