
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikZakazkaWhere; the value is typed as text.
	/// </summary>
	public class CiselnikZakazkaWhere : TextBoxWhere
	{
		public CiselnikZakazkaWhere() { }

		public override object Clone() { return new CiselnikZakazkaWhere(); }
	}
}
