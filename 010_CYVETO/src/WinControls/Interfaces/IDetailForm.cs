namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// The detail of an agenda: loads the record with the given id (and its list row).
	/// </summary>
	public interface IDetailForm
	{
		void Nacti(string uid, System.Data.DataRow dr);
		/// <summary>Title shown above the form.</summary>
		string NadpisNadForm { get; set; }
		/// <summary>The list refreshed after the form saves.</summary>
		object RefreshObject { get; set; }
		/// <summary>Whether the form adds or edits.</summary>
		CYVETO.XAMLControls.Agendy.MenuItemType ItemType { get; set; }
		/// <summary>Fills the boxes of a new record before the form is shown; may cancel it.</summary>
		void NactiDoTextBoxuNewBusiness(object sender, System.ComponentModel.CancelEventArgs e);
		/// <summary>Shows the form inside the agenda.</summary>
		void ShowAsForm(CYVETO.CYVETOFramework.PraAgenda agenda);
	}
}
