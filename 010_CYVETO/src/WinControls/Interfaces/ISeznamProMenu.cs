namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A list as the agenda's menu sees it: the list (its source, rows and current row) and whether several rows can be selected,
	/// the current row's number, the selected rows, and a reload limited to a number of rows.
	/// </summary>
	public interface ISeznamProMenu : ISeznamSCudly
	{
		bool IsMultiSelect { get; set; }
		int CurrentRowNumber { get; }
		System.Data.DataTable GetSelectedRows();
		void RefreshDataset(int maxCount);
	}
}
