/*
 * Drives an Excel instance through COM automation to lay out rectangles on a worksheet grid.
 * AddRect records each rectangle's rounded edges into two sorted, unique SortedLists, and EndPage
 * shifts later rectangles down by the page height. EndMatrix resets that offset and sizes columns
 * and rows from the gaps between neighboring edges. GetRange maps a rectangle, offset by the
 * current page shift, to the cells between its edges.
 */
using System;
using System.Drawing;
using System.Collections;

namespace JalveVex.Reporting.Export.Excel
{
	using Excel=MSExcel;

	public class ExcelFile:IDisposable
	{
		public Excel.Application XlsApp
		{
			get{return xlsApp;}
		}
		public bool Visible
		{
			get{return xlsApp.Visible;}
			set
			{
				if(xlsApp.Visible != value)
					xlsApp.Visible = value;
			}
		}
		private Excel.Application xlsApp;
		private Excel.Workbook workbook=null;
		private SortedList xx = new SortedList();
		private SortedList yy = new SortedList();
		private float currentY = 0;
		private readonly float scale2 = 0.048f;
		private readonly float scale3 = 0.24f;
		public ExcelFile()
		{
			// Alerts, interaction, visibility, animation, events and autocomplete are switched off
			// before the single-sheet workbook is created.
			xlsApp = new Excel.ApplicationClass ();
			xlsApp.DisplayAlerts = false;
			xlsApp.Interactive = false;
			xlsApp.Visible = false;
			xlsApp.EnableAnimations = false;
			xlsApp.EnableEvents = false;
			xlsApp.EnableAutoComplete = false;
			workbook = NewWorkbook();
			xlsApp.ActiveWindow.DisplayGridlines = false; 
		}
		public Excel.Workbook NewWorkbook()
		{
			return xlsApp.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
		}
		public void Dispose()
		{
			if(xlsApp != null)
			{
				xlsApp.Quit();
				xlsApp = null;
			}
		}
		public Excel.Range GetRange(RectangleF rect)
		{
			int x1 = xx.IndexOfValue(Round(rect.Left));
			int y1 = yy.IndexOfValue(Round(rect.Top + currentY));
			int x2 = xx.IndexOfValue(Round(rect.Right));
			int y2 = yy.IndexOfValue(Round(rect.Bottom + currentY));
			Excel.Worksheet sheet = (Excel.Worksheet)workbook.ActiveSheet;
			// Column or row i spans from edge i-1 to edge i, so edge indexes 1 and 3 give cells 2
			// through 3. Null comes back when any edge was never added.
			if(x1 != -1 && y1 != -1 && x2 != -1 && y2 != -1)
				return sheet.get_Range( 
					sheet.Cells[y1 + 1,x1 + 1],
					sheet.Cells[y2,x2]);
			else
			{
				return null;
			}
		}
		public void Close()
		{
			Dispose();
		}
		public void Save(string fileName)
		{
			if(workbook != null)
			{
				// Closing with SaveChanges true and a file name saves the workbook under that
				// name.
				workbook.Close (true, fileName, false);
			}
		}
		private void AddXY(float x, float y)
		{
			if(!xx.ContainsKey(x))
				xx.Add(x, x);
			if(!yy.ContainsKey(y))
				yy.Add(y, y);
		}
		private float Round(float x)
		{
			return (float)Math.Round(x,0);
		}
		public void AddRect(RectangleF rect)
		{
			float x = Round(rect.Location.X);
			float y = Round(rect.Location.Y + currentY);
			AddXY(x,y);
			x = Round(rect.Location.X + rect.Width);
			y = Round(rect.Location.Y + currentY + rect.Height);
			AddXY(x,y);
		}
		public void EndPage(float pageHeight)
		{
			// Later rectangles are shifted down by the accumulated rounded page heights.
			currentY += Round(pageHeight);
		}
		public void EndMatrix()
		{
			currentY = 0;
			Excel.Worksheet sheet = (Excel.Worksheet)workbook.ActiveSheet;
         for(int i = 1; i < xx.Count; i++)
			{
				Excel.Range range=(Excel.Range)sheet.Cells[1,i];
				// Column i gets the gap between edges i-1 and i, scaled by scale2 and rounded; a
				// 500-unit gap gives a width of 24.
				range.ColumnWidth = Math.Round(((float)xx.GetByIndex(i) - (float)xx.GetByIndex(i-1))*scale2, 0);
			}
			for(int i = 1; i < yy.Count;i++)
			{
				float len = (float)yy.GetByIndex(i) - (float)yy.GetByIndex(i - 1);
				float h = (float)Math.Round(len*scale3, 0);
				// Gaps over 300 units are split. An edge 300 units past the upper edge is inserted
				// at index i of the sorted yy, this row gets 72 (300 × 0.24), and later iterations
				// handle the remainder, so a gap of 700 becomes rows for 300, 300 and 100.
				if(len > 300)
				{ 
					float v = (float)yy.GetByIndex(i-1) + 300;
					AddXY(0,v);
					h = 72;
				}
				Excel.Range range=(Excel.Range)sheet.Cells[i,1];
				range.RowHeight = h; 
			}
		}
	}
}
