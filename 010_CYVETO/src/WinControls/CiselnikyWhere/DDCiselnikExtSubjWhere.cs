
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type DDCiselnikExtSubjWhere; the value is typed as text.
	/// </summary>
	public class DDCiselnikExtSubjWhere : TextBoxWhere
	{
		public DDCiselnikExtSubjWhere() { }

		public override object Clone() { return new DDCiselnikExtSubjWhere(); }
	}
}
