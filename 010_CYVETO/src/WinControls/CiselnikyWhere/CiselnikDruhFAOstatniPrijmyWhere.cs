
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikDruhFAOstatniPrijmyWhere; the value is typed as text.
	/// </summary>
	public class CiselnikDruhFAOstatniPrijmyWhere : TextBoxWhere
	{
		public CiselnikDruhFAOstatniPrijmyWhere() { }

		public override object Clone() { return new CiselnikDruhFAOstatniPrijmyWhere(); }
	}
}
