using System;

namespace JalveVex.Reporting.Components
{
	/// <summary>
	/// A click on a hyperlink of a shown report.
	/// </summary>
	public class HyperlinkEventArgs : EventArgs
	{
		private string hyperlink;

		public HyperlinkEventArgs(string hyperlink)
		{
			this.hyperlink = hyperlink;
		}

		public string Hyperlink { get { return hyperlink; } }
	}
}
