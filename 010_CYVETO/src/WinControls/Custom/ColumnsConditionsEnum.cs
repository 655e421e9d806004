namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Podmínka, za které je sloupec v řádku jen pro čtení (CAN_SHOW_LIST2: hodnota je v seznamu, CONTAINS2: obsahuje text).
	/// </summary>
	public enum ColumnsConditionsEnum
	{
		None,
		Equal,
		Equals = Equal,
		NotEqual,
		Greater,
		GreaterOrEqual,
		Less,
		LessOrEqual,
		Between,
		NotBetween,
		CAN_SHOW_LIST2,
		CONTAINS2
	}
}
