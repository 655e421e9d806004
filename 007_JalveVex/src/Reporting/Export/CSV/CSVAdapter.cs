using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.CSV
{
	/// <summary>
	/// Writes one report control into a CSV file.
	/// </summary>
	public abstract class CSVAdapter
	{
		private ReportControl control;

		protected CSVAdapter(ReportControl control)
		{
			this.control = control;
		}

		public ReportControl Control { get { return control; } }

		public abstract void Render(CSVFile file);
	}
}
