using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikZakazkaDruh.</summary>
	public class CiselnikZakazkaDruhWhere : ObecnyCiselnikWhere
	{
		public CiselnikZakazkaDruhWhere() : base(new CiselnikZakazkaDruh(), new CiselnikZakazkaDruh()) { }

		public override object Clone() { return new CiselnikZakazkaDruhWhere(); }
	}
}
