/*
 * Writes a report control as a fixed-size div with hidden overflow. A tooltip becomes the title,
 * and a hyperlink wraps the content in an anchor. RenderStyle and RenderContent are the hooks that
 * derived adapters override. The two helpers turn colours and border lines into CSS values.
 */
using System.Drawing;
using System.Web.UI;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.Html.Adapters
{
	/// <summary>
	/// A control as a sized div (a link when it has a hyperlink); the derived adapters add position, look and content.
	/// </summary>
	public class ReportControlHtmlAdapter : HtmlAdapter
	{
		public ReportControlHtmlAdapter(ReportControl control, IHtmlContext context) : base(control, context)
		{
		}

		public override void RenderHtml()
		{
			// A hidden control writes nothing at all, not even an empty div.
			if (!Control.Visible)
				return;
			// Styles and the title must be added before RenderBeginTag, because HtmlTextWriter
			// attaches pending attributes to the next tag it opens.
			RenderStyle();
			if (Control.ToolTip != string.Empty)
				Context.Writer.AddAttribute(HtmlTextWriterAttribute.Title, Control.ToolTip);
			Context.Writer.RenderBeginTag(HtmlTextWriterTag.Div);
			// With a link, the anchor sits inside the div and holds the content, so the div keeps
			// the size and the whole content is clickable.
			if (Control.Hyperlink != string.Empty)
			{
				Context.Writer.AddAttribute(HtmlTextWriterAttribute.Href, Control.Hyperlink);
				Context.Writer.RenderBeginTag(HtmlTextWriterTag.A);
				RenderContent();
				Context.Writer.RenderEndTag();
			}
			else
				RenderContent();
			Context.Writer.RenderEndTag();
		}

		protected virtual void RenderStyle()
		{
			// Sizes are in report units and go through the context's scale. With HtmlContext, 1000
			// units × 0.24 gives "240pt".
			Context.Writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Context.FormatUnits(Control.Size.Width));
			Context.Writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Context.FormatUnits(Control.Size.Height));
			Context.Writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "hidden");
		}

		protected virtual void RenderContent()
		{
		}

		protected string ConvertColor(Color color)
		{
			// Only a fully transparent colour becomes "transparent". Any other alpha is dropped,
			// so a half-transparent red gives "#ff0000".
			if (color.A == 0)
				return "transparent";
			return "#" + color.R.ToString("x2") + color.G.ToString("x2") + color.B.ToString("x2");
		}

		/// <summary>
		/// CSS border of a line, e.g. "1pt dashed #000000"; width in points.
		/// </summary>
		protected string ConvertBorderLine(BorderLine line)
		{
			string style;
			switch (line.Style)
			{
				case LineStyle.None: return "none";
				case LineStyle.Dash:
				case LineStyle.DashDot:
				case LineStyle.DashDotDot: style = "dashed"; break;
				case LineStyle.Dot: style = "dotted"; break;
				default: style = "solid"; break;
			}
			// A zero or negative width is drawn as 0.5pt. A DashDot line of width 2 in black gives
			// "2pt dashed #000000".
			float width = line.Width <= 0 ? 0.5f : line.Width;
			return width.ToString(System.Globalization.CultureInfo.InvariantCulture) + "pt " + style + " " + ConvertColor(line.Color);
		}
	}
}
