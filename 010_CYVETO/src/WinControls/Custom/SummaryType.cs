namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// The aggregate of a grid's summary row (CONTROL_SUM: the control sum of the column).
	/// </summary>
	public enum SummaryType
	{
		None,
		Count,
		Sum,
		Avg,
		Max,
		Min,
		CONTROL_SUM
	}
}
