/*
 * A designer mouse mode that zooms while the left button is dragged vertically, keeping the point
 * where the drag began as the fixed zoom center.
 */
using System.Drawing;
using System.Windows.Forms;
using JalveVex.Reporting.View;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Designer
{
	/// <summary>
	/// Summary description for DynamicZoomMouseMode.
	/// </summary>
	internal class DynamicZoomMouseMode: DesignerMouseMode
	{
		private int dragStartX;
		private int dragStartY;
		 
		private int dragZoomX;
		private int dragZoomY;
		private bool dragView=false;

		public DynamicZoomMouseMode()
		{
			cursor=ReportCursors.DynamicZoom;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if(e.Button==MouseButtons.Left)
			{
				dragView=true;
				dragStartX=e.X;
				dragStartY=e.Y;
				
				dragZoomX=e.X;
				dragZoomY=e.Y;
			}
		}

		public override void MouseMove(MouseModeArgs e)
		{
			if(dragView)
			{
				// Each move scales the zoom by 1 + dy/50, where dy is the upward distance since
				// the previous move. Dragging up 10 pixels multiplies the scale by 1.2, and
				// dragging down 10 multiplies it by 0.8. The start point resets after each move,
				// so successive steps compound.
				ViewController.ChangeZoom(new Point(dragZoomX,dragZoomY),
					ViewController.Zoom.Scale*(1.0f+(float)(dragStartY-e.Y)/50.0f));
				dragStartX=e.X;
				dragStartY=e.Y;
				Designer.UpdateView();
			}
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if(dragView)
			{
				dragView=false;
			}
		}

		public override void OnPaint(PaintEventArgs e)
		{
		}
		public override DesignerMouseMode Clone()
		{
			DynamicZoomMouseMode mode=new DynamicZoomMouseMode();
			mode.Designer=Designer;
			return mode;
		}
	}
}
