
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikDruhSmluvWhere; the value is typed as text.
	/// </summary>
	public class CiselnikDruhSmluvWhere : TextBoxWhere
	{
		public CiselnikDruhSmluvWhere() { }

		public override object Clone() { return new CiselnikDruhSmluvWhere(); }
	}
}
