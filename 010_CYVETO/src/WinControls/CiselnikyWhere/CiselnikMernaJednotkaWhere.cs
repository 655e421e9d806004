
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikMernaJednotkaWhere; the value is typed as text.
	/// </summary>
	public class CiselnikMernaJednotkaWhere : TextBoxWhere
	{
		public CiselnikMernaJednotkaWhere() { }

		public override object Clone() { return new CiselnikMernaJednotkaWhere(); }
	}
}
