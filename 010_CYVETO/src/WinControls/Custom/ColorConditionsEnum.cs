namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Podmínka barvení řádku gridu (RowColor: barva podle hodnoty řádku, LogicalValue: podle logické hodnoty).
	/// </summary>
	public enum ColorConditionsEnum
	{
		Equal,
		NotEqual,
		Greater,
		GreaterOrEqual,
		Less,
		LessOrEqual,
		Between,
		NotBetween,
		Equal_ValueRow,
		LogicalValue,
		RowColor
	}
}
