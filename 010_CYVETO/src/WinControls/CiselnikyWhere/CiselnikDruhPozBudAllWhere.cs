
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikDruhPozBudAllWhere; the value is typed as text.
	/// </summary>
	public class CiselnikDruhPozBudAllWhere : TextBoxWhere
	{
		public CiselnikDruhPozBudAllWhere() { }

		public override object Clone() { return new CiselnikDruhPozBudAllWhere(); }
	}
}
