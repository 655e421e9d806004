
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikStredisekHOMWhere; the value is typed as text.
	/// </summary>
	public class CiselnikStredisekHOMWhere : TextBoxWhere
	{
		private readonly string sloupec;
		private readonly string parametry;

		/// <summary>sloupec: the grid column; parametry: the text after ';' in the column type.</summary>
		public CiselnikStredisekHOMWhere(string sloupec, string parametry) { this.sloupec = sloupec; this.parametry = parametry; }

		public override object Clone() { return new CiselnikStredisekHOMWhere(sloupec, parametry); }
	}
}
