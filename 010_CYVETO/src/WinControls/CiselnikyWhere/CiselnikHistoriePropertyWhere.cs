
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikHistoriePropertyWhere; the value is typed as text.
	/// </summary>
	public class CiselnikHistoriePropertyWhere : TextBoxWhere
	{
		private readonly string tabulka;

		/// <summary>tabulka: the table whose history is searched (its property names are compared).</summary>
		public CiselnikHistoriePropertyWhere(string tabulka) { this.tabulka = tabulka; }

		public override object Clone() { return new CiselnikHistoriePropertyWhere(tabulka); }
	}
}
