namespace JalveVex.Reporting.Export.ExcelXML
{
	/// <summary>
	/// A cell of the sheet: its text, style and the cells merged to its right and below.
	/// </summary>
	public class Cell
	{
		private CellStyle cellStyle;
		private string text = string.Empty;
		private int mergeAcross;
		private int mergeDown;

		public CellStyle CellStyle { get { return cellStyle; } set { cellStyle = value; } }
		public string Text { get { return text; } set { text = value == null ? string.Empty : value; } }
		public int MergeAcross { get { return mergeAcross; } set { mergeAcross = value; } }
		public int MergeDown { get { return mergeDown; } set { mergeDown = value; } }
	}
}
