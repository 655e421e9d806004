namespace JalveVex.Reporting.Web
{
	/// <summary>
	/// Where the web viewer puts its pager.
	/// </summary>
	public enum PagerPosition
	{
		Top,
		Bottom,
		Both
	}
}
