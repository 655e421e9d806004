namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// The list of an agenda (grid or tree with its buttons).
	/// </summary>
	public interface ISeznamSCudly
	{
		CYVETO.CYVETOFramework.IDataSource ObjektProLoad { get; set; }
		System.Data.DataRow CurrentDataRow { get; }
		event SynchronizeDelegate SynchronizeEvent;
		System.Data.DataTable GetDataTable();
		void RefreshDataset();
		void Requery();
	}
}
