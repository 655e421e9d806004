namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Okno průběhu, které se ukáže a zavře samo (místo čekacího okna).
	/// </summary>
	public interface IProgressForm : CYVETO.CYVETOFramework.Interfaces.IProgress
	{
		void ShowMe();
		void HideMe();
		void CloseMe();
	}
}
