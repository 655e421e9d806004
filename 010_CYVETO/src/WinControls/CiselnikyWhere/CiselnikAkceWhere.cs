
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikAkceWhere; the value is typed as text.
	/// </summary>
	public class CiselnikAkceWhere : TextBoxWhere
	{
		public CiselnikAkceWhere() { }

		public override object Clone() { return new CiselnikAkceWhere(); }
	}
}
