
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikMenovyKurzWhere; the value is typed as text.
	/// </summary>
	public class CiselnikMenovyKurzWhere : TextBoxWhere
	{
		public CiselnikMenovyKurzWhere() { }

		public override object Clone() { return new CiselnikMenovyKurzWhere(); }
	}
}
