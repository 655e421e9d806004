using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikDruhPoDokladu.</summary>
	public class CiselnikDruhPoDokladWhere : ObecnyCiselnikWhere
	{
		public CiselnikDruhPoDokladWhere() : base(new CiselnikDruhPoDokladu(), new CiselnikDruhPoDokladu()) { }

		public override object Clone() { return new CiselnikDruhPoDokladWhere(); }
	}
}
