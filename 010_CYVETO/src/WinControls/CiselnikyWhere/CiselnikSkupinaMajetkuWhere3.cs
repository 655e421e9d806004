
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikSkupinaMajetkuWhere3; the value is typed as text.
	/// </summary>
	public class CiselnikSkupinaMajetkuWhere3 : TextBoxWhere
	{
		public CiselnikSkupinaMajetkuWhere3() { }

		public override object Clone() { return new CiselnikSkupinaMajetkuWhere3(); }
	}
}
