namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Options of a text search in a rendered document.
	/// </summary>
	public class FindTextOptions
	{
		private bool matchCase = false;

		public FindTextOptions()
		{
		}

		public FindTextOptions(bool matchCase)
		{
			this.matchCase = matchCase;
		}

		public bool MatchCase { get { return matchCase; } set { matchCase = value; } }
	}
}
