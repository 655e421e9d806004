using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.Excel
{
	/// <summary>
	/// Writes one report control into the cells of an Excel workbook.
	/// </summary>
	public abstract class ExcelAdapter
	{
		private ReportControl control;

		protected ExcelAdapter(ReportControl control)
		{
			this.control = control;
		}

		public ReportControl Control { get { return control; } }

		public abstract void Render(ExcelFile file);
	}
}
