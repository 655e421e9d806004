/*
 * Base of the designer's mouse modes: ReportDesigner forwards view mouse events and painting to
 * the active mode, and sets Designer and reads Cursor when a mode is assigned.
 */
using System.Windows.Forms;
using JalveVex.Reporting.View;

namespace JalveVex.Reporting.Designer
{
	/// <summary>
	/// What the mouse does in the designer view (select, add, zoom ...).
	/// </summary>
	public abstract class DesignerMouseMode
	{
		protected Cursor cursor = Cursors.Default;
		private ReportDesigner designer;

		public ReportDesigner Designer { get { return designer; } set { designer = value; } }

		/// <summary>
		/// Read through the designer each time, because the designer creates a new view controller
		/// for each attached template.
		/// </summary>
		internal DesignerViewController ViewController { get { return designer.ViewController; } }

		public Cursor Cursor { get { return cursor; } }

		public abstract void MouseDown(MouseModeArgs e);
		public abstract void MouseMove(MouseModeArgs e);
		public abstract void MouseUp(MouseModeArgs e);
		public abstract void OnPaint(PaintEventArgs e);
		public abstract DesignerMouseMode Clone();
	}
}
