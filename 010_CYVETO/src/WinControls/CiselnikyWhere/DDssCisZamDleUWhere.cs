
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type DDssCisZamDleUWhere; the value is typed as text.
	/// </summary>
	public class DDssCisZamDleUWhere : TextBoxWhere
	{
		public DDssCisZamDleUWhere() { }

		public override object Clone() { return new DDssCisZamDleUWhere(); }
	}
}
