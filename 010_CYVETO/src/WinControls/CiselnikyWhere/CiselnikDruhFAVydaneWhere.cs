
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikDruhFAVydaneWhere; the value is typed as text.
	/// </summary>
	public class CiselnikDruhFAVydaneWhere : TextBoxWhere
	{
		public CiselnikDruhFAVydaneWhere() { }

		public override object Clone() { return new CiselnikDruhFAVydaneWhere(); }
	}
}
