namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// An agenda that runs its own step in the automatic test driver.
	/// </summary>
	public interface IAutomatAgenda
	{
		void SpustAutomat();
	}
}
