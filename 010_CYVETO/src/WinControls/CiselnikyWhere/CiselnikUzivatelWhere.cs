
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikUzivatelWhere; the value is typed as text.
	/// </summary>
	public class CiselnikUzivatelWhere : TextBoxWhere
	{
		public CiselnikUzivatelWhere() { }

		public override object Clone() { return new CiselnikUzivatelWhere(); }
	}
}
