
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikCenovePohybyWhere; the value is typed as text.
	/// </summary>
	public class CiselnikCenovePohybyWhere : TextBoxWhere
	{
		public CiselnikCenovePohybyWhere() { }

		public override object Clone() { return new CiselnikCenovePohybyWhere(); }
	}
}
