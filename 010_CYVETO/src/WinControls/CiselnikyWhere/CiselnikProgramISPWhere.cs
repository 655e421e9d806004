
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikProgramISPWhere; the value is typed as text.
	/// </summary>
	public class CiselnikProgramISPWhere : TextBoxWhere
	{
		public CiselnikProgramISPWhere() { }

		public override object Clone() { return new CiselnikProgramISPWhere(); }
	}
}
