
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikHodnostWhere; the value is typed as text.
	/// </summary>
	public class CiselnikHodnostWhere : TextBoxWhere
	{
		public CiselnikHodnostWhere() { }

		public override object Clone() { return new CiselnikHodnostWhere(); }
	}
}
