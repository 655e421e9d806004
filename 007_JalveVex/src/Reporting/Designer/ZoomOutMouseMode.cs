/*
 * A designer mouse mode that shows a zoom-out cursor and, when the left button is released, has
 * the view controller zoom out at the release point; pressing, moving and painting do nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalveVex.Reporting.View;

namespace JalveVex.Reporting.Designer
{
	internal class ZoomOutMouseMode:DesignerMouseMode
	{
		#region constructor
		public ZoomOutMouseMode()
		{
			cursor = Reporting.View.ReportCursors.ZoomOut;
		}
		#endregion
		public override void MouseDown(MouseModeArgs e)	
		{
		}
		public override void MouseMove(MouseModeArgs e)	
		{
		}
		public override void MouseUp(MouseModeArgs e)	
		{
			if(e.Button == MouseButtons.Left)
				Designer.ViewController.ZoomOut(new Point(e.X,e.Y));
		}
		public override void OnPaint(PaintEventArgs e)	
		{
		}
		#region Clone
		public override DesignerMouseMode Clone()
		{
			ZoomOutMouseMode m = new ZoomOutMouseMode();
			// The clone shares this mode's Designer.
			m.Designer = Designer;
			return m;
		}
		#endregion
	}
}
