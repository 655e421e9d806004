using System;
using System.Drawing;
using System.Web.UI;
using JalveVex.Reporting.Data;
using JalveVex.Reporting.DOM;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.Export.Html.Adapters
{
	/// <summary>
	/// Отвечает за корректный вывод <see cref="Box"/> на Html страницу.
	/// </summary>
	public class BoxHtmlAdapter : VisualControlHtmlAdapter
	{
		/// <summary>
		/// Инициализирует новый объект типа <see cref="BoxHtmlAdapter"/>
		/// </summary>
		/// <param name="control"><see cref="JalveVex.Reporting.DOM.ReportControl"/> для которого создается адаптер.</param>
		/// <param name="context">Контекст html генератора.</param>
		public BoxHtmlAdapter(ReportControl control, IHtmlContext context) : base(control, context)
		{
		}

		protected override void RenderStyle()
		{
			base.RenderStyle ();

			Box box = this.Control as Box;
			if (box.Fill!=null)
				Context.Writer.AddStyleAttribute (HtmlTextWriterStyle.BackgroundColor, 
					this.ConvertColor (box.Fill.GetReplaceColor ()));

			if (box.Border!=null)
			{
				if (box.Border.AllLinesSameStyle)
				{
					// All sides share one style, so the top line alone builds the shorthand for
					// every side.
					Context.Writer.AddStyleAttribute ("border", 
                        ConvertBorderLine (box.Border.TopLine));
				}
				else
				{
					// Sides with LineStyle.None are left out, so they get no border.
					if (box.Border.TopLine.Style!=LineStyle.None)
						Context.Writer.AddStyleAttribute ("border-top", 
							ConvertBorderLine (box.Border.TopLine));
					if (box.Border.BottomLine.Style!=LineStyle.None)
						Context.Writer.AddStyleAttribute ("border-bottom", 
							ConvertBorderLine (box.Border.BottomLine));
					if (box.Border.LeftLine.Style!=LineStyle.None)
						Context.Writer.AddStyleAttribute ("border-left", 
							ConvertBorderLine (box.Border.LeftLine));
					if (box.Border.RightLine.Style!=LineStyle.None)
						Context.Writer.AddStyleAttribute ("border-right", 
							ConvertBorderLine (box.Border.RightLine));
				}
			}
		}

		protected override void RenderContent()
		{

			Box box = this.Control as Box;
			int RESOLUTION = 96;
			// Size is in 1/300-inch document units and is scaled to 96 dpi pixels, truncating: a
			// width of 600 gives 600 / 300 * 96 = 192 px. Below 1/96 inch this would be 0, which
			// the Bitmap constructor rejects, so each side is kept at least 1 px.
			int width = Math.Max (1, (int)(box.Size.Width / 300f * RESOLUTION));
			int height = Math.Max (1, (int)(box.Size.Height / 300f * RESOLUTION));
			// Without image support no img tag is written. Only the position, fill and border
			// styles remain.
			if (Context.SupportImages)
			{
				Bitmap bitmap = new Bitmap (width, height);
				using (Graphics g = Graphics.FromImage (bitmap))
				{
					// A new Bitmap starts transparent, so the box is painted over white.
					g.Clear (Color.White);
					// Document units are 1/300 inch, the same units as Size, so Paint draws the
					// box at its own scale.
					g.PageUnit = GraphicsUnit.Document;
					box.Paint (new PaintArguments (g, new VectorRect()));
				}
                string src = Context.AddImage (bitmap);
				// The bitmap is disposed right after AddImage, so AddImage must take all it needs
				// from it before returning.
				bitmap.Dispose ();
				Context.Writer.AddAttribute (HtmlTextWriterAttribute.Src, src);
				Context.Writer.RenderBeginTag (HtmlTextWriterTag.Img);
				Context.Writer.RenderEndTag ();
			}
			else
			{
				// не поддерживается никаких изображений -> ничего не выводим
			}
		}
	}
}
