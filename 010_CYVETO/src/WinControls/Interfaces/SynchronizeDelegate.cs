namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Raised when the current row of a list changes.
	/// </summary>
	public delegate void SynchronizeDelegate(string UID, System.Data.DataRow dr);
}
