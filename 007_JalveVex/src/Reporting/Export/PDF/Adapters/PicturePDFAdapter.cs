/*
 * Adapts a picture report control for PDF export by passing it to the BoxPDFAdapter base and
 * overriding Render.
 */
using System.Drawing.Imaging;

using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Export.PDF.Adapters {
	/// <summary>
	/// Adapter for <see cref="JalveVex.Reporting.DOM.Picture"/> ReportControl
	/// </summary>
	public class PicturePDFAdapter : BoxPDFAdapter {
		/// <summary>
		/// The control is passed unchanged to the base adapter.
		/// </summary>
		public PicturePDFAdapter(ReportControl control) : base(control) {
		}

		public override void Render(PdfFile file) {
		}
	}
}
