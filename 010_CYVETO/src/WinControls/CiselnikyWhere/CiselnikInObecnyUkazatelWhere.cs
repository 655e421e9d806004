
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikInObecnyUkazatelWhere; the value is typed as text.
	/// </summary>
	public class CiselnikInObecnyUkazatelWhere : TextBoxWhere
	{
		public CiselnikInObecnyUkazatelWhere() { }

		public override object Clone() { return new CiselnikInObecnyUkazatelWhere(); }
	}
}
