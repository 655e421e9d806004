
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikZdrojRozpoctuWhere; the value is typed as text.
	/// </summary>
	public class CiselnikZdrojRozpoctuWhere : TextBoxWhere
	{
		public CiselnikZdrojRozpoctuWhere() { }

		public override object Clone() { return new CiselnikZdrojRozpoctuWhere(); }
	}
}
