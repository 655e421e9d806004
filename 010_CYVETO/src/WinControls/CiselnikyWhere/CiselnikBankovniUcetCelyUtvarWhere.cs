
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikBankovniUcetCelyUtvarWhere; the value is typed as text.
	/// </summary>
	public class CiselnikBankovniUcetCelyUtvarWhere : TextBoxWhere
	{
		public CiselnikBankovniUcetCelyUtvarWhere() { }

		public override object Clone() { return new CiselnikBankovniUcetCelyUtvarWhere(); }
	}
}
