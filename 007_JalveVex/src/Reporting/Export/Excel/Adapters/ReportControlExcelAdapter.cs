 
/*
 * Adapts a generic ReportControl for Excel export through the ExcelAdapter base, and its Render
 * override leaves the ExcelFile unchanged.
 */
using JalveVex.Basics.Drawing;
using JalveVex.Reporting;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.Excel.Adapters
{
	/// <summary>
	/// Summary description for ReportControlExcelAdapter.
	/// </summary>
	public class ReportControlExcelAdapter : ExcelAdapter
	{
		public ReportControlExcelAdapter(ReportControl control)
			: base(control)
		{
		}
		public override void Render(ExcelFile file)
		{
		}
	}
}
