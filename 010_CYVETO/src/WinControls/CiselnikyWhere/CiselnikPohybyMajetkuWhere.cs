using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikPohybyMajetku.</summary>
	public class CiselnikPohybyMajetkuWhere : ObecnyCiselnikWhere
	{
		public CiselnikPohybyMajetkuWhere() : base(new CiselnikPohybyMajetku(), new CiselnikPohybyMajetku()) { }

		public override object Clone() { return new CiselnikPohybyMajetkuWhere(); }
	}
}
