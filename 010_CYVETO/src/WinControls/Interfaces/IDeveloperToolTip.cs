namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A control that shows a tool tip with its name to the developer.
	/// </summary>
	public interface IDeveloperToolTip
	{
		string TextProDeveloperToolTip { get; set; }
	}
}
