
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikFAVydaneWhere; the value is typed as text.
	/// </summary>
	public class CiselnikFAVydaneWhere : TextBoxWhere
	{
		public CiselnikFAVydaneWhere() { }

		public override object Clone() { return new CiselnikFAVydaneWhere(); }
	}
}
