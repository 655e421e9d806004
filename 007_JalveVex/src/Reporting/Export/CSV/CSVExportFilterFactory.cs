using System.Drawing.Imaging;
using JalveVex.Reporting.DOM;
namespace JalveVex.Reporting.Export.CSV
{
	/// <summary>
	/// CSV export filter factory.
	/// </summary>
	public class CSVExportFilterFactory: ExportFilterFactory
	{
		/// <summary>
		/// Created on first access of Factory. The private constructor leaves that property as the
		/// only way to get an instance.
		/// </summary>
		private static CSVExportFilterFactory factory;
		private CSVExportFilterFactory()
		{
		}

		public static CSVExportFilterFactory Factory
		{
			get {if(factory==null) factory=new CSVExportFilterFactory(); return factory;}
		}

		/// <summary>
		/// Creates a new <see cref="CSVExportFilter"/> object.
		/// </summary>
		/// <returns>A pointer to created <see cref="CSVExportFilter"/> object.</returns>
		public override ExportFilter CreateFilter()
		{
			// Each call returns a new filter instance.
			return new CSVExportFilter();
		}

		/// <summary>
		/// <Returns>Export filter name</Returns>
		/// </summary>
		public override string GetFilterName()
		{
			return "CSV export filter";
		}

		/// <summary>
		/// <Returns>Export filter content format</Returns>
		/// </summary>
		public override string GetFilterFormat()
		{
			return "CSV";
		}

		/// <summary>
		/// <Returns>Export filter file extensions</Returns>
		/// </summary>
		public override string GetFilterFileExtension()
		{
			// The extension is given without a leading dot.
			return "csv";
		}
	}
}
