
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikUcProgramWhere; the value is typed as text.
	/// </summary>
	public class CiselnikUcProgramWhere : TextBoxWhere
	{
		public CiselnikUcProgramWhere() { }

		public override object Clone() { return new CiselnikUcProgramWhere(); }
	}
}
