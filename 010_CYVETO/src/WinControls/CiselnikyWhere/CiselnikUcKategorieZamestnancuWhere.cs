
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikUcKategorieZamestnancuWhere; the value is typed as text.
	/// </summary>
	public class CiselnikUcKategorieZamestnancuWhere : TextBoxWhere
	{
		public CiselnikUcKategorieZamestnancuWhere() { }

		public override object Clone() { return new CiselnikUcKategorieZamestnancuWhere(); }
	}
}
