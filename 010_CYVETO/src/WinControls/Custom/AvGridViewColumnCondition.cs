namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Podmínka hodnoty sloupce gridu (pro barvení a zákaz editace buněk).
	/// </summary>
	public enum AvGridViewColumnCondition
	{
		None,
		Equal,
		NotEqual,
		Greater,
		GreaterOrEqual,
		Less,
		LessOrEqual,
		Between,
		NotBetween,
		NONE = None,
		EQUAL_TO = Equal,
		NOT_EQUAL_TO = NotEqual,
		GREATER_THAN = Greater,
		GREATER_THAN_OR_EQUAL_TO = GreaterOrEqual,
		LESS_THAN = Less,
		LESS_THAN_OR_EQUAL_TO = LessOrEqual,
		BETWEEN = Between,
		NOT_BETWEEN = NotBetween
	}
}
