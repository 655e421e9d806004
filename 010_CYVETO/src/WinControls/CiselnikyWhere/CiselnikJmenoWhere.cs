
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikJmenoWhere; the value is typed as text.
	/// </summary>
	public class CiselnikJmenoWhere : TextBoxWhere
	{
		public CiselnikJmenoWhere() { }

		public override object Clone() { return new CiselnikJmenoWhere(); }
	}
}
