namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A list as the agenda's menu sees it: the list (its source, rows and current row) and whether several rows can be selected.
	/// </summary>
	public interface ISeznamProMenu : ISeznamSCudly
	{
		bool IsMultiSelect { get; set; }
		/// <summary>Index of the current row (-1: none).</summary>
		int CurrentRowNumber { get; set; }
		/// <summary>The selected rows as a table (null when none).</summary>
		System.Data.DataTable GetSelectedRows();
		/// <summary>Reloads the list's data (at most maxCount rows).</summary>
		void RefreshDataset(int maxCount);
	}
}
