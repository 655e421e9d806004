namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A list as the agenda's menu sees it: the list (its source, rows and current row) and whether several rows can be selected.
	/// </summary>
	public interface ISeznamProMenu : ISeznamSCudly
	{
		bool IsMultiSelect { get; set; }
	}
}
