using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikUcSlozkaMzdy.</summary>
	public class CiselnikUcSlozkaMzdyWhere : ObecnyCiselnikWhere
	{
		public CiselnikUcSlozkaMzdyWhere() : base(new CiselnikUcSlozkaMzdy(), new CiselnikUcSlozkaMzdy()) { }

		public override object Clone() { return new CiselnikUcSlozkaMzdyWhere(); }
	}
}
