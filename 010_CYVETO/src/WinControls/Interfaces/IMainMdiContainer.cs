namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Marks the application's main window among the forms that run agendas.
	/// </summary>
	public interface IMainMdiContainer
	{
	}
}
