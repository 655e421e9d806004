
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikZpusobVyrazeniWhere; the value is typed as text.
	/// </summary>
	public class CiselnikZpusobVyrazeniWhere : TextBoxWhere
	{
		public CiselnikZpusobVyrazeniWhere() { }

		public override object Clone() { return new CiselnikZpusobVyrazeniWhere(); }
	}
}
