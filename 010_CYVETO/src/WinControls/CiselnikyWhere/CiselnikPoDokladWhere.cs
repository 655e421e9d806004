
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikPoDokladWhere; the value is typed as text.
	/// </summary>
	public class CiselnikPoDokladWhere : TextBoxWhere
	{
		public CiselnikPoDokladWhere() { }

		public override object Clone() { return new CiselnikPoDokladWhere(); }
	}
}
