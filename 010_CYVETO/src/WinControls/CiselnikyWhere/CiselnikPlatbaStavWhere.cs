
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikPlatbaStavWhere; the value is typed as text.
	/// </summary>
	public class CiselnikPlatbaStavWhere : TextBoxWhere
	{
		public CiselnikPlatbaStavWhere() { }

		public override object Clone() { return new CiselnikPlatbaStavWhere(); }
	}
}
