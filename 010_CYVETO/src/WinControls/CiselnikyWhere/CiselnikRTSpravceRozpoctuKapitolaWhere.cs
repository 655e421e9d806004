
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikRTSpravceRozpoctuKapitolaWhere; the value is typed as text.
	/// </summary>
	public class CiselnikRTSpravceRozpoctuKapitolaWhere : TextBoxWhere
	{
		public CiselnikRTSpravceRozpoctuKapitolaWhere() { }

		public override object Clone() { return new CiselnikRTSpravceRozpoctuKapitolaWhere(); }
	}
}
