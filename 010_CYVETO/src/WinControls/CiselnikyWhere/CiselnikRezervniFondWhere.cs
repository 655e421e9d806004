
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikRezervniFondWhere; the value is typed as text.
	/// </summary>
	public class CiselnikRezervniFondWhere : TextBoxWhere
	{
		public CiselnikRezervniFondWhere() { }

		public override object Clone() { return new CiselnikRezervniFondWhere(); }
	}
}
