/*
 * Describes the SpreadsheetML export format and creates a new ExcelXMLExportFilter for each
 * export. One lazily created instance serves all callers, and its extension is "xml".
 */
namespace JalveVex.Reporting.Export.ExcelXML
{
	public class ExcelXMLExportFilterFactory : ExportFilterFactory
	{
		private static ExcelXMLExportFilterFactory factory;

		private ExcelXMLExportFilterFactory()
		{
		}

		public static ExcelXMLExportFilterFactory Factory
		{
			get
			{
				// Built on the first read, then the same object is returned on every call.
				if (factory == null)
					factory = new ExcelXMLExportFilterFactory();
				return factory;
			}
		}

		public override ExportFilter CreateFilter()
		{
			return new ExcelXMLExportFilter();
		}

		public override string GetFilterName()
		{
			return "Excel XML export filter";
		}

		public override string GetFilterFormat()
		{
			return "Excel XML";
		}

		public override string GetFilterFileExtension()
		{
			return "xml";
		}
	}
}
