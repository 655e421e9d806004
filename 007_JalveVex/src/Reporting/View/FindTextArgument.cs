using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.View
{
	/// <summary>
	/// What to find in a shown document.
	/// </summary>
	public class FindTextArgument
	{
		private string text;
		private FindTextOptions options;

		public FindTextArgument(string text, FindTextOptions options)
		{
			this.text = text;
			this.options = options;
		}

		public string Text { get { return text; } }
		public FindTextOptions Options { get { return options; } }
	}
}
