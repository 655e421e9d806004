namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A list as the agenda's menu sees it: its data source, its rows and the current row.
	/// </summary>
	public interface ISeznamProMenu
	{
		CYVETO.CYVETOFramework.IDataSource ObjektProLoad { get; set; }
		System.Data.DataRow CurrentDataRow { get; }
		bool IsMultiSelect { get; set; }
		System.Data.DataTable GetDataTable();
		void RefreshDataset();
	}
}
