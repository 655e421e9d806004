using System.Web.UI;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;
using System.Drawing;

namespace JalveVex.Reporting.Export.Html.Adapters
{
	public class ShapeHtmlAdapter : VisualControlHtmlAdapter
	{
		public ShapeHtmlAdapter(ReportControl control, IHtmlContext context) : base(control, context)
		{
		}

		/// <summary>
		/// Without image support only rectangular shapes are rendered; a shape with no style is not
		/// rendered.
		/// </summary>
		public override void RenderHtml()
		{
			Shape shape = Control as Shape;
			if(shape.ShapeStyle != null)
			{
				// if Context.SupportImages = false then we can render only rectangular shapes
				if(Context.SupportImages || shape.ShapeStyle is RectangleShape)
					base.RenderHtml();
			}
		}

		protected override void RenderStyle()
		{
			base.RenderStyle();
			
			Shape shape = Control as Shape;
			// if Context.SupportImages = false then we can render only rectangular shapes
			if(shape.ShapeStyle is RectangleShape)
			{
				// Most browsers set backgroung.color as transparent
				// so we need draw background manualy
				// (by default Microsoft IE don't like background.color = transparent too.)
				if(shape.Fill != null)
					Context.Writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ConvertColor(shape.Fill.GetReplaceColor()));
				// Draw Border
				Context.Writer.AddStyleAttribute("border", ConvertBorderLine(shape.Line));
			}
		}

		protected override void RenderContent()
		{
			Shape shape = Control as Shape;
			
			// if Context.SupportImages = false then we can render only rectangular shapes
			if(!(shape.ShapeStyle is RectangleShape))
			{
				// Sizes are in 1/300 inch; at 96 DPI a 600-unit width gives 600/300*96 = 192
				// pixels.
				int DpiX = 96;
				int width = System.Math.Max(1, (int)(shape.Size.Width/300*DpiX));
				int height = System.Math.Max(1, (int)(shape.Size.Height/300*DpiX));

				// Render all shapes, excluding rectangles of course
				if(Context.SupportImages) // "write" shape to Image
				{
					Bitmap bitmap = new Bitmap(width, height);

					using (Graphics g = Graphics.FromImage(bitmap))
					{
						g.Clear(Color.White);
						// Document units are 1/300 inch, matching the shape's own coordinates.
						g.PageUnit = GraphicsUnit.Document;
						shape.Paint(new PaintArguments(g, new VectorRect()));
					}

					// The bitmap is disposed only after the context has taken its image.
					string src = Context.AddImage(bitmap);
					bitmap.Dispose();

					// insert image link
					Context.Writer.AddAttribute(HtmlTextWriterAttribute.Src, src);
					Context.Writer.RenderBeginTag(HtmlTextWriterTag.Img);
					Context.Writer.RenderEndTag();
				}
			}
		}
	}
}
