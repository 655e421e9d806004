using System.Drawing.Imaging;
using System.ComponentModel;
using System.Drawing;
using JalveVex.Reporting.DOM;
using JalveVex.Basics.Serialization;

namespace JalveVex.Reporting.Export.Graph
{
	/// <summary>
	/// Filter to export document as a bitmap.
	/// </summary>
	[ToolboxBitmap(typeof(BitmapExportFilter))]
	public class BitmapExportFilter : BitmapImageExportFilter
	{
		/// <summary>
		/// Creates the filter.
		/// </summary>
		public BitmapExportFilter()
		{
		}
		/// <summary>
		/// Creates the filter .
		/// </summary>
		public BitmapExportFilter(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
		}
		/// <summary>
		/// Image file format.
		/// </summary>
		/// <returns></returns>
		protected override System.Drawing.Imaging.ImageFormat GetImageFormat()
		{
			// This bitmap filter writes BMP, matching its file extension and format label.
			return System.Drawing.Imaging.ImageFormat.Bmp;
		}
		/// <summary>
		/// The instance of factory class for this export filter.
		/// </summary>
		/// <returns>instance to BitmapExportFilterFactory.</returns>
		public override ExportFilterFactory GetFactory()
		{
			// Shared factory instance, so every BitmapExportFilter reports the same factory.
			return BitmapExportFilterFactory.Factory;
		}
	}
}
