using System.Drawing.Imaging;
using JalveVex.Reporting.Data;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.Excel
{
	/// <summary>
	/// Excel export filter factory.
	/// </summary>
	public class ExcelExportFilterFactory: ExportFilterFactory
	{
		/// <summary>
		/// Created on first access of Factory. The private constructor leaves that property as the
		/// only way to get an instance.
		/// </summary>
		private static ExcelExportFilterFactory factory;
		private ExcelExportFilterFactory()
		{
		}

		public static ExcelExportFilterFactory Factory
		{
			get {if(factory==null) factory=new ExcelExportFilterFactory(); return factory;}
		}

		/// <summary>
		/// Creates a new <see cref="ExcelExportFilter"/> object.
		/// </summary>
		/// <returns>A pointer to created <see cref="ExcelExportFilter"/> object.</returns>
		public override ExportFilter CreateFilter()
		{
			// Each call returns a new filter instance.
			return new Export.Excel.ExcelExportFilter();
		}

		/// <summary>
		/// <Returns>Export filter name</Returns>
		/// </summary>
		public override string GetFilterName()
		{
			return "Excel export filter(OLE)";
		}

		/// <summary>
		/// <Returns>Export filter content format</Returns>
		/// </summary>
		public override string GetFilterFormat()
		{
			return "Excel(OLE)";
		}

		/// <summary>
		/// <Returns>Export filter file extensions</Returns>
		/// </summary>
		public override string GetFilterFileExtension()
		{
			// The extension is given without a leading dot. The name and format strings above are
			// likewise fixed.
			return "xls";
		}
	}
}
