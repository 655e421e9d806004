/*
 * Bitmap page export saved as JPEG, tied to the shared JpgExportFilterFactory instance.
 */
using System.Drawing.Imaging;

namespace JalveVex.Reporting.Export.Graph
{
	public class JpgExportFilter : BitmapImageExportFilter
	{
		protected override ImageFormat GetImageFormat()
		{
			return ImageFormat.Jpeg;
		}

		public override ExportFilterFactory GetFactory()
		{
			return JpgExportFilterFactory.Factory;
		}
	}
}
