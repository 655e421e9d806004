using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.Html.Adapters
{
	/// <summary>
	/// A page placed inside another: its controls are written in turn.
	/// </summary>
	public class PageHtmlAdapter : HtmlAdapter
	{
		public PageHtmlAdapter(ReportControl control, IHtmlContext context) : base(control, context)
		{
		}

		public override void RenderHtml()
		{
			foreach (ReportControl c in ((Page)Control).Controls)
				HtmlExportFilter.CreateAdapter(c, Context).RenderHtml();
		}
	}
}
