using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.ExcelXML.Adapters
{
	/// <summary>
	/// Controls without text take no cell.
	/// </summary>
	public class ReportControlExcelXMLAdapter : ExcelXMLAdapter
	{
		public ReportControlExcelXMLAdapter(ReportControl control) : base(control)
		{
		}

		public override void Render(ExcelXMLFile file)
		{
		}
	}
}
