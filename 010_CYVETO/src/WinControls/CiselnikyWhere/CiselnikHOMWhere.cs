
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikHOMWhere; the value is typed as text.
	/// </summary>
	public class CiselnikHOMWhere : TextBoxWhere
	{
		public CiselnikHOMWhere() { }

		public override object Clone() { return new CiselnikHOMWhere(); }
	}
}
