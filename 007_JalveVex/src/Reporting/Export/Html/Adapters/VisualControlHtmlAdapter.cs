using System.Web.UI;
using JalveVex.Reporting.Data;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.Html.Adapters
{
	/// <summary>
	/// Все визуальные контроллы на странице устанавливаются в абсолютные позиции
	/// для облегчения расчетов.
	/// </summary>
	public class VisualControlHtmlAdapter : ReportControlHtmlAdapter
	{
		/// <summary>
		/// Инициализирует новый объект типа <see cref="VisualControlHtmlAdapter"/>
		/// </summary>
		/// <param name="control"><see cref="JalveVex.Reporting.DOM.ReportControl"/> для которого создается адаптер.</param>
		/// <param name="context">Контекст html генератора.</param>
		public VisualControlHtmlAdapter(ReportControl control, IHtmlContext context) : base(control, context)
		{
		}

		protected override void RenderStyle()
		{
			base.RenderStyle ();
			// Left and Top only take effect with absolute positioning, so this is written together
			// with them.
			Context.Writer.AddStyleAttribute (HtmlTextWriterStyle.Position, "absolute");
			// Offsets are measured from the margin corner, so a control whose Location.X equals
			// the left margin gets Left 0.
			Context.Writer.AddStyleAttribute ("Left", Context.FormatUnits (this.Control.Location.X-this.Control.Page.Margins.Left));
			Context.Writer.AddStyleAttribute ("Top", Context.FormatUnits (this.Control.Location.Y-this.Control.Page.Margins.Top));
		}
	}
}
