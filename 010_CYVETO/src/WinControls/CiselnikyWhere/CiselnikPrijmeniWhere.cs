
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikPrijmeniWhere; the value is typed as text.
	/// </summary>
	public class CiselnikPrijmeniWhere : TextBoxWhere
	{
		public CiselnikPrijmeniWhere() { }

		public override object Clone() { return new CiselnikPrijmeniWhere(); }
	}
}
