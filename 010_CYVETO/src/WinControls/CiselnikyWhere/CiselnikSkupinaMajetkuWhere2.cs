
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikSkupinaMajetkuWhere2; the value is typed as text.
	/// </summary>
	public class CiselnikSkupinaMajetkuWhere2 : TextBoxWhere
	{
		public CiselnikSkupinaMajetkuWhere2() { }

		public override object Clone() { return new CiselnikSkupinaMajetkuWhere2(); }
	}
}
