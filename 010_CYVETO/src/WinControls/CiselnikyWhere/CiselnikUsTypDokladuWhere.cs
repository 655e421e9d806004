
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikUsTypDokladuWhere; the value is typed as text.
	/// </summary>
	public class CiselnikUsTypDokladuWhere : TextBoxWhere
	{
		public CiselnikUsTypDokladuWhere() { }

		public override object Clone() { return new CiselnikUsTypDokladuWhere(); }
	}
}
