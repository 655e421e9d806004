
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikSkupinaMajetkuWhere2. The code list it names is not among the first
	/// commit's code lists, so the value is typed as text.
	/// </summary>
	public class CiselnikSkupinaMajetkuWhere2 : TextBoxWhere
	{
		public CiselnikSkupinaMajetkuWhere2() { }

		public override object Clone() { return new CiselnikSkupinaMajetkuWhere2(); }
	}
}
