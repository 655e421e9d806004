using System.Drawing;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.PDF.Adapters
{
	/// <summary>
	/// Writes a control into a PDF page: the fill and border of a box.
	/// </summary>
	public class BoxPDFAdapter
	{
		protected ReportControl control;

		public BoxPDFAdapter(ReportControl control)
		{
			this.control = control;
		}

		/// <summary>
		/// The control's top left corner on the page.
		/// </summary>
		public Vector Location { get { return control.PageLocation; } }

		public virtual void Render(PdfFile file)
		{
			Box box = control as Box;
			if (box == null)
				return;
			VectorRect r = box.PageBounds;
			if (box.Fill != null)
				file.FillRectangle(r, box.Fill.GetReplaceColor());
			Border border = box.Border;
			if (border != null)
			{
				RenderLine(file, border.TopLine, r.TopLeft, r.TopRight);
				RenderLine(file, border.BottomLine, r.BottomLeft, r.BottomRight);
				RenderLine(file, border.LeftLine, r.TopLeft, r.BottomLeft);
				RenderLine(file, border.RightLine, r.TopRight, r.BottomRight);
			}
		}

		private static void RenderLine(PdfFile file, BorderLine line, Vector from, Vector to)
		{
			if (line.Style != LineStyle.None)
				file.DrawLine(from, to, line.Width <= 0 ? 0.5f : line.Width, line.Color);
		}
	}
}
