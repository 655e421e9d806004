
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikPodprogramISPWhere. The code list it names is not among the first
	/// commit's code lists, so the value is typed as text.
	/// </summary>
	public class CiselnikPodprogramISPWhere : TextBoxWhere
	{
		public CiselnikPodprogramISPWhere() { }

		public override object Clone() { return new CiselnikPodprogramISPWhere(); }
	}
}
