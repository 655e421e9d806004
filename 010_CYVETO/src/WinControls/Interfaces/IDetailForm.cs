namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// The detail of an agenda: loads the record with the given id (and its list row), and is opened by the agenda's menu
	/// (title, the list it refreshes, the menu command that opened it, the new-record hook, shown as a form of the agenda).
	/// </summary>
	public interface IDetailForm
	{
		void Nacti(string uid, System.Data.DataRow dr);
		string NadpisNadForm { get; set; }
		object RefreshObject { get; set; }
		CYVETO.XAMLControls.Agendy.MenuItemType ItemType { get; set; }
		void NactiDoTextBoxuNewBusiness(object sender, System.ComponentModel.CancelEventArgs e);
		void ShowAsForm(CYVETO.CYVETOFramework.PraAgenda agenda);
	}
}
