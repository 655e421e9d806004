
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikSsDruhDaneWhere. The code list it names is not among the first
	/// commit's code lists, so the value is typed as text.
	/// </summary>
	public class CiselnikSsDruhDaneWhere : TextBoxWhere
	{
		public CiselnikSsDruhDaneWhere() { }

		public override object Clone() { return new CiselnikSsDruhDaneWhere(); }
	}
}
