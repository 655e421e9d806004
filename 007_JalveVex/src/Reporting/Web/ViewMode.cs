namespace JalveVex.Reporting.Web
{
	/// <summary>
	/// How the web viewer shows a report: one HTML page at a time, all pages, or the Windows Forms viewer object.
	/// </summary>
	public enum ViewMode
	{
		HtmlSinglePage,
		HtmlAllPages,
		WindowsForms
	}
}
