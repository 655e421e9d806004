namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A list as the agenda's menu sees it: the list (its source, rows and current row) and whether several rows can be selected,
	/// the current row's number, the selected rows, and a reload limited to a number of rows.
	/// </summary>
	public interface ISeznamProMenu : ISeznamSCudly
	{
		bool IsMultiSelect { get; set; }
		/// <summary>Index of the current row (-1: none).</summary>
		int CurrentRowNumber { get; }
		/// <summary>The selected rows as a table (null when none).</summary>
		System.Data.DataTable GetSelectedRows();
		/// <summary>Reloads the list, reading at most maxCount rows.</summary>
		void RefreshDataset(int maxCount);
	}
}
