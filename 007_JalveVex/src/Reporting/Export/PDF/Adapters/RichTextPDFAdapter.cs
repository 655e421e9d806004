/*
 * Draws a RichText control to PDF: the base adapter renders its box, then any non-empty text is
 * written at Location in Arial 12 black, with each \r\n reduced to \r.
 */
using System;
using System.Drawing;
 
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.PDF.Adapters
{
	/// <summary>
	/// Summary description for RichTextPDFAdapter.
	/// </summary>
	public class RichTextPDFAdapter : BoxPDFAdapter
	{
		public RichTextPDFAdapter(ReportControl control)
			: base(control)
		{
		}
		public override void Render(PdfFile file)
		{
			RichText richText = control as RichText;
			base.Render(file);
			if (richText.Text.Length > 0) 
			{
				file.OutText(richText.Text.Replace("\r\n", "\r"), Location, new Font("Arial", 12), Color.Black);
			}
		}
	}
}
