/*
 * Bitmap page export saved as GIF, tied to the shared GifExportFilterFactory instance.
 */
using System.Drawing.Imaging;

namespace JalveVex.Reporting.Export.Graph
{
	public class GifExportFilter : BitmapImageExportFilter
	{
		protected override ImageFormat GetImageFormat()
		{
			return ImageFormat.Gif;
		}

		public override ExportFilterFactory GetFactory()
		{
			return GifExportFilterFactory.Factory;
		}
	}
}
