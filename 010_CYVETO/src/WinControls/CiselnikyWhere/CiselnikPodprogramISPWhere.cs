
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikPodprogramISPWhere; the value is typed as text.
	/// </summary>
	public class CiselnikPodprogramISPWhere : TextBoxWhere
	{
		public CiselnikPodprogramISPWhere() { }

		public override object Clone() { return new CiselnikPodprogramISPWhere(); }
	}
}
