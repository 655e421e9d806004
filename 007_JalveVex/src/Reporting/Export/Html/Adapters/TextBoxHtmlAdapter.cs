/*
 * Renders a TextBox for HTML export. It adds the text color and the horizontal alignment to the
 * style attributes that the base adapter writes.
 */
using System.Drawing;
 
using JalveVex.Basics;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.Html.Adapters
{
	/// <summary>
	/// Summary description for TextBoxHtmlAdapter.
	/// </summary>
	public class TextBoxHtmlAdapter : TextControlHtmlAdapter
	{
		public TextBoxHtmlAdapter(ReportControl control, IHtmlContext context)
			: base(control, context)
		{
		}
		private void RenderTextAlign()
		{
			// Only the horizontal part of the alignment reaches HTML, so TopLeft, MiddleLeft and
			// BottomLeft all produce left. A value outside these nine cases adds no text-align at
			// all.
			switch((Control as TextBox).TextAlign)
			{
				case ContentAlignment.BottomCenter:
					Context.Writer.AddStyleAttribute("text-align", "center");
					break;
				case ContentAlignment.BottomLeft:
					Context.Writer.AddStyleAttribute("text-align", "left");
					break;
				case ContentAlignment.BottomRight:
					Context.Writer.AddStyleAttribute("text-align", "right");
					break;
				case ContentAlignment.MiddleCenter:
					Context.Writer.AddStyleAttribute("text-align", "center");
					break;
				case ContentAlignment.MiddleLeft:
					Context.Writer.AddStyleAttribute("text-align", "left");
					break;
				case ContentAlignment.MiddleRight:
					Context.Writer.AddStyleAttribute("text-align", "right");
					break;
				case ContentAlignment.TopCenter:
					Context.Writer.AddStyleAttribute("text-align", "center");
					break;
				case ContentAlignment.TopLeft:
					Context.Writer.AddStyleAttribute("text-align", "left");
					break;
				case ContentAlignment.TopRight:
					Context.Writer.AddStyleAttribute("text-align", "right");
					break;
			}

		}
		protected override void RenderStyle()
		{
			// Base styles are written first. The color is added only when a TextFill is set, and
			// it uses that fill's replacement color, with the alignment written last.
			base.RenderStyle();
			TextBox textBox = Control as TextBox;
			if(textBox.TextFill != null)	
				Context.Writer.AddStyleAttribute("color", ConvertColor(textBox.TextFill.GetReplaceColor()));
			
			RenderTextAlign();
		}
		protected override void RenderContent()
		{
			base.RenderContent();
		}
	}
}
