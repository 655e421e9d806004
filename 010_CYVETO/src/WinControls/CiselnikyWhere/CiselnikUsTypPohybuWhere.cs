
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikUsTypPohybuWhere; the value is typed as text.
	/// </summary>
	public class CiselnikUsTypPohybuWhere : TextBoxWhere
	{
		public CiselnikUsTypPohybuWhere() { }

		public override object Clone() { return new CiselnikUsTypPohybuWhere(); }
	}
}
