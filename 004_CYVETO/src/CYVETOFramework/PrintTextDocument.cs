/*
 * Prints the text from a StreamReader line by line in 8-point Arial, over as many pages as the
 * text needs. OnBeginPrint creates the font. Each OnPrintPage call draws as many lines as fit
 * inside the margin box and carries on from where the reader stopped.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace CYVETO.CYVETOFramework
{
	public class PrintTextDocument: PrintDocument
	{
		private Font printFont=null;
		private StreamReader streamToPrint=null;
		
		public PrintTextDocument(StreamReader streamToPrint): base()
		{
			this.streamToPrint = streamToPrint;
		}
		
		protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs ev) 
		{
			base.OnBeginPrint (ev);
			printFont = new System.Drawing.Font( "Arial", 8);
		}

		protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs ev)
		{
			base.OnPrintPage (ev);

			float nlines = 0;
			float yPos = 0;
			int lines = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin  = ev.MarginBounds.Top;
			String line = null;
			nlines = ev.MarginBounds.Height/printFont.GetHeight(ev.Graphics);

			// The count test comes first, so when a page is full, ReadLine is not called and no
			// line is lost.
			while (lines < nlines && ((line = streamToPrint.ReadLine()) != null))
			{
				yPos = topMargin + (lines * printFont.GetHeight(ev.Graphics));
				ev.Graphics.DrawString( line, printFont, Brushes.Black,
					leftMargin, yPos, new StringFormat());
				lines++;
			}
			if (line != null)
				ev.HasMorePages = true;
			else
				ev.HasMorePages = false;
		}
	}
}
