/*
 * Writes one text box into an Excel XML spreadsheet as a single cell that spans the grid range its
 * page bounds map to. The cell carries the text and a style built from the font, alignment,
 * border, angle and the replacement colors of the fills.
 */
using System.Drawing;

using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.ExcelXML.Adapters
{
	/// <summary>
	/// Summary description for TextBoxExcelXMLAdapter.
	/// </summary>
	public class TextBoxExcelXMLAdapter : ExcelXMLAdapter
	{
		/// <summary>
		/// Creates the adapter for text box
		/// </summary>
		/// <param name="control">Text box control</param>
		public TextBoxExcelXMLAdapter(ReportControl control) : base(control)
		{
		}

		#region spreadsheet render
		private CellStyle GetCellStyle(ExcelXMLFile file, TextBox t)
		{
			// With no fill the cell is white, and with no text fill the text is black.
			Color fill = Color.White;
			if (t.Fill != null)
				fill = t.Fill.GetReplaceColor();

			Color textFill = Color.Black;
			if (t.TextFill != null)
				textFill = t.TextFill.GetReplaceColor();
			return file.CreateCellStyle(t.Font, t.TextAlign, t.Border, t.Angle, fill, textFill);
		}

		private bool CheckAround(ExcelXMLFile file, Rectangle r)
		{
			return true;
		}

		/// <summary>
		/// Re-renders control into spreadheet.
		/// </summary>
		/// <param name="file"></param>
		public override void Render(ExcelXMLFile file)
		{
			Rectangle r = file.GetRange(Control.PageBounds);
			if (!r.IsEmpty)
			{
				TextBox t = (TextBox)Control;
				// A cell already anchored at the range's top-left is kept, so the first control
				// rendered there wins and later ones are skipped.
				Cell c = file[r.Top, r.Left];
				if ((c == null) && (CheckAround(file, r)))
				{
					c = new Cell();
					file[r.Top, r.Left] = c;
					c.CellStyle = GetCellStyle(file, t);
					c.Text = t.Text;
					// Merge counts exclude the anchor cell: a range with Left 2 and Right 5 covers
					// columns 2 to 4, so MergeAcross is 2.
					c.MergeAcross = r.Right - r.Left - 1;
					c.MergeDown = r.Bottom - r.Top - 1;
				}
			}

		}

		#endregion

	}
}
