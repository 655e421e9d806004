
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikZadavaciRizeniDruhWhere. The code list it names is not among the first
	/// commit's code lists, so the value is typed as text.
	/// </summary>
	public class CiselnikZadavaciRizeniDruhWhere : TextBoxWhere
	{
		public CiselnikZadavaciRizeniDruhWhere() { }

		public override object Clone() { return new CiselnikZadavaciRizeniDruhWhere(); }
	}
}
