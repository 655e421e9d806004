
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikInUkazatelINWhere; the value is typed as text.
	/// </summary>
	public class CiselnikInUkazatelINWhere : TextBoxWhere
	{
		public CiselnikInUkazatelINWhere() { }

		public override object Clone() { return new CiselnikInUkazatelINWhere(); }
	}
}
