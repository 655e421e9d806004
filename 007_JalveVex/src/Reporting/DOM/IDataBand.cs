namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// A band that walks a data source; DataItem is its current record.
	/// </summary>
	public interface IDataBand
	{
		object DataItem { get; }
	}
}
