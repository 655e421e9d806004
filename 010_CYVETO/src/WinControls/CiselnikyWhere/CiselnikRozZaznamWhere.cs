
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikRozZaznamWhere; the value is typed as text.
	/// </summary>
	public class CiselnikRozZaznamWhere : TextBoxWhere
	{
		public CiselnikRozZaznamWhere() { }

		public override object Clone() { return new CiselnikRozZaznamWhere(); }
	}
}
