/*
 * Builds a SpreadsheetML workbook that lays positioned rectangles out as a grid of cells. Callers
 * first call AddRect for every rectangle, calling EndPage after each page so later pages sit
 * lower; the distinct rounded X and Y edges collect in the sorted lists xx and yy. EndMatrix then
 * resets the page offset, splits tall rows and allocates the cell grid. Callers then replay the
 * same pages, using GetRange to turn rectangles into cell ranges, filling cells through the
 * indexer and getting shared styles from CreateCellStyle. Save writes the properties, the styles
 * and the cell table in a single pass.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Text;
using System.Xml;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.Export.ExcelXML
{
	public class ExcelXMLFile
	{
		/// <summary>
		/// Offset of the current page, added to every Y before rounding; EndPage increases it and
		/// EndMatrix resets it to zero.
		/// </summary>
		private float currentY = 0;
		private readonly float scale3 = 0.24f;

		public ExcelXMLFile(string title)
		{
			this.title = title;
			// The title becomes the worksheet name; an empty or whitespace-only title is replaced
			// by sheet1.
			if (title.Trim() == string.Empty)
				this.title = "sheet1";
		}

		private string title = string.Empty;
		/// <summary>
		/// Cells indexed [row, column]; EndMatrix sizes it yy.Count by xx.Count, one larger in each
		/// direction than the number of spans between edges.
		/// </summary>
		private Cell[,] sheet;
		/// <summary>
		/// Distinct CellStyle objects in the order they were created; a style at position i is
		/// written with ss:ID s followed by i.
		/// </summary>
		private ArrayList styles = new ArrayList();

		public Rectangle GetRange(RectangleF rect)
		{
			// IndexOfValue turns each rounded edge into its grid index; for example, with x edges
			// 0, 100 and 250, a rectangle from 0 to 250 gives x1 0 and width 2. An edge that
			// AddRect never added gives -1, so rectangles and page offsets must match the first
			// pass.
			int x1 = xx.IndexOfValue(Round(rect.Left));
			int y1 = yy.IndexOfValue(Round(rect.Top + currentY));
			int x2 = xx.IndexOfValue(Round(rect.Right));
			int y2 = yy.IndexOfValue(Round(rect.Bottom + currentY));
			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
		}
		
		private string GetLineStyle(LineStyle lineStyle)
		{
			switch(lineStyle)
			{
				case LineStyle.None: return "None";
				case LineStyle.Solid: return "Continuous";
				case LineStyle.Dash: return "Dash";
				case LineStyle.DashDot: return "DashDot";
				case LineStyle.DashDotDot: return "DashDotDot";
				case LineStyle.Dot: return "Dot";
				default: return "";
			}
		}

		private string GetColor(Color color)
		{
			// Masking removes alpha, leaving six hex digits of RGB; for example, red gives
			// #FF0000, and RGB 0,0,16 is padded to #000010.
			return "#" + (color.ToArgb() & 0xFFFFFF).ToString("X").PadLeft(6, '0');
		}

		private string GetVAlign(ContentAlignment textAlign)
		{
			switch(textAlign)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					return "Top";

				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					return "Center";

				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					return "Bottom";
			}
			return "";
		}

		private string GetHAlign(ContentAlignment textAlign)
		{
			switch(textAlign)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					return "Center";

				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					return "Left";

				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					return "Right";
			}
			return "";
		}

		private void WriteHeader(XmlTextWriter writer)
		{
			writer.WriteStartElement("Workbook");
			// Declares the default namespace and the o, x, ss and html prefixes used by later
			// attributes; Workbook stays open until Save writes its full end element.
			writer.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:spreadsheet");
			writer.WriteAttributeString("xmlns", "o", null, "urn:schemas-microsoft-com:office:office");
			writer.WriteAttributeString("xmlns", "x", null, "urn:schemas-microsoft-com:office:excel");
			writer.WriteAttributeString("xmlns", "ss", null, "urn:schemas-microsoft-com:office:spreadsheet");
			writer.WriteAttributeString("xmlns", "html", null, "http://www.w3.org/TR/REC-html40");
		}

		private void WriteDocumentProperties(XmlTextWriter writer)
		{
			writer.WriteStartElement("DocumentProperties");
			writer.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:office");
			writer.WriteElementString("Author", "Report Sharp-Shooter");
			writer.WriteEndElement();
		}

		private void WriteExcelWorkbook(XmlTextWriter writer)
		{
			writer.WriteStartElement("ExcelWorkbook");
			writer.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:excel");

			float height = (float)yy.GetByIndex(yy.Count-1);
			float width = (float)xx.GetByIndex(xx.Count-1);

			writer.WriteElementString("WindowTopX", "0");
			writer.WriteElementString("WindowTopY", "0");
			writer.WriteElementString("ProtectStructure", "False");
			writer.WriteElementString("ProtectWindows", "False");
			writer.WriteEndElement();
		}

		private void WriteAlignment(XmlTextWriter writer, ContentAlignment textAlign, int angle)
		{
			writer.WriteStartElement("Alignment");
			writer.WriteAttributeString("ss", "Horizontal", null, GetHAlign(textAlign));
			writer.WriteAttributeString("ss", "Vertical", null, GetVAlign(textAlign));
			// Every style turns on wrapping; only angles 90 and 270 add rotation, with 270 written
			// as -90, and any other angle leaves the text unrotated.
			writer.WriteAttributeString("ss", "WrapText", null, "1");

			if (angle == 90)
				writer.WriteAttributeString("ss", "Rotate", null, "90");
			if (angle == 270)
				writer.WriteAttributeString("ss", "Rotate", null, "-90");
			writer.WriteEndElement();
		}

		private void WriteFont(XmlTextWriter writer, Font font, Color color)
		{
			writer.WriteStartElement("Font");
			writer.WriteAttributeString("ss", "FontName", null, font.Name);
			writer.WriteAttributeString("x", "CharSet", null, font.GdiCharSet.ToString());
			// Invariant culture always writes a decimal point, for example 10.5, whatever the
			// machine's locale.
			writer.WriteAttributeString("ss", "Size", null, font.SizeInPoints.ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (font.Bold)
				writer.WriteAttributeString("ss", "Bold", null, "1");

			if (font.Italic)
				writer.WriteAttributeString("ss", "Italic", null, "1");

			if (font.Strikeout)
				writer.WriteAttributeString("ss", "StrikeThrough", null, "1");

			if (font.Underline)
				writer.WriteAttributeString("ss", "Underline", null, "Single");

			// A fully transparent color writes no Color attribute.
			if (color.A != 0)
				writer.WriteAttributeString("ss", "Color", null, GetColor(color));
			writer.WriteEndElement();
		}

		private void WriteBorder(XmlTextWriter writer, BorderLine borderLine, string position)
		{
			// Lines with style None produce no Border element.
			if (borderLine.Style != LineStyle.None)
			{
				writer.WriteStartElement("Border");
				writer.WriteAttributeString("ss", "Position", null, position);
				writer.WriteAttributeString("ss", "LineStyle", null, GetLineStyle(borderLine.Style));
				writer.WriteAttributeString("ss", "Weight", null, borderLine.Width.ToString());
				writer.WriteAttributeString("ss", "Color", null, GetColor(borderLine.Color));
				writer.WriteEndElement();
			}
		}

		private void WriteBorders(XmlTextWriter writer, JalveVex.Basics.Drawing.Border border)
		{
			// A null border writes no Borders element; otherwise the element is written even when
			// all four lines are None.
			if (border != null)
			{
				writer.WriteStartElement("Borders");
				WriteBorder(writer, border.TopLine, "Top");
				WriteBorder(writer, border.LeftLine, "Left");
				WriteBorder(writer, border.BottomLine, "Bottom");
				WriteBorder(writer, border.RightLine, "Right");
				writer.WriteEndElement();
			}
		}

		private void WriteInterior(XmlTextWriter writer, Color color)
		{
			writer.WriteStartElement("Interior");
			// A transparent or white fill writes an empty Interior element.
			if (color.A != 0 && color != Color.White)
			{
				writer.WriteAttributeString("ss", "Color", null, GetColor(color));
				writer.WriteAttributeString("ss", "Pattern", null, "Solid");
			}
			writer.WriteEndElement();
		}

		private void WriteStyle(XmlTextWriter writer, CellStyle style, int index)
		{
			writer.WriteStartElement("Style");
			writer.WriteAttributeString("ss", "ID", null, "s" + index.ToString());
			WriteAlignment(writer, style.TextAlign, style.Angle);
			WriteFont(writer, style.Font, style.TextColor);
			WriteBorders(writer, style.Border);
			WriteInterior(writer, style.FillColor);
			writer.WriteEndElement();
		}

		private void WriteStyles(XmlTextWriter writer)
		{
			writer.WriteStartElement("Styles");
			for(int i = 0; i < styles.Count; i++)
			{
				WriteStyle(writer, (CellStyle)styles[i], i);
			}
			writer.WriteEndElement();
		}

		private string ConvertUnit(float x)
		{
			// Scales by 72/300, so 300 becomes 72 and 150 becomes 36.
			return (x / 300.0f * 72.0f).ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		private void WriteCells(XmlTextWriter writer)
		{
			// Indexed with the loops' 1-based y and x; it marks grid positions covered by an
			// earlier merge so they are not written again.
			bool[,] visited = new bool[yy.Count, xx.Count];

			writer.WriteStartElement("Worksheet");
			writer.WriteAttributeString("ss", "Name", null, title);
				
			writer.WriteStartElement("Table");
			// Counts are the spans between edges, one fewer than the number of edges.
			writer.WriteAttributeString("ss", "ExpandedColumnCount", null, (xx.Count-1).ToString());
			writer.WriteAttributeString("ss", "ExpandedRowCount", null, (yy.Count-1).ToString());
			writer.WriteAttributeString("x", "FullColumns", null, "1");
			writer.WriteAttributeString("x", "FullRows", null, "1");
			
			// Each column's width is the gap between two adjacent x edges.
			for(int x = 1; x < xx.Count; x++)
			{
				writer.WriteStartElement("Column");
				writer.WriteAttributeString("ss", "AutoFitWidth", null, "0");
				float width = (float)xx.GetByIndex(x) - (float)xx.GetByIndex(x-1);
				writer.WriteAttributeString("ss", "Width", null, ConvertUnit(width));
				writer.WriteEndElement();
			}

			for(int y = 1; y < yy.Count; y++)
			{
				writer.WriteStartElement("Row");
				writer.WriteAttributeString("ss", "AutoFitHeight", null, "0");
				float height = (float)yy.GetByIndex(y) - (float)yy.GetByIndex(y-1);
				writer.WriteAttributeString("ss", "Height", null, ConvertUnit(height));

				// cellIndex is the column where the next Cell would land implicitly; after skipped
				// columns, ss:Index states the 1-based column explicitly, so cells in columns 1
				// and 4 write Index only on the second.
				int cellIndex = 1;
				for(int x = 1; x < xx.Count; x++)
				{
					Cell cell = this[y-1, x-1];
					if (cell != null && !visited[y,x])
					{
						visited[y,x] = true;

						writer.WriteStartElement("Cell");
						if (cellIndex != x)
							writer.WriteAttributeString("ss", "Index", null, x.ToString());
						cellIndex = x+1;

						// The ID matches WriteStyles' numbering, since both use the style's
						// position in styles.
						writer.WriteAttributeString("ss", "StyleID", null, "s" + styles.IndexOf(cell.CellStyle).ToString());
						// MergeAcross and MergeDown count the extra columns and rows; the
						// positions to the right and below are marked visited so later iterations
						// skip them.
						if (cell.MergeAcross > 0)
						{
							writer.WriteAttributeString("ss", "MergeAcross", null, cell.MergeAcross.ToString());
							for(int i = 1; i <= cell.MergeAcross; i++)
								visited[y, x+i] = true;
						}
						if (cell.MergeDown > 0)
						{
							writer.WriteAttributeString("ss", "MergeDown", null, cell.MergeDown.ToString());
							for(int i = 1; i <= cell.MergeDown; i++)
								visited[y+i, x] = true;
						}
						// A cell with empty text gets no Data element.
						if (cell.Text != string.Empty)
						{
							writer.WriteStartElement("Data");
							writer.WriteAttributeString("ss", "Type", null, "String");
							// "\n" is dropped and each "\r" becomes a raw &#10; reference;
							// WriteString would escape the ampersand and break the line feed.
							string[] text = cell.Text.Replace("\n", "").Split('\r');
							for(int i = 0; i < text.Length; i++)
							{
								writer.WriteString(text[i]);
								if (i < text.Length - 1)
									writer.WriteRaw("&#10;");
							}
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			// Worksheet options go inside Worksheet, after Table has been closed.
			WriteWorksheetOptions(writer);
			writer.WriteEndElement();
		}

		private void WriteWorksheetOptions(XmlTextWriter writer)
		{
			writer.WriteStartElement("WorksheetOptions");
			writer.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:excel");

			writer.WriteStartElement("PageSetup");
			writer.WriteStartElement("PageMargins");
			writer.WriteAttributeString("x", "Bottom", null, "0");
			writer.WriteAttributeString("x", "Left", null, "0");
			writer.WriteAttributeString("x", "Right", null, "0");
			writer.WriteAttributeString("x", "Top", null, "0");
			writer.WriteEndElement();
			writer.WriteEndElement();

			writer.WriteStartElement("DoNotDisplayGridlines");
			writer.WriteEndElement();
			writer.WriteStartElement("ProtectObjects");
			writer.WriteString("False");
			writer.WriteEndElement();
			writer.WriteStartElement("ProtectScenarios");
			writer.WriteString("False");
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		public void Save(System.IO.Stream stream)
		{
			System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(stream, Encoding.UTF8);
			writer.Indentation = 2;
			writer.Formatting = Formatting.Indented;

			// Order matters: the header opens Workbook, then the properties, styles and worksheet
			// follow, and WriteFullEndElement closes Workbook.
			writer.WriteStartDocument();
			WriteHeader(writer);

			WriteDocumentProperties(writer);
			WriteExcelWorkbook(writer);
			WriteStyles(writer);
			WriteCells(writer);

			writer.WriteFullEndElement();
			writer.WriteEndDocument();
			writer.Flush();
		}

		public void Save(string fileName)
		{
			// FileMode.Create overwrites any existing file.
			using(System.IO.FileStream stream = 
					  new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
			{
				Save(stream);
			}
		}

		public CellStyle CreateCellStyle(Font font, ContentAlignment textAlign, JalveVex.Basics.Drawing.Border border, int angle, Color fillColor, Color textColor)
		{
			CellStyle style = new CellStyle(font, textAlign, border, angle, fillColor, textColor);
			// Returns an existing style equal to the new one instead of adding a duplicate, so
			// cells with the same formatting share one ss:ID; what counts as equal depends on
			// CellStyle.Equals.
			foreach(CellStyle otherStyle in styles)
			{
				if (otherStyle.Equals(style))
					return otherStyle;
			}
			styles.Add(style);
			return style;
		}

		public Cell this[int y, int x]
		{
			// sheet is null until EndMatrix has allocated it, so using the indexer earlier throws.
			get {return sheet[y, x];}
			set {sheet[y, x] = value;}
		}

		/// <summary>
		/// Sorted sets of distinct rounded edge coordinates, stored with the same key and value; an
		/// edge's position in the list is its column or row edge index.
		/// </summary>
		private SortedList xx = new SortedList();
		private SortedList yy = new SortedList();

		private void AddXY(float x, float y)
		{
			if (!xx.ContainsKey(x))
				xx.Add(x, x);

			if (!yy.ContainsKey(y))
				yy.Add(y, y);
		}

		private float Round(float x)
		{
			// Math.Round with zero digits rounds halves to even, so 2.5 becomes 2 and 3.5 becomes
			// 4.
			return (float)System.Math.Round(x, 0);
		}

		public void AddRect(RectangleF rect)
		{
			// Adds both corners, shifted by the page offset; for example, a 100 by 30 rectangle at
			// (10,20) with currentY 1000 adds x values 10 and 110 and y values 1020 and 1050.
			float x1 = Round(rect.Location.X);
			float y1 = Round(rect.Location.Y + currentY);

			AddXY(x1, y1);

			x1 = Round(rect.Location.X + rect.Width);
			y1 = Round(rect.Location.Y + currentY + rect.Height);

			AddXY(x1, y1);
		}

		public void EndPage(float pageHeight)
		{
			// Rounded so that offsets stay whole and line up with the rounded edges.
			currentY += Round(pageHeight);
		}

		public void EndMatrix()
		{
			// Resets the offset so the second pass over the pages produces the same coordinates as
			// the first.
			currentY = 0;
			
			for(int i = 1; i < yy.Count; i++)
			{
				float diff = (float)yy.GetByIndex(i) - (float)yy.GetByIndex(i-1);

				float diff1 = (float)System.Math.Round(diff * scale3, 0);

				// Gaps over 300 are split by inserting an edge 300 below the upper edge; the new
				// edge then takes part in later iterations. Edges 0 and 700 become 0, 300, 600 and
				// 700.
				if (diff > 300)
				{
					float v = (float)yy.GetByIndex(i-1) + 300;

					AddXY(0, v);
					diff1 = 72;
				}

				// The array allocated on the last iteration sizes the grid; if yy holds fewer than
				// two edges, no grid is allocated.
				sheet = new Cell[yy.Count, xx.Count];
			}
		}
	}
}
