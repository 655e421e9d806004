
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikFAPrijateWhere; the value is typed as text.
	/// </summary>
	public class CiselnikFAPrijateWhere : TextBoxWhere
	{
		public CiselnikFAPrijateWhere() { }

		public override object Clone() { return new CiselnikFAPrijateWhere(); }
	}
}
