using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikFMDruhMajetku.</summary>
	public class CiselnikDruhMajetkuWhere : ObecnyCiselnikWhere
	{
		public CiselnikDruhMajetkuWhere() : base(new CiselnikFMDruhMajetku(), new CiselnikFMDruhMajetku()) { }

		public override object Clone() { return new CiselnikDruhMajetkuWhere(); }
	}
}
