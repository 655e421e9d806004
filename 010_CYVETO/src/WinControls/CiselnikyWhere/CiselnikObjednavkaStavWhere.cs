
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikObjednavkaStavWhere; the value is typed as text.
	/// </summary>
	public class CiselnikObjednavkaStavWhere : TextBoxWhere
	{
		public CiselnikObjednavkaStavWhere() { }

		public override object Clone() { return new CiselnikObjednavkaStavWhere(); }
	}
}
