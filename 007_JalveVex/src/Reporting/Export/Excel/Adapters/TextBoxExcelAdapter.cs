/*
 * Writes one text box into an Excel sheet through the MSExcel interop types. Render takes the
 * range covering the control's page bounds and puts the text and font into its top-left cell.
 * Rotation, alignment, fill, text color and border go to the whole range. The private helpers
 * translate drawing types into Excel values: alignment into horizontal and vertical parts, colors
 * into Excel's integer form, and line styles and widths into border styles and weights.
 */
using System;
using System.Drawing;
using JalveVex.Basics.Drawing;
using JalveVex.Basics.Text;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.Excel.Adapters
{
	public class TextBoxExcelAdapter:ExcelAdapter
	{
		public TextBoxExcelAdapter(ReportControl control):base(control)
		{
		}

		private void SetAlign(MSExcel.Range r, ContentAlignment align)
		{
			// ContentAlignment combines both axes, so the first switch picks the horizontal part
			// and the second picks the vertical part; for example, MiddleRight gives right and
			// center.
			switch(align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					r.HorizontalAlignment = MSExcel.XlHAlign.xlHAlignLeft;
					break;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					r.HorizontalAlignment = MSExcel.XlHAlign.xlHAlignCenter;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					r.HorizontalAlignment = MSExcel.XlHAlign.xlHAlignRight;

					break;
			}

			switch(align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					r.VerticalAlignment = MSExcel.XlVAlign.xlVAlignTop;
					break;
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					r.VerticalAlignment = MSExcel.XlVAlign.xlVAlignCenter;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					r.VerticalAlignment = MSExcel.XlVAlign.xlVAlignBottom;
					break;
			}

		}

		private void SetFont(MSExcel.Range r, Font font)
		{
			r.Font.Name = font.Name;
			// FontStyle gets the enum's text, such as "Bold, Italic"; Bold and Italic are also set
			// directly below.
			r.Font.FontStyle = font.Style.ToString();
			r.Font.Size = font.Size;
			r.Font.Strikethrough = font.Strikeout;
			if (font.Underline)
				r.Font.Underline = MSExcel.XlUnderlineStyle.xlUnderlineStyleSingle;
			else
				r.Font.Underline = MSExcel.XlUnderlineStyle.xlUnderlineStyleNone;
			r.Font.Italic = font.Italic;
			r.Font.Bold = font.Bold;
		}

		private int GetColor(System.Drawing.Color color)
		{
            // Excel takes red in the low byte and blue in the high byte, and alpha is dropped. For
            // example, pure red (255, 0, 0) gives 255 and pure blue gives 16711680.
            int result = color.B << 16 | color.G << 8 | color.R;
			return result;
		}

		private MSExcel.XlLineStyle GetLineStyle(LineStyle lineStyle)
		{
			// Line styles not matched below keep the none style.
			MSExcel.XlLineStyle res = MSExcel.XlLineStyle.xlLineStyleNone;
			switch (lineStyle)
			{
				case LineStyle.None:
					res = MSExcel.XlLineStyle.xlLineStyleNone;
					break;
				case LineStyle.Solid:
					res = MSExcel.XlLineStyle.xlContinuous;
					break;
				case LineStyle.Dash:
					res = MSExcel.XlLineStyle.xlDash;
					break;
				case LineStyle.DashDot:
					res = MSExcel.XlLineStyle.xlDashDot;
					break;
				case LineStyle.DashDotDot:
					res = MSExcel.XlLineStyle.xlDashDotDot;
					break;
				case LineStyle.Dot:
					res = MSExcel.XlLineStyle.xlDot;
					break;
			}
			return res;
		}
		
		private void SetBorderLine(MSExcel.Border xlBorder, BorderLine borderLine)
		{
			xlBorder.Color = GetColor(borderLine.Color);
			xlBorder.LineStyle = GetLineStyle(borderLine.Style);
			// Weight is set only for visible lines. Width 0 maps to hairline and exactly 1 to
			// thin. Any other width up to 1.5, including 0.5, maps to medium, and anything wider
			// maps to thick.
			if (borderLine.Style != LineStyle.None)
			{
				if (borderLine.Width == 0)
					xlBorder.Weight = MSExcel.XlBorderWeight.xlHairline;
				else if (borderLine.Width == 1)
					xlBorder.Weight = MSExcel.XlBorderWeight.xlThin;
				else if (borderLine.Width <= 1.5)
					xlBorder.Weight = MSExcel.XlBorderWeight.xlMedium;
				else
					xlBorder.Weight = MSExcel.XlBorderWeight.xlThick;
			}
		}

		private void SetBorder(MSExcel.Range r, Border border)
		{
			if (border != null)
			{
				SetBorderLine(r.Borders[MSExcel.XlBordersIndex.xlEdgeLeft], border.LeftLine);
				SetBorderLine(r.Borders[MSExcel.XlBordersIndex.xlEdgeRight], border.RightLine);
				SetBorderLine(r.Borders[MSExcel.XlBordersIndex.xlEdgeTop], border.TopLine);
				SetBorderLine(r.Borders[MSExcel.XlBordersIndex.xlEdgeBottom], border.BottomLine);
			}
		}

		private void SetText(MSExcel.Range r, TextFormat format, string text)
		{
			// Carriage returns are dropped, so CRLF line breaks become single line feeds in the
			// cell.
			string s = text.Replace("\r", "");
			if (format != null)
			{
				switch(format.FormatStyle)
				{
					case TextFormatStyle.Currency:
						r.FormulaR1C1 = s;
						r.NumberFormat = format.FormatMask;
						break;
					case TextFormatStyle.Custom:
						r.FormulaR1C1 = s;
						r.NumberFormat = format.FormatMask;
						break;
					case TextFormatStyle.Date:
						r.FormulaR1C1 = s;
						r.NumberFormat = format.FormatMask;
						break;
					case TextFormatStyle.General:
						// The leading apostrophe makes Excel keep the text literally instead of
						// parsing it as a number, date or formula; the same happens when there is
						// no format. The other styles write the raw text and apply FormatMask as
						// the number format.
						r.FormulaR1C1 = "'" + s;
						break;
					case TextFormatStyle.Number:
						r.FormulaR1C1 = s;
						r.NumberFormat = format.FormatMask;
						break;
					case TextFormatStyle.Percentage:
						r.FormulaR1C1 = s;
						r.NumberFormat = format.FormatMask;
						break;
					case TextFormatStyle.Time:
						r.FormulaR1C1 = s;
						r.NumberFormat = format.FormatMask;
						break;
				}
			}
			else
			{
				r.FormulaR1C1 = "'" + s;
			}
		}

		public override void Render(ExcelFile file)
		{
			MSExcel.Range r1 = file.GetRange((RectangleF)Control.PageBounds);
			if (r1 != null)
			{
				TextBox tb = (TextBox)Control;
				// Cells[1, 1] is the range's top-left cell; the text and font go only there.
				MSExcel.Range r = (MSExcel.Range)r1.Cells[1, 1];
				SetText(r, tb.TextFormat, tb.Text);
				// An angle of 0 leaves the range's orientation unchanged.
				if (tb.Angle != 0)
					r1.Orientation = tb.Angle;
				SetAlign(r1, tb.TextAlign);
				SetFont(r, tb.Font);
				// White is treated as no fill, so the range gets no interior color rather than a
				// white one.
				if (tb.Fill != null && tb.Fill.GetReplaceColor() != Color.White)
					r1.Interior.Color = GetColor(tb.Fill.GetReplaceColor());
				else
					r1.Interior.ColorIndex = MSExcel.XlColorIndex.xlColorIndexNone;
                if (tb.TextFill != null)
                    r1.Font.Color = GetColor(tb.TextFill.GetReplaceColor());
				SetBorder(r1, tb.Border);
			}
		}
	}
}
