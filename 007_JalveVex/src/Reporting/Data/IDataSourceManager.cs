namespace JalveVex.Reporting.Data
{
	/// <summary>
	/// Gives the data sources of a report by name.
	/// </summary>
	public interface IDataSourceManager
	{
		string[] DataSourceNames { get; }
		object GetDataSource(string name);
	}
}
