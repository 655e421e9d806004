/*
 * Single factory, created on first use, that describes the JPEG export filter and creates a new
 * JpgExportFilter on each call to CreateFilter.
 */
namespace JalveVex.Reporting.Export.Graph
{
	/// <summary>
	/// Summary description for JpgExportFilterFactory.
	/// </summary>
	public class JpgExportFilterFactory : ExportFilterFactory
	{
		private static JpgExportFilterFactory factory;

		private JpgExportFilterFactory()
		{
		}

		public static JpgExportFilterFactory Factory
		{
			get
			{
				// Created on first access and reused afterwards.
				if (factory == null)
					factory = new JpgExportFilterFactory();
				return factory;
			}
		}

		public override ExportFilter CreateFilter()
		{
			return new JpgExportFilter();
		}

		public override string GetFilterName()
		{
			return "Jpeg export filter";
		}

		public override string GetFilterFormat()
		{
			return "JPG";
		}

		public override string GetFilterFileExtension()
		{
			// The extension is returned without a leading dot.
			return "jpg";
		}
	}
}
