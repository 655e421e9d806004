
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikRozProgramWhere; the value is typed as text.
	/// </summary>
	public class CiselnikRozProgramWhere : TextBoxWhere
	{
		public CiselnikRozProgramWhere() { }

		public override object Clone() { return new CiselnikRozProgramWhere(); }
	}
}
