using System.IO;

using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Export;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.Export.Graph
{
	/// <summary>
	/// Zprostředkovává export sestavy do GDI+ podporovaných formátů vracejících Bitmapu.
	/// </summary>
	public abstract class ImageExportFilter : ExportFilter
	{
		public ImageExportFilter()
		{
		}

		// jak je ukládáno více stránek pokud si uživatel v dialogu zadá jedno jméno
		private void DoExport(Document document, string fileName)
		{
			int index = 1;

			foreach(Page page in document.Pages)
			{
				string exportedPageName = Path.GetFileNameWithoutExtension(fileName) + "_"
					+ (index++) + "." + GetFilterFileExtension();

				// GetDirectoryName returns null for a root path; the empty string then makes the
				// path relative to the current directory.
				ExportPage(page, Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty, exportedPageName));
			}
		} // DoExport()

		protected abstract void ExportPage(Page page, string fileName);
		/// <summary>
		/// showDialog is ignored; the export always runs without a dialog.
		/// </summary>
		public override void Export(Document document, string fileName, bool showDialog)
		{
			DoExport(document, fileName);
		}
		public override void ShowDialog()
		{
		}
	} // ImageExportFilter
} // namespace
