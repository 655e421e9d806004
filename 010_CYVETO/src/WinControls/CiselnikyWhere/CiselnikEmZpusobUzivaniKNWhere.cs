
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikEmZpusobUzivaniKNWhere; the value is typed as text.
	/// </summary>
	public class CiselnikEmZpusobUzivaniKNWhere : TextBoxWhere
	{
		public CiselnikEmZpusobUzivaniKNWhere() { }

		public override object Clone() { return new CiselnikEmZpusobUzivaniKNWhere(); }
	}
}
