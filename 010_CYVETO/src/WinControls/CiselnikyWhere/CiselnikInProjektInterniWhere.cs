
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikInProjektInterniWhere; the value is typed as text.
	/// </summary>
	public class CiselnikInProjektInterniWhere : TextBoxWhere
	{
		public CiselnikInProjektInterniWhere() { }

		public override object Clone() { return new CiselnikInProjektInterniWhere(); }
	}
}
