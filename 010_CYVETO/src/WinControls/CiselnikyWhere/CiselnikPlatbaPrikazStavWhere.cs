
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikPlatbaPrikazStavWhere; the value is typed as text.
	/// </summary>
	public class CiselnikPlatbaPrikazStavWhere : TextBoxWhere
	{
		public CiselnikPlatbaPrikazStavWhere() { }

		public override object Clone() { return new CiselnikPlatbaPrikazStavWhere(); }
	}
}
