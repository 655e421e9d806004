/*
 * Raster image export paints each report page onto a white bitmap, sized from the page's
 * 1/300-inch units and the chosen resolution. Derived filters only pick the file format.
 */
using System.Drawing;
using System.Drawing.Imaging;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.Graph
{
	/// <summary>
	/// Exports each page as a raster image (96 dpi) in the format of GetImageFormat.
	/// </summary>
	public abstract class BitmapImageExportFilter : ImageExportFilter
	{
		private float resolution = 96f;

		public float Resolution { get { return resolution; } set { resolution = value; } }

		protected abstract ImageFormat GetImageFormat();

		public Bitmap RenderPage(Page page)
		{
			RectangleF rc = (RectangleF)page.Bounds;
			// Report units are 1/300 inch, so pixels = units / 300 × dpi. For example, 2480 units
			// at 96 dpi gives 793.6, which truncates to 793. The floor of 1 keeps an empty page
			// from asking for a zero-sized bitmap.
			int width = System.Math.Max(1, (int)(rc.Width / 300f * resolution));
			int height = System.Math.Max(1, (int)(rc.Height / 300f * resolution));
			Bitmap bitmap = new Bitmap(width, height);
			// GraphicsUnit.Document is also 1/300 inch, so with this dpi set, the page paints in
			// its own units and fills the bitmap exactly.
			bitmap.SetResolution(resolution, resolution);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				g.PageUnit = GraphicsUnit.Document;
				page.Paint(new PaintArguments(g, new JalveVex.Basics.Drawing.VectorRect()));
			}
			return bitmap;
		}

		protected override void ExportPage(Page page, string fileName)
		{
			using (Bitmap bitmap = RenderPage(page))
				bitmap.Save(fileName, GetImageFormat());
		}
	}
}
