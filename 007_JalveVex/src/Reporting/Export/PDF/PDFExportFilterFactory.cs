/*
 * Single factory, created on first use, that describes the PDF export filter and creates a new
 * PDFExportFilter on each call to CreateFilter.
 */
namespace JalveVex.Reporting.Export.PDF
{
	/// <summary>
	/// Summary description for PDFExportFilterFactory.
	/// </summary>
	public class PDFExportFilterFactory : ExportFilterFactory
	{
		private static PDFExportFilterFactory factory;

		private PDFExportFilterFactory()
		{
		}

		public static PDFExportFilterFactory Factory
		{
			get
			{
				// Created on first access and reused afterwards.
				if (factory == null)
					factory = new PDFExportFilterFactory();
				return factory;
			}
		}

		public override ExportFilter CreateFilter()
		{
			return new PDFExportFilter();
		}

		public override string GetFilterName()
		{
			return "PDF export filter";
		}

		public override string GetFilterFormat()
		{
			return "PDF";
		}

		public override string GetFilterFileExtension()
		{
			// The extension is returned without a leading dot.
			return "pdf";
		}
	}
}
