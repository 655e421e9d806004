
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikEmKategorieMajetkuWhere; the value is typed as text.
	/// </summary>
	public class CiselnikEmKategorieMajetkuWhere : TextBoxWhere
	{
		public CiselnikEmKategorieMajetkuWhere() { }

		public override object Clone() { return new CiselnikEmKategorieMajetkuWhere(); }
	}
}
