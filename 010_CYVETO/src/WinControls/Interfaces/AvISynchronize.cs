namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A detail that follows the current row of its list.
	/// </summary>
	public interface AvISynchronize
	{
		event SynchronizeDelegate SynchronizeEvent;
		void Synchronize(string UID, System.Data.DataRow dr);
		bool IsHidden { get; set; }
		bool PrvniSynchronizaceProbehla { get; }
	}
}
