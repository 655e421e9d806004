
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type DDCiselnikZamWhere; the value is typed as text.
	/// </summary>
	public class DDCiselnikZamWhere : TextBoxWhere
	{
		public DDCiselnikZamWhere() { }

		public override object Clone() { return new DDCiselnikZamWhere(); }
	}
}
