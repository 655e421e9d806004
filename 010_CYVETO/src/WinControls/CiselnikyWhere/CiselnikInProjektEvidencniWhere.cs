
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikInProjektEvidencniWhere; the value is typed as text.
	/// </summary>
	public class CiselnikInProjektEvidencniWhere : TextBoxWhere
	{
		public CiselnikInProjektEvidencniWhere() { }

		public override object Clone() { return new CiselnikInProjektEvidencniWhere(); }
	}
}
