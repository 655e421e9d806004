// Stand-in for the Crystal Reports viewer (CrystalDecisions.Windows.Forms): below a strip where the viewer's own
// toolbar would be, the name of the report it holds and its data as a read-only table; it raises no drill or zoom
// events of its own.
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
        private readonly DataGridView data = new DataGridView();

        /// <summary>
        /// Never raised here; Crystal's viewer raises them on errors, drill-downs and zoom changes.
        /// </summary>
        public event ExceptionEventHandler HandleException;
        public event DrillEventHandler Drill;
        public event DrillSubreportEventHandler DrillDownSubreport;
        public event ZoomEventHandler ViewZoom;

        public CrystalReportViewer()
        {
            data.Dock = DockStyle.Fill;
            data.ReadOnly = true;
            data.AllowUserToAddRows = false;
            popis.Dock = DockStyle.Top;
            popis.Height = 24;
            popis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Controls.Add(data);
            Controls.Add(popis);
            Padding = new Padding(0, 30, 0, 0);
        }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                ReportDocument rd = value as ReportDocument;
                popis.Text = rd != null && rd.FileName != null ? System.IO.Path.GetFileName(rd.FileName) : "";
                object zdroj = rd == null ? null : rd.DataSourceObject;
                data.DataSource = zdroj is System.Data.DataSet && ((System.Data.DataSet)zdroj).Tables.Count > 0 ? ((System.Data.DataSet)zdroj).Tables[0] : zdroj as System.Data.DataTable;
            }
        }

        public int ActiveViewIndex { get; set; }
        public bool DisplayGroupTree { get; set; }
        /// <summary>
        /// Only stored; no toolbar is drawn, so unlike Crystal's viewer these flags show or hide
        /// nothing.
        /// </summary>
        public bool ShowRefreshButton { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowCloseButton { get; set; }
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }

        /// <summary>
        /// Always 1 here; Crystal's viewer gives the page on display.
        /// </summary>
        public int GetCurrentPageNumber() { return 1; }

        public void Zoom(int factor)
        {
            // Only stored; the view does not rescale as it does in Crystal's viewer.
            zoomFactor = factor;
        }
    }
}
