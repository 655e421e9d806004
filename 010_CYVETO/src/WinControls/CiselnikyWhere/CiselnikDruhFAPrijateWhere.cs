
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikDruhFAPrijateWhere; the value is typed as text.
	/// </summary>
	public class CiselnikDruhFAPrijateWhere : TextBoxWhere
	{
		public CiselnikDruhFAPrijateWhere() { }

		public override object Clone() { return new CiselnikDruhFAPrijateWhere(); }
	}
}
