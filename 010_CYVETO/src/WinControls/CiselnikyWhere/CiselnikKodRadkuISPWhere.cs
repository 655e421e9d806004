
namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Filter condition for the column type CiselnikKodRadkuISPWhere. The code list it names is not among the first
	/// commit's code lists, so the value is typed as text.
	/// </summary>
	public class CiselnikKodRadkuISPWhere : TextBoxWhere
	{
		private readonly string druh;

		/// <summary>druh: "P" for revenue rows, "Z" for the other rows.</summary>
		public CiselnikKodRadkuISPWhere(string druh) { this.druh = druh; }

		public override object Clone() { return new CiselnikKodRadkuISPWhere(druh); }
	}
}
