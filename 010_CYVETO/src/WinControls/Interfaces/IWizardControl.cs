namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// One step of a wizard (frmWizard).
	/// </summary>
	public interface IWizardControl
	{
		string WUID { get; }
		string NazevKroku { get; }
		string VysvetleniKroku { get; }
		bool MusiSePovolitDalsi { get; }
		CYVETO.WinControls.BasicForms.frmWizard ParentWizard { get; set; }
	}
}
