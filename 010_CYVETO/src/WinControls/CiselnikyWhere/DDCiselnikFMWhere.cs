
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type DDCiselnikFMWhere; the value is typed as text.
	/// </summary>
	public class DDCiselnikFMWhere : TextBoxWhere
	{
		public DDCiselnikFMWhere() { }

		public override object Clone() { return new DDCiselnikFMWhere(); }
	}
}
