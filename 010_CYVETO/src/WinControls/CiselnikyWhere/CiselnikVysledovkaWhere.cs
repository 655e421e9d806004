
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikVysledovkaWhere; the value is typed as text.
	/// </summary>
	public class CiselnikVysledovkaWhere : TextBoxWhere
	{
		public CiselnikVysledovkaWhere() { }

		public override object Clone() { return new CiselnikVysledovkaWhere(); }
	}
}
