using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.Html
{
	/// <summary>
	/// Writes one report control as HTML into a context.
	/// </summary>
	public abstract class HtmlAdapter
	{
		private ReportControl control;
		private IHtmlContext context;

		protected HtmlAdapter(ReportControl control, IHtmlContext context)
		{
			this.control = control;
			this.context = context;
		}

		public ReportControl Control { get { return control; } }
		public IHtmlContext Context { get { return context; } }

		public abstract void RenderHtml();
	}
}
