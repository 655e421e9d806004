namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Band rendered once for each record of its data band (once on a page).
	/// </summary>
	public class DetailBase : RegularBand
	{
		public override int SortPriority { get { return 2; } }
	}
}
