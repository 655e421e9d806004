
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikInUkazatelINZdrojeWhere; the value is typed as text.
	/// </summary>
	public class CiselnikInUkazatelINZdrojeWhere : TextBoxWhere
	{
		public CiselnikInUkazatelINZdrojeWhere() { }

		public override object Clone() { return new CiselnikInUkazatelINZdrojeWhere(); }
	}
}
