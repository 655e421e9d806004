
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikSKPWhere; the value is typed as text.
	/// </summary>
	public class CiselnikSKPWhere : TextBoxWhere
	{
		public CiselnikSKPWhere() { }

		public override object Clone() { return new CiselnikSKPWhere(); }
	}
}
