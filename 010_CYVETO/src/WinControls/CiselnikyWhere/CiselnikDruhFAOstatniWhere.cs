
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikDruhFAOstatniWhere; the value is typed as text.
	/// </summary>
	public class CiselnikDruhFAOstatniWhere : TextBoxWhere
	{
		public CiselnikDruhFAOstatniWhere() { }

		public override object Clone() { return new CiselnikDruhFAOstatniWhere(); }
	}
}
