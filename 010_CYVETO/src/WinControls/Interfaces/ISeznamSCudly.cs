namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// The list of an agenda (grid or tree with its buttons): its data source, rows and current row; loading and
	/// synchronising come from IDataGridProAgendu.
	/// </summary>
	public interface ISeznamSCudly : CYVETO.Prizpusobeni.IDataGridProAgendu
	{
		CYVETO.CYVETOFramework.IDataSource ObjektProLoad { get; set; }
		System.Data.DataRow CurrentDataRow { get; }
		event SynchronizeDelegate SynchronizeEvent;
		System.Data.DataTable GetDataTable();
		void RefreshDataset();
	}
}
