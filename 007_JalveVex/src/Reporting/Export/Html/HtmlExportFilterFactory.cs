/*
 * Hands out HtmlExportFilter instances through one lazily created factory object and reports that
 * filter's display name, format label and file extension.
 */
namespace JalveVex.Reporting.Export.Html {
	/// <summary>
	/// Factory for HtmlExportFilter
	/// </summary>
	public class HtmlExportFilterFactory : ExportFilterFactory { 
		static HtmlExportFilterFactory factory;
		
		/// <summary>
		/// Private, so the only instance comes from the Factory property.
		/// </summary>
		private HtmlExportFilterFactory() {
		}

		public static HtmlExportFilterFactory Factory {
			get {
				// Created on first access and reused by every later call.
				if (factory == null) factory = new HtmlExportFilterFactory();
				return factory;
			}
		}

		/// <summary>
		/// Creates new ExportFilter object
		/// </summary>
		/// <returns>ExportFilter object</returns>
		public override ExportFilter CreateFilter() {
			return new HtmlExportFilter();
		}

		public override string GetFilterName() {
			return "Html export filter";
		}

		public override string GetFilterFormat() {
			return "HTML";
		}

		public override string GetFilterFileExtension() {
			// Returned without a leading dot.
			return "htm";
		}
	}
}
