using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikPobocka.</summary>
	public class CiselnikPobockaWhere : ObecnyCiselnikWhere
	{
		public CiselnikPobockaWhere() : base(new CiselnikPobocka(), new CiselnikPobocka()) { }

		public override object Clone() { return new CiselnikPobockaWhere(); }
	}
}
