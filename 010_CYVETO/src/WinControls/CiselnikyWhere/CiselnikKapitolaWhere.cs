using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikRSPKodyKapitola.</summary>
	public class CiselnikKapitolaWhere : ObecnyCiselnikWhere
	{
		public CiselnikKapitolaWhere() : base(new CiselnikRSPKodyKapitola(), new CiselnikRSPKodyKapitola()) { }

		public override object Clone() { return new CiselnikKapitolaWhere(); }
	}
}
