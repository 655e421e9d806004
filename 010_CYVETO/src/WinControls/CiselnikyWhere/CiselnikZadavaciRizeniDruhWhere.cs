
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikZadavaciRizeniDruhWhere; the value is typed as text.
	/// </summary>
	public class CiselnikZadavaciRizeniDruhWhere : TextBoxWhere
	{
		public CiselnikZadavaciRizeniDruhWhere() { }

		public override object Clone() { return new CiselnikZadavaciRizeniDruhWhere(); }
	}
}
