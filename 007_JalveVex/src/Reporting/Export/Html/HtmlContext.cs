using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web.UI;

namespace JalveVex.Reporting.Export.Html
{
	/// <summary>
	/// An HTML page written to a file, stream or writer. Lengths are in points; images go
	/// beside an HTML file (name_files/), or into the page as data addresses otherwise.
	/// </summary>
	public class HtmlContext : IHtmlContext
	{
		private HtmlTextWriter writer;
		private NumberFormatInfo nfi = new NumberFormatInfo();
		private string imageFolder;
		private string imageFolderName;
		private int imageCount = 0;

		public HtmlContext(string fileName)
			: this(new StreamWriter(fileName, false, Encoding.UTF8))
		{
			imageFolderName = Path.GetFileNameWithoutExtension(fileName) + "_files";
			imageFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), imageFolderName);
		}

		public HtmlContext(Stream stream)
			: this(new StreamWriter(stream, Encoding.UTF8))
		{
		}

		public HtmlContext(TextWriter textWriter)
		{
			nfi.NumberDecimalSeparator = ".";
			writer = new PageWriter(textWriter);
		}

		public HtmlTextWriter Writer { get { return writer; } }

		public string AddImage(Bitmap bitmap)
		{
			MemoryStream ms = new MemoryStream();
			bitmap.Save(ms, ImageFormat.Png);
			if (imageFolder == null)
				return "data:image/png;base64," + Convert.ToBase64String(ms.ToArray());
			Directory.CreateDirectory(imageFolder);
			string name = "image" + (++imageCount) + ".png";
			File.WriteAllBytes(Path.Combine(imageFolder, name), ms.ToArray());
			return imageFolderName + "/" + name;
		}

		public float Scale { get { return 0.24f; } }

		public string Units { get { return "pt"; } }

		public bool SupportImages { get { return true; } }

		public string FormatUnits(float value)
		{
			return Math.Round(value * Scale, 8).ToString(nfi) + Units;
		}

		/// <summary>
		/// Opens the page on creation and ends it when closed.
		/// </summary>
		private class PageWriter : HtmlTextWriter
		{
			private bool closed = false;

			public PageWriter(TextWriter w) : base(w)
			{
				WriteLine("<!DOCTYPE html>");
				WriteLine("<html><head><meta charset=\"utf-8\"></head><body>");
			}

			public override void Close()
			{
				if (!closed)
				{
					closed = true;
					WriteLine("</body></html>");
				}
				base.Close();
			}
		}
	}
}
