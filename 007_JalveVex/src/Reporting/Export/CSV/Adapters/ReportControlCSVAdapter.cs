using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.CSV.Adapters
{
	/// <summary>
	/// Controls without text write nothing.
	/// </summary>
	public class ReportControlCSVAdapter : CSVAdapter
	{
		public ReportControlCSVAdapter(ReportControl control) : base(control)
		{
		}

		public override void Render(CSVFile file)
		{
		}
	}
}
