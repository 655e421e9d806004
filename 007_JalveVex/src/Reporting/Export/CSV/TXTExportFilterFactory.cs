/*
 * Plain-text export reuses the CSV filter and puts a tab between cells. One lazily created shared
 * factory describes the format and hands out a new, tab-separated CSVExportFilter for each export.
 */
namespace JalveVex.Reporting.Export.CSV
{
	/// <summary>
	/// Plain text: the CSV filter with tabs between the cells.
	/// </summary>
	public class TXTExportFilterFactory : ExportFilterFactory
	{
		private static TXTExportFilterFactory factory;

		private TXTExportFilterFactory()
		{
		}

		/// <summary>
		/// Creates the single instance on first read and returns that same object on every later
		/// read.
		/// </summary>
		public static TXTExportFilterFactory Factory
		{
			get
			{
				if (factory == null)
					factory = new TXTExportFilterFactory();
				return factory;
			}
		}

		public override ExportFilter CreateFilter()
		{
			CSVExportFilter filter = new CSVExportFilter();
			// Setting the separator to a tab is the only thing that makes this output differ from
			// CSV.
			filter.Separator = "\t";
			return filter;
		}

		public override string GetFilterName()
		{
			return "Text export filter";
		}

		public override string GetFilterFormat()
		{
			return "TXT";
		}

		public override string GetFilterFileExtension()
		{
			return "txt";
		}
	}
}
