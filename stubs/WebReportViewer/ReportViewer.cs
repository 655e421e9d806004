// Stand-in for WebReportViewer.dll: the browser-hosted control of the web viewer. It loads the rendered
// document (.rsd) from DocumentUrl (the viewer page's "?guid=...&format=rsd" address) and shows it.
using System.IO;
using System.Net;
using System.Windows.Forms;
using JalveVex.Basics.Serialization;
using JalveVex.Reporting.DOM;

namespace WebReportViewer
{
	public class ReportViewer : UserControl
	{
		private JalveVex.Reporting.View.ReportViewer viewer = new JalveVex.Reporting.View.ReportViewer();
		private string documentUrl = string.Empty;

		public ReportViewer()
		{
			viewer.Dock = DockStyle.Fill;
			Controls.Add(viewer);
		}

		/// <summary>
		/// Address of the rendered document; setting it loads and shows the document.
		/// </summary>
		public string DocumentUrl
		{
			get { return documentUrl; }
			set
			{
				documentUrl = value;
				if (!string.IsNullOrEmpty(value))
					viewer.Document = Load(value);
			}
		}

		public Document Document { get { return viewer.Document; } }

		private static Document Load(string url)
		{
			using (WebClient client = new WebClient())
			{
				byte[] data = client.DownloadData(url);
				return (Document)new XmlSerializationManager().DeSerialize(new MemoryStream(data));
			}
		}
	}
}
