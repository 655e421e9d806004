namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Paper sizes of a page; the values index the size table of Page (Custom reads CustomSize).
	/// </summary>
	public enum PaperKind
	{
		A0,
		A1,
		A2,
		A3,
		A4,
		d6_4X6_2,
		d6_6X9_3,
		Letter,
		Legal,
		Tabloid,
		Custom
	}
}
