
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikInUkazatelINPotrebWhere; the value is typed as text.
	/// </summary>
	public class CiselnikInUkazatelINPotrebWhere : TextBoxWhere
	{
		public CiselnikInUkazatelINPotrebWhere() { }

		public override object Clone() { return new CiselnikInUkazatelINPotrebWhere(); }
	}
}
