namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// How a grid column is sorted.
	/// </summary>
	public enum ColumnSortOrder
	{
		None,
		Ascending,
		Descending
	}
}
