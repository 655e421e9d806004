
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikZadavaciRizeniWhere; the value is typed as text.
	/// </summary>
	public class CiselnikZadavaciRizeniWhere : TextBoxWhere
	{
		public CiselnikZadavaciRizeniWhere() { }

		public override object Clone() { return new CiselnikZadavaciRizeniWhere(); }
	}
}
