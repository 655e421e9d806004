
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikDruhyReplikaciWhere; the value is typed as text.
	/// </summary>
	public class CiselnikDruhyReplikaciWhere : TextBoxWhere
	{
		public CiselnikDruhyReplikaciWhere() { }

		public override object Clone() { return new CiselnikDruhyReplikaciWhere(); }
	}
}
