
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type DDCisObecneDispWhere; the value is typed as text.
	/// </summary>
	public class DDCisObecneDispWhere : TextBoxWhere
	{
		public DDCisObecneDispWhere() { }

		public override object Clone() { return new DDCisObecneDispWhere(); }
	}
}
