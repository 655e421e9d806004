
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikAkceISPWhere; the value is typed as text.
	/// </summary>
	public class CiselnikAkceISPWhere : TextBoxWhere
	{
		public CiselnikAkceISPWhere() { }

		public override object Clone() { return new CiselnikAkceISPWhere(); }
	}
}
