namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// The window that runs agendas: it takes a started agenda in, switches to it and closes it.
	/// </summary>
	public interface IFormProAgendu
	{
		void ZapojAgenduDoObehu(CYVETO.CYVETOFramework.PraAgenda agenda);
		void SwitchTo(string uid);
		void ZavriAgendu(string uid);
		void SaveOptionToXML(string uid);
		void ReadOptionFromXML(string uid);
		void RefreshniZahlaviAplikacePriZavPoslAg();
		void PrihodItemDoMenu(object mi);
		void OdeberItemZMenu(object mi);
	}
}
