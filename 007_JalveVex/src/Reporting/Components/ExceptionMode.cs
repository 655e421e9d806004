namespace JalveVex.Reporting.Components
{
	/// <summary>
	/// What a render does with an error of a control: ask, stop or go on.
	/// </summary>
	public enum ExceptionMode
	{
		Warning,
		Fail,
		Ignore
	}
}
