/*
 * Adapts the untyped IShowReport calls to the WinForms report code. The list and the agenda arrive
 * as object and are cast to ISeznamSCudlySeVsemaVlastnostma and PraAgenda. ShowReport.ReportGrid
 * or TiskHistorie then gets every other argument unchanged.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// Tisk seznamu a historie pro CYVETOAplication (WinForms: Report.ShowReport).
	/// </summary>
	public class WinShowReport : CYVETO.Prizpusobeni.IShowReport
	{
		public void ReportGrid(object avSeznamSCudly, object agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce,
			bool bOrientationPortrail, bool bZobrazitMoznosti, DataSet dataSource, bool bgrid, string ceskyVyraz, string jmenoSestavy,
			string titulek, string titulekPopis, EventHandler poTisku, string[] summaryFields)
		{
			// These are direct casts, so an object of another type throws InvalidCastException
			// before any report code runs.
			CYVETO.WinControls.Report.ShowReport.ReportGrid((ISeznamSCudlySeVsemaVlastnostma)avSeznamSCudly, (PraAgenda)agenda, sReportFileName,
				bGeneralTemplate, bZobrazitVsechnySloupce, bOrientationPortrail, bZobrazitMoznosti, dataSource, bgrid, ceskyVyraz, jmenoSestavy,
				titulek, titulekPopis, poTisku, summaryFields);
		}

		public void TiskHistorie(object agenda, string procName, string historicObjectTable, string popisObjektu, string uid, string nazevObjektu)
		{
			// The agenda is cast the same way as in ReportGrid, so an argument of another type
			// throws here.
			CYVETO.WinControls.Report.ShowReport.TiskHistorie((PraAgenda)agenda, procName, historicObjectTable, popisObjektu, uid, nazevObjektu);
		}
	}
}
