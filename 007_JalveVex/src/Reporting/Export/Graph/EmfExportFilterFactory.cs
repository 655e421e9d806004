/*
 * Lazily creates a single shared factory that produces EMF export filters and reports their name,
 * format and file extension.
 */
namespace JalveVex.Reporting.Export.Graph
{
	public class EmfExportFilterFactory : ExportFilterFactory
	{
		private static EmfExportFilterFactory factory;

		private EmfExportFilterFactory() {
		}

		public static EmfExportFilterFactory Factory
		{
			get
			{
				if (factory == null)
					factory = new EmfExportFilterFactory();
				return factory;
			}
		}

		/// <summary>
		/// Each call returns a new filter.
		/// </summary>
		public override ExportFilter CreateFilter()
		{
			return new EmfExportFilter();
		}

		public override string GetFilterName()
		{
			return "Emf export filter";
		}

		public override string GetFilterFormat()
		{
			return "Emf";
		}

		public override string GetFilterFileExtension()
		{
			return "emf";
		}
	}
}
