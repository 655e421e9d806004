using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Menu agendy EDS s nadpisem a odkazem na svou agendu.
	/// </summary>
	public class MenuIsprofinBase : AvSeznamMenu
	{
		private AgendaIsprofinBase agenda;
		private bool popiskyToolbarVzdy = false;

		public MenuIsprofinBase(AgendaIsprofinBase ag, string aCaption) : base(ag)
		{
			agenda = ag;
			this.Caption = aCaption;
		}

		public AgendaIsprofinBase Agenda
		{
			get { return agenda; }
		}

		/// <summary>
		/// Popisky tlačítek v liště se ukazují vždy, ne jen u vybraných položek.
		/// </summary>
		public bool PopiskyToolbarVzdy
		{
			get { return popiskyToolbarVzdy; }
			set { popiskyToolbarVzdy = value; }
		}
	}
}
