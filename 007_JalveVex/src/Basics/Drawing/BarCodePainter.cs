/*
 * Draws a Code 39 symbol with GDI+ into a rectangle, rotated by Angle, with an optional text
 * label. Code is filtered to the Code 39 character set and may get a mod 43 check character
 * (Data). Label is the same text with that character hidden unless ShowCheckDigit is set.
 * GetElements turns Data, framed by start and stop characters, into bar and space widths.
 * DrawBarCode scales those widths to fill the rectangle left over after the label's height. All
 * settings are plain properties read on each call, so they only need to be set before drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JalveVex.Basics.Drawing
{
	/// <summary>
	/// Draws a Code 39 bar code (narrow/wide bars, optional mod 43 check digit) with its label.
	/// </summary>
	public class BarCodePainter
	{
		/// <summary>
		/// A character's index here is both its row in Patterns and its value in the check sum.
		/// </summary>
		private const string Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
		// nine elements per character (bar, space, bar ...), 1 = wide
		private static readonly string[] Patterns = {
			"000110100", "100100001", "001100001", "101100000", "000110001", "100110000", "001110000", "000100101",
			"100100100", "001100100", "100001001", "001001001", "101001000", "000011001", "100011000", "001011000",
			"000001101", "100001100", "001001100", "000011100", "100000011", "001000011", "101000010", "000010011",
			"100010010", "001010010", "000000111", "100000110", "001000110", "000010110", "110000001", "011000001",
			"111000000", "010010001", "110010000", "011010000", "010000101", "110000100", "011000100", "010101000",
			"010100010", "010001010", "000101010" };
		/// <summary>
		/// The framing pattern drawn for the '*' added before and after the data.
		/// </summary>
		private const string StartStop = "010010100";

		private string code = string.Empty;
		private bool showCheckDigit = false;
		private bool checkSumm = false;
		private bool showLabel = true;
		private int angle = 0;
		/// <summary>
		/// Width of a wide element, in narrow modules; each '1' in a pattern becomes this value.
		/// </summary>
		private float barRatio = 2f;
		private BarCodeType codeType = BarCodeType.Code39;
		private Color barColor = Color.Black;
		private Color backColor = Color.Transparent;
		private Color textColor = Color.Black;
		private BarCodeLabelPosition labelPosition = BarCodeLabelPosition.BottomCenter;
		private Font font = new Font("Arial", 12f);

		/// <summary>
		/// Null is stored as an empty string, so the later ToUpper calls never see null.
		/// </summary>
		public string Code { get { return code; } set { code = value == null ? string.Empty : value; } }
		public bool ShowCheckDigit { get { return showCheckDigit; } set { showCheckDigit = value; } }
		public bool CheckSumm { get { return checkSumm; } set { checkSumm = value; } }
		public bool ShowLabel { get { return showLabel; } set { showLabel = value; } }
		public int Angle { get { return angle; } set { angle = value; } }
		public float BarRatio { get { return barRatio; } set { barRatio = value; } }
		public BarCodeType CodeType { get { return codeType; } set { codeType = value; } }
		public Color BarColor { get { return barColor; } set { barColor = value; } }
		public Color BackColor { get { return backColor; } set { backColor = value; } }
		public Color TextColor { get { return textColor; } set { textColor = value; } }
		public BarCodeLabelPosition LabelPosition { get { return labelPosition; } set { labelPosition = value; } }
		public Font Font { get { return font; } set { font = value; } }

		/// <summary>
		/// The mod 43 check character of the code (characters outside the set are skipped).
		/// </summary>
		public char GetCheckDigit()
		{
			// Example: "AB" gives 10 + 11 = 21, so the check character is Chars[21] = 'L'.
			// Lowercase letters count as their uppercase forms.
			int sum = 0;
			foreach (char c in code.ToUpper())
			{
				int i = Chars.IndexOf(c);
				if (i >= 0)
					sum += i;
			}
			// An empty or fully skipped code gives sum 0 and check character '0'.
			return Chars[sum % 43];
		}

		private string Data
		{
			get
			{
				// Characters outside Chars are dropped, e.g. "a_b" encodes as "AB".
				string data = string.Empty;
				foreach (char c in code.ToUpper())
					if (Chars.IndexOf(c) >= 0 && c != '*')
						data += c;
				if (checkSumm)
					data += GetCheckDigit();
				return data;
			}
		}

		public string Label
		{
			get
			{
				string data = Data;
				// Removes the check character appended by Data, so the label shows the filtered
				// code alone.
				if (checkSumm && !showCheckDigit && data.Length > 0)
					data = data.Substring(0, data.Length - 1);
				return data;
			}
		}

		/// <summary>
		/// The bar widths of the whole symbol, in narrow-bar modules; even indexes are bars.
		/// </summary>
		public float[] GetElements()
		{
			string data = Data;
			// The n data characters plus start and stop each have nine elements, with a one-module
			// gap between neighbours: 9(n + 2) + (n + 1) = 10(n + 2) − 1. For "AB" that is 39.
			float[] result = new float[(data.Length + 2) * 10 - 1];
			int n = 0;
			string all = "*" + data + "*";
			for (int c = 0; c < all.Length; c++)
			{
				string p = all[c] == '*' ? StartStop : Patterns[Chars.IndexOf(all[c])];
				for (int i = 0; i < 9; i++)
					result[n++] = p[i] == '1' ? barRatio : 1f;
				// There is no gap after the stop character, which is why the array is one shorter
				// than ten elements per character.
				if (c < all.Length - 1)
					result[n++] = 1f;
			}
			return result;
		}

		public void DrawBarCode(Graphics g, RectangleF rect)
		{
			GraphicsState state = g.Save();
			try
			{
				RectangleF r = rect;
				// For angles that are not a multiple of 180 degrees, width and height are swapped,
				// so a bar code at 90 degrees fills the rectangle on its side.
				if (angle % 180 != 0)
					r = new RectangleF(0, 0, rect.Height, rect.Width);
				else
					r = new RectangleF(0, 0, rect.Width, rect.Height);
				// Rotates around the rectangle's center, then moves the origin to the top-left
				// corner of r. Everything after this draws in r's own coordinates.
				g.TranslateTransform(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
				g.RotateTransform(angle);
				g.TranslateTransform(-r.Width / 2, -r.Height / 2);

				// A fully transparent background, which is the default, is not painted.
				if (backColor.A != 0)
					using (Brush b = new SolidBrush(backColor))
						g.FillRectangle(b, r);

				float labelHeight = 0;
				string label = Label;
				if (showLabel && font != null)
					labelHeight = g.MeasureString(label, font).Height;
				bool top = labelPosition == BarCodeLabelPosition.TopLeft || labelPosition == BarCodeLabelPosition.TopCenter || labelPosition == BarCodeLabelPosition.TopRight;
				// The bar area gives up the label's height at the top or bottom. Math.Max keeps
				// its height from going negative when the label is taller than the rectangle.
				RectangleF bars = new RectangleF(r.X, r.Y + (top ? labelHeight : 0), r.Width, Math.Max(0, r.Height - labelHeight));

				float[] elements = GetElements();
				float modules = 0;
				foreach (float e in elements)
					modules += e;
				// Scale from modules to drawing units: elements summing to 50 modules in a
				// 100-wide area give k = 2.
				float k = modules == 0 ? 0 : bars.Width / modules;
				float x = bars.X;
				using (Brush b = new SolidBrush(barColor))
				{
					for (int i = 0; i < elements.Length; i++)
					{
						float w = elements[i] * k;
						// Even indexes are bars and odd ones are spaces, so only even elements are
						// filled, while x advances for both.
						if (i % 2 == 0)
							g.FillRectangle(b, x, bars.Y, w, bars.Height);
						x += w;
					}
				}

				// The label is drawn only when ShowLabel is set and a font gave it a height.
				if (labelHeight > 0)
				{
					StringFormat sf = new StringFormat();
					switch (labelPosition)
					{
						case BarCodeLabelPosition.TopLeft:
						case BarCodeLabelPosition.BottomLeft: sf.Alignment = StringAlignment.Near; break;
						case BarCodeLabelPosition.TopRight:
						case BarCodeLabelPosition.BottomRight: sf.Alignment = StringAlignment.Far; break;
						default: sf.Alignment = StringAlignment.Center; break;
					}
					// The label strip is the band the bars left free, at the top or bottom of r.
					RectangleF lr = new RectangleF(r.X, top ? r.Y : r.Bottom - labelHeight, r.Width, labelHeight);
					using (Brush tb = new SolidBrush(textColor))
						g.DrawString(label, font, tb, lr, sf);
				}
			}
			finally
			{
				// Undoes the transforms, so the caller's Graphics is left as it was passed in.
				g.Restore(state);
			}
		}
	}
}
