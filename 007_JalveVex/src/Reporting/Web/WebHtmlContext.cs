/*
 * Gives the HTML exporter a writer, unit formatting and an image sink for web output. AddImage
 * encodes the bitmap in the viewer's image format and caches the bytes under a new GUID with the
 * viewer's sliding timeout. It returns a URL to the current page carrying that GUID and
 * format=image, so a later request can fetch the image.
 */
using System;
using System.Globalization;
using System.Web.UI;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web;
using System.Drawing.Imaging;
using System.Web.Caching;
using JalveVex.Reporting.Export.Html;

namespace JalveVex.Reporting.Web
{
	/// <summary>
	/// Summary description for WebHtmlContext.
	/// </summary>
	internal class WebHtmlContext: IHtmlContext
	{
		private SharpShooterWebViewer viewer;
		private NumberFormatInfo nfi=new NumberFormatInfo();
		private bool supportImages;
		private HtmlTextWriter writer;

		public WebHtmlContext(TextWriter writer,SharpShooterWebViewer viewer)
		{
			this.writer=new HtmlTextWriter(writer);
			this.viewer=viewer;
			nfi.NumberDecimalSeparator=".";
			supportImages=true;
		}

		public HtmlTextWriter Writer{get{return writer;}}
		public string AddImage(Bitmap bitmap)
		{
			string guid=Guid.NewGuid().ToString();
			MemoryStream ms=new MemoryStream();
			bitmap.Save(ms,viewer.ImageFormat);
			
			viewer.Page.Cache.Insert(guid,ms.ToArray(),null,System.Web.Caching.Cache.NoAbsoluteExpiration,viewer.CacheTimeOut);
			return viewer.Page.Request.Url.AbsolutePath+"?guid="+guid+"&format=image";
		}

		public float Scale
		{
			get{return 0.24f;}
		}
		
		public string Units
		{
			get{return "pt";}
		}

		public bool SupportImages
		{
			get{return supportImages;}
		}

		public string FormatUnits(float value)
		{
			// Multiplies by 0.24 and appends "pt", always with a dot as the decimal separator. For
			// example, 100 becomes "24pt".
			return Math.Round(value * Scale,8).ToString(nfi)+Units;
		}
	}
}
