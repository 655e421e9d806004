
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikUcKodWhere; the value is typed as text.
	/// </summary>
	public class CiselnikUcKodWhere : TextBoxWhere
	{
		public CiselnikUcKodWhere() { }

		public override object Clone() { return new CiselnikUcKodWhere(); }
	}
}
