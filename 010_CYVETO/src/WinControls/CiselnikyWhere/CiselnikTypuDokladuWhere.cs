using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikTypuDokladu.</summary>
	public class CiselnikTypuDokladuWhere : ObecnyCiselnikWhere
	{
		public CiselnikTypuDokladuWhere() : base(new CiselnikTypuDokladu(), new CiselnikTypuDokladu()) { }

		public override object Clone() { return new CiselnikTypuDokladuWhere(); }
	}
}
