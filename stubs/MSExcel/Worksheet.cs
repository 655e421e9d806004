// Stand-in for the Excel interop assembly: a sheet holding the texts of its cells.
using System;
using System.Collections.Generic;

namespace MSExcel
{
	public class Worksheet
	{
		private Dictionary<long, string> texts = new Dictionary<long, string>();
		private int rowCount, columnCount;

		public Range Cells { get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); } }

		public Range get_Range(object cell1, object cell2)
		{
			// An address string such as "A1" fails this cast here, though Excel's get_Range also
			// takes addresses.
			Range a = (Range)cell1;
			Range b = (Range)cell2;
			return new Range(this, Math.Min(a.Row, b.Row), Math.Min(a.Column, b.Column), Math.Max(a.Row, b.Row), Math.Max(a.Column, b.Column));
		}

		internal int RowCount { get { return rowCount; } }
		internal int ColumnCount { get { return columnCount; } }

		internal void SetText(int row, int col, string text)
		{
			texts[((long)row << 32) | (uint)col] = text;
			rowCount = Math.Max(rowCount, row);
			columnCount = Math.Max(columnCount, col);
		}

		internal string GetText(int row, int col)
		{
			string text;
			return texts.TryGetValue(((long)row << 32) | (uint)col, out text) ? text : null;
		}
	}
}
