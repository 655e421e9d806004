using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikBankovniUcetUtvar.</summary>
	public class CiselnikBankovniUcetUtvarWhere : ObecnyCiselnikWhere
	{
		public CiselnikBankovniUcetUtvarWhere() : base(new CiselnikBankovniUcetUtvar(), new CiselnikBankovniUcetUtvar()) { }

		public override object Clone() { return new CiselnikBankovniUcetUtvarWhere(); }
	}
}
