/*
 * A minimal PDF 1.4 writer. NewPage opens a page, and every drawing call appends operators to that
 * page's content, turning top-left report coordinates into bottom-left PDF points. Images are kept
 * in one list shared by all pages. Save numbers all objects in a fixed order, writes them and ends
 * with the cross-reference table.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.Export.PDF
{
	/// <summary>
	/// A small PDF writer: pages with text (standard fonts), filled rectangles, lines and JPEG images.
	/// Coordinates are report units (1/300 inch) from the top left corner of the page.
	/// </summary>
	public class PdfFile
	{
		/// <summary>
		/// Report units are 1/300 inch and PDF points are 1/72 inch, so 300 units become 72pt.
		/// </summary>
		private const float K = 72f / 300f;
		private ArrayList pages = new ArrayList();
		private ArrayList images = new ArrayList();
		/// <summary>
		/// content and pageHeight belong to the page opened last. Drawing before the first NewPage
		/// has no page to write into.
		/// </summary>
		private StringBuilder content;
		private float pageHeight;
		/// <summary>
		/// Windows-1252 matches the WinAnsiEncoding that every font object declares, so a byte
		/// written here shows as the same letter.
		/// </summary>
		private static readonly Encoding ansi = Encoding.GetEncoding(1252);
		/// <summary>
		/// The order is a lookup table. The index is the family base (0 Helvetica, 4 Times, 8
		/// Courier), plus 1 for bold and 2 for italic. It becomes the /F number used in the
		/// content.
		/// </summary>
		private static readonly string[] fontNames = {
			"Helvetica", "Helvetica-Bold", "Helvetica-Oblique", "Helvetica-BoldOblique",
			"Times-Roman", "Times-Bold", "Times-Italic", "Times-BoldItalic",
			"Courier", "Courier-Bold", "Courier-Oblique", "Courier-BoldOblique" };

		private class PdfPage
		{
			public float Width, Height;
			public StringBuilder Content = new StringBuilder();
			public ArrayList Images = new ArrayList();
		}

		public int PageCount { get { return pages.Count; } }

		public void NewPage(float width, float height)
		{
			PdfPage page = new PdfPage();
			page.Width = width * K;
			page.Height = height * K;
			pages.Add(page);
			content = page.Content;
			pageHeight = page.Height;
		}

		private static string N(float v)
		{
			// Three decimals in the invariant culture, so a decimal comma never reaches the file.
			return Math.Round(v, 3).ToString(CultureInfo.InvariantCulture);
		}

		private static string ColorOp(Color c, bool stroke)
		{
			// Lower-case rg sets the fill colour and upper-case RG the stroke colour. The colour
			// (255,128,0) gives "1 0.502 0 rg".
			return N(c.R / 255f) + " " + N(c.G / 255f) + " " + N(c.B / 255f) + (stroke ? " RG" : " rg");
		}

		private static int FontIndex(Font font)
		{
			string name = font.Name.ToLowerInvariant();
			// && binds tighter than ||, so Times means "times" or a "serif" name without "sans".
			// Bold "Courier New" gives 8+1=9, italic "Times New Roman" gives 4+2=6, and "Arial"
			// gives 0.
			int family = name.Contains("courier") || name.Contains("mono") ? 8 : (name.Contains("times") || name.Contains("serif") && !name.Contains("sans") ? 4 : 0);
			return family + (font.Bold ? 1 : 0) + (font.Italic ? 2 : 0);
		}

		/// <summary>
		/// A PDF string of the text in the standard encoding; letters outside it lose their accents.
		/// </summary>
		private static string PdfString(string text)
		{
			StringBuilder sb = new StringBuilder("(");
			foreach (char ch in text)
			{
				string s = ch.ToString();
				// A letter that does not survive the round trip through 1252 is decomposed, and
				// only its base letter is kept, so "č" becomes "c". Anything still outside the
				// code page becomes "?".
				if (ansi.GetString(ansi.GetBytes(s)) != s)
				{
					s = s.Normalize(NormalizationForm.FormD).Substring(0, 1);
					if (ansi.GetString(ansi.GetBytes(s)) != s)
						s = "?";
				}
				byte b = ansi.GetBytes(s)[0];
				// Parentheses and backslash would end or break the PDF string, so they are
				// escaped. Bytes outside 32–126 become three-digit octal, so é (233) becomes \351.
				if (b == '(' || b == ')' || b == '\\')
					sb.Append('\\').Append((char)b);
				else if (b < 32 || b > 126)
					sb.Append('\\').Append(Convert.ToString(b, 8).PadLeft(3, '0'));
				else
					sb.Append((char)b);
			}
			return sb.Append(")").ToString();
		}

		/// <summary>
		/// Writes text lines (split at line breaks) from the top left point downwards.
		/// </summary>
		public void OutText(string text, Vector location, Font font, Color color)
		{
			float size = font.SizeInPoints;
			float x = location.X * K;
			// Td places the baseline, so the first line starts one font size below the top. On a
			// 841.92pt page, Y=300 units (72pt) with 12pt text gives y=757.92.
			float y = pageHeight - location.Y * K - size;
			content.Append("BT /F").Append(FontIndex(font)).Append(' ').Append(N(size)).Append(" Tf ");
			content.Append(ColorOp(color, false)).Append(' ');
			// TL sets the leading to 1.15 × size. T* below moves down by that amount for each
			// further line.
			content.Append(N(x)).Append(' ').Append(N(y)).Append(" Td ").Append(N(size * 1.15f)).Append(" TL\n");
			// CRLF and LF are first turned into CR, so any line-break style splits the same way.
			// Empty lines stay and still move down.
			string[] lines = text.Replace("\r\n", "\r").Replace('\n', '\r').Split('\r');
			for (int i = 0; i < lines.Length; i++)
			{
				if (i > 0)
					content.Append("T* ");
				content.Append(PdfString(lines[i])).Append(" Tj\n");
			}
			content.Append("ET\n");
		}

		public void FillRectangle(RectangleF rect, Color color)
		{
			content.Append(ColorOp(color, false)).Append(' ');
			// The re operator takes the lower-left corner, so y is the flipped bottom edge, not
			// the top.
			content.Append(N(rect.X * K)).Append(' ').Append(N(pageHeight - rect.Bottom * K)).Append(' ');
			content.Append(N(rect.Width * K)).Append(' ').Append(N(rect.Height * K)).Append(" re f\n");
		}

		/// <summary>
		/// A line of the given width in points.
		/// </summary>
		public void DrawLine(Vector from, Vector to, float width, Color color)
		{
			content.Append(ColorOp(color, true)).Append(' ').Append(N(width)).Append(" w ");
			content.Append(N(from.X * K)).Append(' ').Append(N(pageHeight - from.Y * K)).Append(" m ");
			content.Append(N(to.X * K)).Append(' ').Append(N(pageHeight - to.Y * K)).Append(" l S\n");
		}

		public void DrawImage(Image image, RectangleF rect)
		{
			MemoryStream ms = new MemoryStream();
			// The image is drawn onto white before the JPEG encode, so transparent areas come out
			// white.
			using (Bitmap bmp = new Bitmap(image.Width, image.Height))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.White);
					g.DrawImage(image, 0, 0, image.Width, image.Height);
				}
				bmp.Save(ms, ImageFormat.Jpeg);
			}
			// The index counts across the whole file, not per page. Each call adds a new image
			// object, even for an image used before, and the current page lists the index for its
			// resources.
			int index = images.Count;
			images.Add(new object[] { ms.ToArray(), image.Width, image.Height });
			((PdfPage)pages[pages.Count - 1]).Images.Add(index);
			content.Append("q ").Append(N(rect.Width * K)).Append(" 0 0 ").Append(N(rect.Height * K)).Append(' ');
			content.Append(N(rect.X * K)).Append(' ').Append(N(pageHeight - rect.Bottom * K)).Append(" cm /Im").Append(index).Append(" Do Q\n");
		}

		public void Save(string fileName)
		{
			using (FileStream fs = new FileStream(fileName, FileMode.Create))
				Save(fs);
		}

		/// <summary>
		/// Object numbers come from write order: Begin numbers each object by the count of offsets
		/// so far. The numbers computed below must therefore match the order of the writes. With 12
		/// fonts and 2 images, fonts are 3–14, images 15–16, and page i with its content is 17+2i
		/// and 18+2i.
		/// </summary>
		public void Save(Stream stream)
		{
			// objects: 1 catalog, 2 pages, 3.. fonts, then images, then page + content pairs
			int fontBase = 3;
			int imageBase = fontBase + fontNames.Length;
			int pageBase = imageBase + images.Count;
			ArrayList offsets = new ArrayList();
			MemoryStream body = new MemoryStream();
			Write(body, "%PDF-1.4\n");

			Begin(body, offsets);
			Write(body, "<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");

			Begin(body, offsets);
			StringBuilder kids = new StringBuilder();
			for (int i = 0; i < pages.Count; i++)
				kids.Append(pageBase + 2 * i).Append(" 0 R ");
			Write(body, "<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>\nendobj\n");

			for (int i = 0; i < fontNames.Length; i++)
			{
				Begin(body, offsets);
				Write(body, "<< /Type /Font /Subtype /Type1 /BaseFont /" + fontNames[i] + " /Encoding /WinAnsiEncoding >>\nendobj\n");
			}

			for (int i = 0; i < images.Count; i++)
			{
				object[] img = (object[])images[i];
				byte[] data = (byte[])img[0];
				Begin(body, offsets);
				Write(body, "<< /Type /XObject /Subtype /Image /Width " + img[1] + " /Height " + img[2] +
					" /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + data.Length + " >>\nstream\n");
				body.Write(data, 0, data.Length);
				Write(body, "\nendstream\nendobj\n");
			}

			StringBuilder fonts = new StringBuilder();
			for (int i = 0; i < fontNames.Length; i++)
				fonts.Append("/F").Append(i).Append(' ').Append(fontBase + i).Append(" 0 R ");
			for (int i = 0; i < pages.Count; i++)
			{
				PdfPage page = (PdfPage)pages[i];
				StringBuilder xobjects = new StringBuilder();
				foreach (int index in page.Images)
					xobjects.Append("/Im").Append(index).Append(' ').Append(imageBase + index).Append(" 0 R ");
				Begin(body, offsets);
				Write(body, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + N(page.Width) + " " + N(page.Height) +
					"] /Resources << /Font << " + fonts + ">> /XObject << " + xobjects + ">> >> /Contents " + (pageBase + 2 * i + 1) + " 0 R >>\nendobj\n");
				// ASCII is enough: PdfString has already turned every byte outside 32–126 into
				// octal escapes, and numbers use the invariant culture.
				byte[] data = Encoding.ASCII.GetBytes(page.Content.ToString());
				Begin(body, offsets);
				Write(body, "<< /Length " + data.Length + " >>\nstream\n");
				body.Write(data, 0, data.Length);
				Write(body, "\nendstream\nendobj\n");
			}

			// startxref must point at the byte where "xref" starts, which is the body length
			// before the table is appended.
			long xref = body.Length;
			StringBuilder sb = new StringBuilder();
			// Entry 0 is the required free-list head, so both the count and /Size are the object
			// count plus one. Each offset is padded to 10 digits.
			sb.Append("xref\n0 ").Append(offsets.Count + 1).Append("\n0000000000 65535 f \n");
			foreach (long offset in offsets)
				sb.Append(offset.ToString("D10")).Append(" 00000 n \n");
			sb.Append("trailer\n<< /Size ").Append(offsets.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
			Write(body, sb.ToString());
			body.WriteTo(stream);
		}

		private static void Begin(MemoryStream body, ArrayList offsets)
		{
			// The offset is recorded before the "n 0 obj" header, so the xref points at the start
			// of the object.
			offsets.Add(body.Length);
			Write(body, offsets.Count + " 0 obj\n");
		}

		private static void Write(Stream s, string text)
		{
			byte[] b = Encoding.ASCII.GetBytes(text);
			s.Write(b, 0, b.Length);
		}
	}
}
