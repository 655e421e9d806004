
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikSsDruhDaneWhere; the value is typed as text.
	/// </summary>
	public class CiselnikSsDruhDaneWhere : TextBoxWhere
	{
		public CiselnikSsDruhDaneWhere() { }

		public override object Clone() { return new CiselnikSsDruhDaneWhere(); }
	}
}
