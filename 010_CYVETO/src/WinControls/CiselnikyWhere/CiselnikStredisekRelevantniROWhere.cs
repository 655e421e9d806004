
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikStredisekRelevantniROWhere; the value is typed as text.
	/// </summary>
	public class CiselnikStredisekRelevantniROWhere : TextBoxWhere
	{
		public CiselnikStredisekRelevantniROWhere() { }

		public override object Clone() { return new CiselnikStredisekRelevantniROWhere(); }
	}
}
