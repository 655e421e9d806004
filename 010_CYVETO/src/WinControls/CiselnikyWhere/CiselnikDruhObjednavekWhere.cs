
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikDruhObjednavekWhere; the value is typed as text.
	/// </summary>
	public class CiselnikDruhObjednavekWhere : TextBoxWhere
	{
		public CiselnikDruhObjednavekWhere() { }

		public override object Clone() { return new CiselnikDruhObjednavekWhere(); }
	}
}
