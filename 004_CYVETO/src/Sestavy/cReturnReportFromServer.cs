/*
 * Two wrappers build a report object from a DefiniceSestavy by delegating to cPrepareReportObject,
 * either with its own data or with a supplied DataSet. The server-side class is restricted to
 * server use and counts each request on a performance counter. It returns the report, paper size
 * and filter flag together in one NH_Object_String_Bool. The client class returns only the report
 * and keeps the data source, paper size and filter flag in fields, which callers read through
 * properties after the call.
 */
using System.Data;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sestavy;

namespace CYVETO.Sestavy
{        
    [ServerSideAttribute(ServerMode.ServerSideOnly)]
    class cReturnReportFromServer : cBaseForSingl
    {
        public cReturnReportFromServer()
        {
        }

        [MethodSinglAttribute]
        public NH_Object_String_Bool ReturnReportObject(DefiniceSestavy definiceSestavy, string paperSize, bool isFilterOnReport)
        {
            // Passing null sends the call to the branch where cPrepareReportObject obtains the
            // report data itself.
            return ReturnReportObject(definiceSestavy, paperSize, isFilterOnReport, null);
        }

        [MethodSinglAttribute]
        public NH_Object_String_Bool ReturnReportObject(DefiniceSestavy definiceSestavy, string paperSize, bool isFilterOnReport, 
            DataSet dataSource)
        {            
            AvTrace.WriteToTrace("Begin ReturnReportObjectServer", this, definiceSestavy.SessionId.ToString());
            // The counter is incremented before the report is built, so a request is counted even
            // if building it then throws.
            pc_pocetSestav_Increment();

            cPrepareReportObject reportObject = new cPrepareReportObject();
            object sestava = null;
            if (dataSource == null)
                sestava = reportObject.ReturnReportFromDefiniceSestavy(definiceSestavy);
            else
                sestava = reportObject.ReturnReportFromDefiniceSestavy(definiceSestavy, dataSource);
            // The incoming paperSize and isFilterOnReport values are overwritten here, so the
            // caller's arguments never reach the result; only the values from cPrepareReportObject
            // are returned.
            paperSize = reportObject.PaperSize;
            isFilterOnReport = reportObject.IsFilterOnReport;

            AvTrace.WriteToTrace("End ReturnReportObjectServer", this, definiceSestavy.SessionId.ToString());                                    

            NH_Object_String_Bool vysledek = new NH_Object_String_Bool();
            vysledek.Sestava = sestava;
            vysledek.PaperSize = paperSize;
            vysledek.IsFilterOnReport = isFilterOnReport;

            return vysledek;
        }

        private void pc_pocetSestav_Increment()
        {
            // When the counter category has not been set up, counting is skipped rather than
            // failing the request.
            if (AvPerformanceCounterCategory.Pc_pocetSestav != null) AvPerformanceCounterCategory.Pc_pocetSestav.Increment();
        }
    }

    public class cReturnReportFromClient
    {                 
        private DataSet reportDataSource = null;
        /// <summary>
        /// These defaults are what the properties report until ReturnReportObject first completes.
        /// </summary>
        private string paperSize = "A4";
        private bool isFilterOnReport = false;
                
        public cReturnReportFromClient()
        {            
        }

        public object ReturnReportObject(DefiniceSestavy definiceSestavy)
        {
            return ReturnReportObject(definiceSestavy, null);
        }

        public object ReturnReportObject(DefiniceSestavy definiceSestavy, DataSet dataSource)
        {
            AvTrace.WriteToTrace("Begin ReturnReportObjectClient", this, definiceSestavy.SessionId.ToString());

            cPrepareReportObject reportObject = new cPrepareReportObject();
            object sestava = null;
            if (dataSource == null)
            {
                sestava = reportObject.ReturnReportFromDefiniceSestavy(definiceSestavy);
                // The data that cPrepareReportObject loaded itself is kept, so ReportDataSource
                // holds the data the report was built on in both branches.
                reportDataSource = reportObject.ReportDataSource;
            }
            else
            {
                sestava = reportObject.ReturnReportFromDefiniceSestavy(definiceSestavy, dataSource);
                reportDataSource = dataSource;
            }
            
            // Each call replaces the values from the previous call on this instance.
            paperSize = reportObject.PaperSize;
            isFilterOnReport = reportObject.IsFilterOnReport;
            
            AvTrace.WriteToTrace("End ReturnReportObjectClient", this, definiceSestavy.SessionId.ToString());            
            return sestava;
        }

        /// <summary>
        /// A value assigned here is not used to build the report, and the next ReturnReportObject
        /// call replaces it.
        /// </summary>
        public DataSet ReportDataSource
        {
            get { return reportDataSource; }
            set { reportDataSource = value; }
        }

        public string PaperSize
        {
            get { return paperSize; }
            private set { paperSize = value; }
        }

        public bool IsFilterOnReport
        {
            get { return isFilterOnReport; }
            private set { isFilterOnReport = value; }
        }
    }
}
