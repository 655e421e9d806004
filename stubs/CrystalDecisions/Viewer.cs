// Stand-in for the Crystal Reports viewer (CrystalDecisions.Windows.Forms): a plain panel that shows which
// report it holds and raises no drill or zoom events of its own.
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public delegate void ExceptionEventHandler(object source, ExceptionEventArgs e);
    public delegate void DrillEventHandler(object source, DrillEventArgs e);
    public delegate void DrillSubreportEventHandler(object source, DrillSubreportEventArgs e);
    public delegate void ZoomEventHandler(object source, ZoomEventArgs e);

    public class ExceptionEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
        public bool Handled { get; set; }
    }

    public class DrillEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class DrillSubreportEventArgs : EventArgs
    {
        public string NewSubreportName { get; set; }
        public bool Handled { get; set; }
    }

    public class ZoomEventArgs : EventArgs
    {
        public int CurrentZoomFactor { get; set; }
        public int NewZoomFactor { get; set; }
        public bool Handled { get; set; }
    }

    public class CrystalReportViewer : UserControl
    {
        private object reportSource;
        private int zoomFactor = 100;
        private readonly Label popis = new Label();

        public event ExceptionEventHandler HandleException;
        public event DrillEventHandler Drill;
        public event DrillSubreportEventHandler DrillDownSubreport;
        public event ZoomEventHandler ViewZoom;

        public CrystalReportViewer()
        {
            popis.Dock = DockStyle.Fill;
            popis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Controls.Add(popis);
        }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                ReportDocument rd = value as ReportDocument;
                popis.Text = rd != null && rd.FileName != null ? System.IO.Path.GetFileName(rd.FileName) : "";
            }
        }

        public int ActiveViewIndex { get; set; }
        public bool DisplayGroupTree { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowCloseButton { get; set; }
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }

        public int GetCurrentPageNumber() { return 1; }

        public void Zoom(int factor)
        {
            zoomFactor = factor;
        }
    }
}
