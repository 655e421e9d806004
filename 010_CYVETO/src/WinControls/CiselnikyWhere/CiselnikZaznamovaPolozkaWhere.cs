
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikZaznamovaPolozkaWhere; the value is typed as text.
	/// </summary>
	public class CiselnikZaznamovaPolozkaWhere : TextBoxWhere
	{
		public CiselnikZaznamovaPolozkaWhere() { }

		public override object Clone() { return new CiselnikZaznamovaPolozkaWhere(); }
	}
}
