
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikSKPVykazWhere; the value is typed as text.
	/// </summary>
	public class CiselnikSKPVykazWhere : TextBoxWhere
	{
		public CiselnikSKPVykazWhere() { }

		public override object Clone() { return new CiselnikSKPVykazWhere(); }
	}
}
