namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// A band laid out one after another down the page, in the order of SortPriority.
	/// </summary>
	public interface IRegularBand
	{
		int SortPriority { get; }
		void Render();
	}
}
