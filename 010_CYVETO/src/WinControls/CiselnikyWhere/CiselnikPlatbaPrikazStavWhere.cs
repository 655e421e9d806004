
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikPlatbaPrikazStavWhere. The code list it names is not among the first
	/// commit's code lists, so the value is typed as text.
	/// </summary>
	public class CiselnikPlatbaPrikazStavWhere : TextBoxWhere
	{
		public CiselnikPlatbaPrikazStavWhere() { }

		public override object Clone() { return new CiselnikPlatbaPrikazStavWhere(); }
	}
}
