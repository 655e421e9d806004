using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikAgenda.</summary>
	public class CiselnikAgendaWhere : ObecnyCiselnikWhere
	{
		public CiselnikAgendaWhere() : base(new CiselnikAgenda(), new CiselnikAgenda()) { }

		public override object Clone() { return new CiselnikAgendaWhere(); }
	}
}
