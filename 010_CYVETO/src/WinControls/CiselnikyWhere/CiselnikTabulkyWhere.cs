
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikTabulkyWhere; the value is typed as text.
	/// </summary>
	public class CiselnikTabulkyWhere : TextBoxWhere
	{
		public CiselnikTabulkyWhere() { }

		public override object Clone() { return new CiselnikTabulkyWhere(); }
	}
}
