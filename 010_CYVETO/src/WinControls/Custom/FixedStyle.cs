namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Where a grid column is frozen.
	/// </summary>
	public enum FixedStyle
	{
		None,
		Left,
		Right
	}
}
