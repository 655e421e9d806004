/*
 * Renders a TextControl to HTML. On top of the inherited box styling, it adds a CSS font shorthand
 * built from the control's font. It outputs the control's text, encoded, followed by a line break
 * instead of the box bitmap.
 */
using System.Web.UI;
using JalveVex.Reporting.DOM;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.Export.Html.Adapters
{
	public class TextControlHtmlAdapter : BoxHtmlAdapter
	{
		/// <summary>
		/// Инициализирует новый объект типа <see cref="TextControlHtmlAdapter"/>
		/// </summary>
		/// <param name="control"><see cref="JalveVex.Reporting.DOM.ReportControl"/> для которого создается адаптер.</param>
		/// <param name="context">Контекст html генератора.</param>
		public TextControlHtmlAdapter(ReportControl control, IHtmlContext context) : base(control, context)
		{
		}

		protected override void RenderStyle()
		{
			base.RenderStyle ();

			TextControl textControl = this.Control as TextControl;
			string s = "";
			var font = textControl.Font;
			if (font.Bold) s += "bold ";
			if (font.Italic) s += "italic ";
			// The point size is truncated to an integer; for example, a bold 10.5 pt Arial font
			// gives "bold 10pt Arial".
			s += ((int)font.SizeInPoints).ToString () + "pt ";
			s += font.FontFamily.GetName (0);
			Context.Writer.AddStyleAttribute ("font", s);
		}

		protected override void RenderContent()
		{
			TextControl textControl = this.Control as TextControl;
            // Encoding turns characters such as < and & into entities, so the text shows literally
            // rather than being read as markup.
            Context.Writer.WriteEncodedText(textControl.Text);
            Context.Writer.WriteLine();
		}
	}
}
