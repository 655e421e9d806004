namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// A report control that holds child controls.
	/// </summary>
	public interface IContainerControl
	{
		ReportControlCollection Controls { get; }
		bool IsValidChild(ReportControl c);
	}
}
