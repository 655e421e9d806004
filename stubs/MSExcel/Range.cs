// Stand-in for the Excel interop assembly: a block of cells; a formula set on it becomes the text of its cells
// (a leading apostrophe marks plain text, as in Excel). Formats are kept on the range only.
namespace MSExcel
{
	public class Range
	{
		private Worksheet sheet;
		private int row1, col1, row2, col2;
		private object formula;
		private Font font = new Font();
		private Interior interior = new Interior();
		private Borders borders = new Borders();

		internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
		{
			this.sheet = sheet;
			this.row1 = row1;
			this.col1 = col1;
			this.row2 = row2;
			this.col2 = col2;
		}

		public int Row { get { return row1; } }
		public int Column { get { return col1; } }

		/// <summary>
		/// The cell at (row, column), counted from 1 within this range.
		/// </summary>
		public object this[object row, object column]
		{
			get
			{
				int r = row1 + (int)row - 1;
				int c = col1 + (int)column - 1;
				return new Range(sheet, r, c, r, c);
			}
		}

		public Range Cells { get { return this; } }

		public object FormulaR1C1
		{
			get { return formula; }
			set
			{
				formula = value;
				string text = value == null ? string.Empty : value.ToString();
				if (text.StartsWith("'"))
					text = text.Substring(1);
				for (int r = row1; r <= row2; r++)
					for (int c = col1; c <= col2; c++)
						sheet.SetText(r, c, text);
			}
		}

		public object NumberFormat { get; set; }
		public object HorizontalAlignment { get; set; }
		public object VerticalAlignment { get; set; }
		public object Orientation { get; set; }
		public object ColumnWidth { get; set; }
		public object RowHeight { get; set; }
		public Font Font { get { return font; } }
		public Interior Interior { get { return interior; } }
		public Borders Borders { get { return borders; } }
	}
}
