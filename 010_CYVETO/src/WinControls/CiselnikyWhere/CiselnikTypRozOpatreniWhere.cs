
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikTypRozOpatreniWhere; the value is typed as text.
	/// </summary>
	public class CiselnikTypRozOpatreniWhere : TextBoxWhere
	{
		public CiselnikTypRozOpatreniWhere() { }

		public override object Clone() { return new CiselnikTypRozOpatreniWhere(); }
	}
}
