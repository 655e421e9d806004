
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikSmlouvaFakturacniEtapaStavWhere; the value is typed as text.
	/// </summary>
	public class CiselnikSmlouvaFakturacniEtapaStavWhere : TextBoxWhere
	{
		public CiselnikSmlouvaFakturacniEtapaStavWhere() { }

		public override object Clone() { return new CiselnikSmlouvaFakturacniEtapaStavWhere(); }
	}
}
