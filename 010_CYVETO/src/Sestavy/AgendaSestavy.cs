using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;

namespace CYVETO.Sestavy
{
	/// <summary>
	/// Agenda sestav: strom definic sestav (cSestavySeznam podle idParent). Jen z náhledů sestav spuštěných
	/// z této agendy lze otevřít sestavu v samostatném okně. Menu agendy je SestavyMenu (tisk stromu).
	/// </summary>
	public class AgendaSestavy : AgendaTreeBase
	{
		public AgendaSestavy(IDefiniceAgendy agenda) : base(agenda)
		{
			AvMenu = new SestavyMenu(this);
		}

		public override string ProceduraProNacteni { get { return "cSestavySeznam"; } }
		public override string IDParentIdentifier { get { return "idParent"; } }
		public override string IDText { get { return "text"; } }
	}
}
