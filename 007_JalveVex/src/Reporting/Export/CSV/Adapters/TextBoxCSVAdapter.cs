using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.CSV.Adapters
{
	/// <summary>
	/// A text box writes its text at its place on the page.
	/// </summary>
	public class TextBoxCSVAdapter : CSVAdapter
	{
		public TextBoxCSVAdapter(ReportControl control) : base(control)
		{
		}

		public override void Render(CSVFile file)
		{
			TextBox t = (TextBox)Control;
			file.AddText(t.PageBounds, t.Text);
		}
	}
}
