
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type DDCiselnikTypuPisWhere; the value is typed as text.
	/// </summary>
	public class DDCiselnikTypuPisWhere : TextBoxWhere
	{
		public DDCiselnikTypuPisWhere() { }

		public override object Clone() { return new DDCiselnikTypuPisWhere(); }
	}
}
