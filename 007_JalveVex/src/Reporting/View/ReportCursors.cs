using System.Windows.Forms;

namespace JalveVex.Reporting.View
{
	/// <summary>
	/// Mouse cursors of the view modes (standard cursors; the library ships no cursor images).
	/// </summary>
	public class ReportCursors
	{
		private ReportCursors()
		{
		}

		public static Cursor ZoomIn { get { return Cursors.Cross; } }
		public static Cursor ZoomOut { get { return Cursors.Cross; } }
		public static Cursor DynamicZoom { get { return Cursors.SizeNS; } }
		public static Cursor WindowZoom { get { return Cursors.Cross; } }
		public static Cursor Pan { get { return Cursors.Hand; } }
	}
}
