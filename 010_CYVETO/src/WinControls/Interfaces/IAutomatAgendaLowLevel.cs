namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// An agenda that the automatic test driver runs row by row.
	/// </summary>
	public interface IAutomatAgendaLowLevel
	{
		void SpustLowLevelAutomat(string uid, System.Data.DataRow dr);
	}
}
