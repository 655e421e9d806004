using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikKonstSymbol.</summary>
	public class CiselnikKonstSymbolWhere : ObecnyCiselnikWhere
	{
		public CiselnikKonstSymbolWhere() : base(new CiselnikKonstSymbol(), new CiselnikKonstSymbol()) { }

		public override object Clone() { return new CiselnikKonstSymbolWhere(); }
	}
}
