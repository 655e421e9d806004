/*
 * Lets the user drag a rectangle in the designer with the left button and zooms the view to it on
 * release. MouseDown records the start corner, MouseMove tracks the opposite corner and
 * invalidates the view so OnPaint draws the dotted rectangle, and MouseUp ends the drag and passes
 * the rectangle to ZoomWindow. The dragView flag links these calls: without a left-button press,
 * the other handlers do nothing.
 */
using System.Windows.Forms;
using System.Drawing;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.View;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.Designer {
    /// <summary>
    /// Implements the window zoom mode of design.
    /// </summary>
    internal class WindowZoomMouseMode: DesignerMouseMode {

        public WindowZoomMouseMode() {
            cursor = ReportCursors.WindowZoom;
        }


        /// <summary>
        /// True from a left-button press until the next MouseUp.
        /// </summary>
        bool dragView = false;
        int dragStartX;
        int dragStartY;
        int dragZoomX;
        int dragZoomY;

        public override void MouseDown(MouseModeArgs e) {
            if (e.Button==MouseButtons.Left) {
                dragView = true;
                dragStartX = e.X;
                dragStartY = e.Y;
                dragZoomX = e.X;
                dragZoomY = e.Y;
            }
        }
        

        public override void MouseMove(MouseModeArgs e) {
            if (dragView) {
                dragZoomX = e.X;
                dragZoomY = e.Y;
                Designer.InvalidateView();
            }
        }

        private Rectangle ZoomRectangle() {
            // Width and height are signed, current minus start, so dragging up or left gives
            // negative values before PositiveRectangle is applied.
            VectorRect rect=new VectorRect((float)dragStartX, (float)dragStartY, (float)dragZoomX - dragStartX, (float)dragZoomY - dragStartY);
            return (Rectangle)rect.PositiveRectangle();
        }


        public override void MouseUp(MouseModeArgs e) {
            if (dragView) {
                dragView = false;
                Rectangle zoomRect=ZoomRectangle();
                // A click without movement gives a zero-size rectangle and causes no zoom.
                if ((zoomRect.Width>0)&&(zoomRect.Height>0))
                    Designer.ViewController.ZoomWindow(zoomRect);
            }
        }


        public override void OnPaint(PaintEventArgs e) {
            if (dragView) {
                Pen pen=new Pen(Color.Black);
                pen.DashStyle=System.Drawing.Drawing2D.DashStyle.Dot;
                e.Graphics.DrawRectangle(pen, ZoomRectangle());
            }
        }


        /// <summary>
        /// The copy shares the same designer but starts with no drag in progress.
        /// </summary>
        public override DesignerMouseMode Clone() {
            WindowZoomMouseMode wz = new WindowZoomMouseMode();
            wz.Designer = Designer;
            return wz;
        }
    }
}
