
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikUcelovostWhere; the value is typed as text.
	/// </summary>
	public class CiselnikUcelovostWhere : TextBoxWhere
	{
		public CiselnikUcelovostWhere() { }

		public override object Clone() { return new CiselnikUcelovostWhere(); }
	}
}
