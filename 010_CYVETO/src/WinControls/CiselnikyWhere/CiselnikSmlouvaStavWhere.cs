
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikSmlouvaStavWhere; the value is typed as text.
	/// </summary>
	public class CiselnikSmlouvaStavWhere : TextBoxWhere
	{
		public CiselnikSmlouvaStavWhere() { }

		public override object Clone() { return new CiselnikSmlouvaStavWhere(); }
	}
}
