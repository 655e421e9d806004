
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikPlatebniKalendarStavWhere; the value is typed as text.
	/// </summary>
	public class CiselnikPlatebniKalendarStavWhere : TextBoxWhere
	{
		public CiselnikPlatebniKalendarStavWhere() { }

		public override object Clone() { return new CiselnikPlatebniKalendarStavWhere(); }
	}
}
