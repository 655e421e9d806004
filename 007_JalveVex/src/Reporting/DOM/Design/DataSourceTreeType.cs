namespace JalveVex.Reporting.DOM.Design
{
	/// <summary>
	/// What a data sources tree lists: all data sources, or the fields of the data bands around a control.
	/// </summary>
	public enum DataSourceTreeType
	{
		ByDataSource,
		ByBand
	}
}
