
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikStavPredkontaceWhere; the value is typed as text.
	/// </summary>
	public class CiselnikStavPredkontaceWhere : TextBoxWhere
	{
		public CiselnikStavPredkontaceWhere() { }

		public override object Clone() { return new CiselnikStavPredkontaceWhere(); }
	}
}
