
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikEmSortimentWhere; the value is typed as text.
	/// </summary>
	public class CiselnikEmSortimentWhere : TextBoxWhere
	{
		public CiselnikEmSortimentWhere() { }

		public override object Clone() { return new CiselnikEmSortimentWhere(); }
	}
}
