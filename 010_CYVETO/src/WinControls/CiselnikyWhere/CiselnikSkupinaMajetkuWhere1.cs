
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikSkupinaMajetkuWhere1; the value is typed as text.
	/// </summary>
	public class CiselnikSkupinaMajetkuWhere1 : TextBoxWhere
	{
		public CiselnikSkupinaMajetkuWhere1() { }

		public override object Clone() { return new CiselnikSkupinaMajetkuWhere1(); }
	}
}
