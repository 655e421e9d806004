using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikRozZaznamUcetGrid.</summary>
	public class CiselnikRozZaznamUcetWhere : ObecnyCiselnikWhere
	{
		public CiselnikRozZaznamUcetWhere() : base(new CiselnikRozZaznamUcetGrid(), new CiselnikRozZaznamUcetGrid()) { }

		public override object Clone() { return new CiselnikRozZaznamUcetWhere(); }
	}
}
