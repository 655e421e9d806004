
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikInterniSKPWhere; the value is typed as text.
	/// </summary>
	public class CiselnikInterniSKPWhere : TextBoxWhere
	{
		public CiselnikInterniSKPWhere() { }

		public override object Clone() { return new CiselnikInterniSKPWhere(); }
	}
}
