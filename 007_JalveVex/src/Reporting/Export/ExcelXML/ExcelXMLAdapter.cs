using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.ExcelXML
{
	/// <summary>
	/// Writes one report control into the cells of a SpreadsheetML file.
	/// </summary>
	public abstract class ExcelXMLAdapter
	{
		private ReportControl control;

		protected ExcelXMLAdapter(ReportControl control)
		{
			this.control = control;
		}

		public ReportControl Control { get { return control; } }

		public abstract void Render(ExcelXMLFile file);
	}
}
