
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikInObecnyUkazatelWhere. The code list it names is not among the first
	/// commit's code lists, so the value is typed as text.
	/// </summary>
	public class CiselnikInObecnyUkazatelWhere : TextBoxWhere
	{
		public CiselnikInObecnyUkazatelWhere() { }

		public override object Clone() { return new CiselnikInObecnyUkazatelWhere(); }
	}
}
