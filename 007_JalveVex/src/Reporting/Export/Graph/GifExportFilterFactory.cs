using System.Drawing.Imaging;
using JalveVex.Reporting.DOM;
using JalveVex.Basics.Serialization;

namespace JalveVex.Reporting.Export.Graph
{
	/// <summary>
	/// Factory of the filter that exports into Gif format.
	/// </summary>
	public class GifExportFilterFactory : ExportFilterFactory
	{
		private static GifExportFilterFactory factory;
		private GifExportFilterFactory()
		{
		}
		
		/// <summary>
		/// Factory class.
		/// </summary>
		public static GifExportFilterFactory Factory
		{
			get
			{
				// Lazily created and not locked; the instance is meant to be used from the UI
				// thread.
				if (factory == null)
					factory = new GifExportFilterFactory();
				return factory;
			}
		}

		/// <summary>
		/// Creates ExportFilter for the target format.
		/// </summary>
		/// <returns></returns>
		public override ExportFilter CreateFilter()
		{
			return new GifExportFilter();
		}

		/// <summary>
		/// Returns name of the filter.
		/// </summary>
		/// <returns></returns>
		public override string GetFilterName()
		{
			return "Gif export filter";
		}
		/// <summary>
		/// Returns the export format name.
		/// </summary>
		/// <returns></returns>
		public override string GetFilterFormat()
		{
			return "GIF";
		}
		/// <summary>
		/// Returns the file extension for this export format.
		/// </summary>
		/// <returns></returns>
		public override string GetFilterFileExtension()
		{
			return "gif";
		}
	}
}
