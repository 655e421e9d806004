
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikBlokOkruhWhere; the value is typed as text.
	/// </summary>
	public class CiselnikBlokOkruhWhere : TextBoxWhere
	{
		public CiselnikBlokOkruhWhere() { }

		public override object Clone() { return new CiselnikBlokOkruhWhere(); }
	}
}
