/*
 * Draws a text control in a PDF: first its box fill and border, then its text in one colour. The
 * text starts at the top left corner moved in by the left and top margins.
 */
using System.Drawing;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.PDF.Adapters
{
	/// <summary>
	/// Writes a text control: its box, then its text inside the margins.
	/// </summary>
	public class TextControlPDFAdapter : BoxPDFAdapter
	{
		public TextControlPDFAdapter(ReportControl control) : base(control)
		{
		}

		public override void Render(PdfFile file)
		{
			// The box is drawn first, so the text lands on top of the fill.
			base.Render(file);
			TextControl t = (TextControl)control;
			if (t.Text == null || t.Text.Length == 0)
				return;
			// Black is used unless the control is a TextBox with a text fill.
			Color color = Color.Black;
			TextBox box = t as TextBox;
			if (box != null && box.TextFill != null)
				color = box.TextFill.GetReplaceColor();
			Vector at = Location + new Vector(t.Margins.Left, t.Margins.Top);
			file.OutText(t.Text, at, t.Font, color);
		}
	}
}
