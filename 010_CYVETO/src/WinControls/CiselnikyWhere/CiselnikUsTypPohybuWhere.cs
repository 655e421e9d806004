
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikUsTypPohybuWhere. The code list it names is not among the first
	/// commit's code lists, so the value is typed as text.
	/// </summary>
	public class CiselnikUsTypPohybuWhere : TextBoxWhere
	{
		public CiselnikUsTypPohybuWhere() { }

		public override object Clone() { return new CiselnikUsTypPohybuWhere(); }
	}
}
