using CYVETO.WinControls.Ciselniky;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>Filter condition on a column picked from the code list CiselnikOrganizace.</summary>
	public class CiselnikOrganizaceWhere : ObecnyCiselnikWhere
	{
		public CiselnikOrganizaceWhere() : base(new CiselnikOrganizace(), new CiselnikOrganizace()) { }

		public override object Clone() { return new CiselnikOrganizaceWhere(); }
	}
}
