using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace JalveVex.Reporting.Export.Graph
{
	#region VectorImageExportFilter

	/// <summary>
	/// Defines a base class for image export filters that use vector graphics.
	/// </summary>
	public abstract class VectorImageExportFilter : ImageExportFilter
	{
		/// <summary>
		/// create a new instance of the VectorImageExportFilter class.
		/// </summary>
		public VectorImageExportFilter()
		{
		}
		/// <summary>
		/// Writes the page as an EMF file, borrowing a screen device context from a temporary
		/// TextBox as the reference device.
		/// </summary>
		protected override void ExportPage(JalveVex.Reporting.DOM.Page page, string fileName)
		{
			TextBox box = new TextBox();
			Graphics g = box.CreateGraphics();
			IntPtr hdc = g.GetHdc();
			Metafile m = new Metafile(fileName, hdc, EmfType.EmfOnly);
			
			Graphics ig = Graphics.FromImage(m);
			// Document units are 1/300 inch, matching the units the page bounds are painted in.
			ig.PageUnit = GraphicsUnit.Document;
			
			System.Drawing.Brush b = System.Drawing.Brushes.White;
			RectangleF rc = (RectangleF)page.Bounds;
			// Fills a white background first, since the metafile is otherwise transparent.
			ig.FillRectangle(b, 0, 0, rc.Width, rc.Height);
			page.Paint(new JalveVex.Reporting.DOM.PaintArguments(ig, new JalveVex.Basics.Drawing.VectorRect()));
			
			// Teardown is the reverse of setup: the metafile graphics and file close before the
			// borrowed device context is released.
			ig.Dispose();
			m.Dispose();
			g.ReleaseHdc(hdc);
			g.Dispose();
			box.Dispose();
		}
	}
	#endregion

	#region EmfExportFilter
	/// <summary>
	/// Export filter that writes report pages as EMF files.
	/// </summary>
	[ToolboxBitmap(typeof(EmfExportFilter))]
	public class EmfExportFilter : VectorImageExportFilter
	{
		public EmfExportFilter()
		{
		}
		
		/// <summary>
		/// create a new instance of the EmfExportFilter class with the specified container.
		/// </summary>
		public EmfExportFilter(System.ComponentModel.IContainer container)
		{
			container.Add(this);
		}

		public override JalveVex.Reporting.Export.ExportFilterFactory GetFactory()
		{
			return EmfExportFilterFactory.Factory;
		}
	}
	#endregion
	
	#region BitmapExportFilterFactory
	/// <summary>
	/// Backing object for bitmap export filter.
	/// </summary>
	public class BitmapExportFilterFactory : ExportFilterFactory
	{
		/// <summary>
		/// Lazily created singleton; creation is not synchronized.
		/// </summary>
		private static BitmapExportFilterFactory factory = null;
		
		private BitmapExportFilterFactory()
		{
		}
		
		public static BitmapExportFilterFactory Factory
		{
			get
			{
				if ( factory == null )
					factory = new BitmapExportFilterFactory();
				return factory;
			}
		}
		public override ExportFilter CreateFilter()
		{
			return new BitmapExportFilter();
		}

		public override string GetFilterName()
		{
			return "Bmp export filter";
		}

		public override string GetFilterFormat()
		{
			return "BMP";
		}

		public override string GetFilterFileExtension()
		{
			return "bmp";
		}
	}
	#endregion
}
