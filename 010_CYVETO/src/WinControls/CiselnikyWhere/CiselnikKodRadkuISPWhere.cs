
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikKodRadkuISPWhere; the value is typed as text.
	/// </summary>
	public class CiselnikKodRadkuISPWhere : TextBoxWhere
	{
		private readonly string druh;

		/// <summary>druh: "P" for revenue rows, "Z" for the other rows.</summary>
		public CiselnikKodRadkuISPWhere(string druh) { this.druh = druh; }

		public override object Clone() { return new CiselnikKodRadkuISPWhere(druh); }
	}
}
