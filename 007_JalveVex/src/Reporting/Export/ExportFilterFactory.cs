namespace JalveVex.Reporting.Export
{
	/// <summary>
	/// Describes an export format and creates its filter.
	/// </summary>
	public abstract class ExportFilterFactory
	{
		public abstract ExportFilter CreateFilter();
		public abstract string GetFilterName();
		public abstract string GetFilterFormat();
		public abstract string GetFilterFileExtension();

		public override string ToString()
		{
			return GetFilterName();
		}
	}
}
