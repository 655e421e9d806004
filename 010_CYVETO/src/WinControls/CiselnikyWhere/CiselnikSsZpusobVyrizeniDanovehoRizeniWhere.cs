
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikSsZpusobVyrizeniDanovehoRizeniWhere; the value is typed as text.
	/// </summary>
	public class CiselnikSsZpusobVyrizeniDanovehoRizeniWhere : TextBoxWhere
	{
		public CiselnikSsZpusobVyrizeniDanovehoRizeniWhere() { }

		public override object Clone() { return new CiselnikSsZpusobVyrizeniDanovehoRizeniWhere(); }
	}
}
