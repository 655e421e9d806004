
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikStredisekROWhere; the value is typed as text.
	/// </summary>
	public class CiselnikStredisekROWhere : TextBoxWhere
	{
		public CiselnikStredisekROWhere() { }

		public override object Clone() { return new CiselnikStredisekROWhere(); }
	}
}
