
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikFAPrijateWhere. The code list it names is not among the first
	/// commit's code lists, so the value is typed as text.
	/// </summary>
	public class CiselnikFAPrijateWhere : TextBoxWhere
	{
		public CiselnikFAPrijateWhere() { }

		public override object Clone() { return new CiselnikFAPrijateWhere(); }
	}
}
