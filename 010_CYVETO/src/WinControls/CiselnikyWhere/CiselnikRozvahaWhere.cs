
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikRozvahaWhere; the value is typed as text.
	/// </summary>
	public class CiselnikRozvahaWhere : TextBoxWhere
	{
		public CiselnikRozvahaWhere() { }

		public override object Clone() { return new CiselnikRozvahaWhere(); }
	}
}
