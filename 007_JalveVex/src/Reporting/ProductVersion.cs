namespace JalveVex.Reporting
{
	/// <summary>
	/// Edition of the library that the licence key unlocks.
	/// </summary>
	public enum ProductVersion
	{
		Trial,
		Lite,
		Standard,
		Professional
	}
}
