
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikUcetniRokWhere; the value is typed as text.
	/// </summary>
	public class CiselnikUcetniRokWhere : TextBoxWhere
	{
		public CiselnikUcetniRokWhere() { }

		public override object Clone() { return new CiselnikUcetniRokWhere(); }
	}
}
