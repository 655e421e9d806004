/*
 * Prepares a report object either through the server proxy or the client class, chosen by the
 * definition's SideProcessing, and keeps the resulting data source, paper size and filter flag for
 * callers to read afterwards. On the server path the current paper size and filter flag are also
 * sent, so values left by one call feed the next.
 */
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.Sestavy
{
    /// <summary>
    /// Priprava sestavy pro okna nahledu a tisku: na aplikacnim serveru (SideProcessing ServerActivated, pres
    /// cReturnReportFromServer_Proxy; sestava se vraci vyexportovana), jinak na klientovi (cReturnReportFromClient).
    /// Pamatuje si zdroj dat, format papiru a zda je na sestave filtr.
    /// </summary>
    public class ReturnReport
    {
        private DataSet reportDataSource = null;
        /// <summary>
        /// A4 and no filter apply until the first call replaces them.
        /// </summary>
        private string paperSize = "A4";
        private bool isFilterOnReport = false;

        public object ReturnReportObject(DefiniceSestavy definiceSestavy)
        {
            return ReturnReportObject(definiceSestavy, null);
        }

        public object ReturnReportObject(DefiniceSestavy definiceSestavy, DataSet dataSource)
        {
            if (definiceSestavy.SideProcessing.Equals(ReportUtility.SideProcessings.ServerActivated))
            {
                // Without data the server gets only the definition and settings; with data the
                // dataset is sent too.
                NH_Object_String_Bool vysledek = dataSource == null
                    ? cReturnReportFromServer_Proxy.ReturnReportObject(definiceSestavy, paperSize, isFilterOnReport)
                    : cReturnReportFromServer_Proxy.ReturnReportObject(definiceSestavy, paperSize, isFilterOnReport, dataSource);
                // The server path keeps the caller's data source, null when none was given, while
                // the client path takes whatever the client class reports.
                reportDataSource = dataSource;
                paperSize = vysledek.PaperSize;
                isFilterOnReport = vysledek.IsFilterOnReport;
                return vysledek.Sestava;
            }

            cReturnReportFromClient klient = new cReturnReportFromClient();
            object sestava = klient.ReturnReportObject(definiceSestavy, dataSource);
            reportDataSource = klient.ReportDataSource;
            paperSize = klient.PaperSize;
            isFilterOnReport = klient.IsFilterOnReport;
            return sestava;
        }

        public DataSet ReportDataSource
        {
            get { return reportDataSource; }
            set { reportDataSource = value; }
        }

        public string PaperSize
        {
            get { return paperSize; }
        }

        public bool IsFilterOnReport
        {
            get { return isFilterOnReport; }
        }
    }
}
