
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikBankovniUcetCelyPobockaWhere; the value is typed as text.
	/// </summary>
	public class CiselnikBankovniUcetCelyPobockaWhere : TextBoxWhere
	{
		public CiselnikBankovniUcetCelyPobockaWhere() { }

		public override object Clone() { return new CiselnikBankovniUcetCelyPobockaWhere(); }
	}
}
