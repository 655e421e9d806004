/*
 * Implements the designer's default mouse mode. MouseDown either grabs a resize handle of a
 * selected control or hit-tests the page to change the selection and start a move. MouseMove
 * applies the drag live to the objects, snapped to the grid, and MouseUp records the finished drag
 * as an undo command built from the start values. OnPaint draws the handles that MouseDown tests
 * against.
 */
using System.Drawing;
using System.Windows.Forms;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.CommandModel;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Designer
{
	/// <summary>
	/// The designer's usual mode: a click selects (Shift adds), a drag moves the selection or pulls a handle to resize.
	/// </summary>
	public class SelectMouseMode : DesignerMouseMode
	{
		/// <summary>
		/// Handle radius in screen pixels.
		/// </summary>
		private const float HandleRadius = 4f;
		/// <summary>
		/// Drag state kept from MouseDown to MouseUp; None means no drag is in progress.
		/// </summary>
		private DragMode dragMode = DragMode.None;
		private ReportControl dragControl;
		private Vector start;
		private VectorRect startBounds;
		private Vector startLocation;
		private bool moved = false;

		private Vector PagePoint(MouseModeArgs e)
		{
			return ViewController.ScreenToPage(new Vector(e.X, e.Y));
		}

		private Vector Snap(Vector v)
		{
			Document doc = Designer.Document;
			// Snapping applies only when the document enables it and the step is positive; a zero
			// step means no snapping.
			return doc.SnapToGrid && doc.GridStep > 0 ? v.Quant(doc.GridStep, doc.GridStep) : v;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			Vector p = PagePoint(e);
			start = p;
			moved = false;
			// Converts the screen radius into page units so handles keep their size on screen at
			// any zoom; doubling the zoom scale halves the radius in page units.
			float rad = HandleRadius / (ViewController.Zoom.Scale * DesignerViewController.ScaleFactor);
			ReportControl c;
			DragMode t;
			// Handles are tested before hit testing, so a handle lying over another control still
			// starts a resize.
			if (Designer.Selection.IsControllerPoint(p, out c, out t, rad))
			{
				dragMode = t;
				dragControl = c;
				startBounds = c.Bounds;
				return;
			}
			ReportControl hit = ViewController.GetObjectAt(new Point(e.X, e.Y));
			// On empty area or the page itself the selection is replaced by the page or by
			// nothing, and no drag starts.
			if (hit == null || hit is Page)
			{
				Designer.Selection.Clear();
				Designer.Selection.SelectedObject = hit;
				dragMode = DragMode.None;
			}
			else
			{
				bool add = (e.Modifiers & Keys.Shift) != 0;
				// Shift passes add to Select; clicking an already selected control without Shift
				// only makes it the main one, so the whole group can be dragged.
				if (add || !Designer.Selection.Selection.Contains(hit))
					Designer.Selection.Select(hit, add);
				else
					Designer.Selection.Main = hit;
				dragMode = Designer.Selection.Main != null ? DragMode.Move : DragMode.None;
				if (dragMode == DragMode.Move)
					startLocation = Designer.Selection.Main.Location;
			}
			Designer.UpdateView();
		}

		public override void MouseMove(MouseModeArgs e)
		{
			if (dragMode == DragMode.None)
				return;
			// Delta is measured from the MouseDown point each time, not from the last move, so
			// snapping does not accumulate.
			Vector delta = PagePoint(e) - start;
			if (dragMode == DragMode.Move)
			{
				Designer.Selection.Move(Snap(startLocation + delta));
			}
			else
			{
				VectorRect b = startBounds;
				float left = b.Left, top = b.Top, right = b.Right, bottom = b.Bottom;
				switch (dragMode)
				{
					// e.g. ReSizeBR on bounds from (1, 1) to (5, 4) with delta (2, -1) gives right
					// 7 and bottom 3.
					case DragMode.ReSizeTL: left += delta.X; top += delta.Y; break;
					case DragMode.ReSizeT: top += delta.Y; break;
					case DragMode.ReSizeTR: right += delta.X; top += delta.Y; break;
					case DragMode.ReSizeL: left += delta.X; break;
					case DragMode.ReSizeR: right += delta.X; break;
					case DragMode.ReSizeBL: left += delta.X; bottom += delta.Y; break;
					case DragMode.ReSizeB: bottom += delta.Y; break;
					case DragMode.ReSizeBR: right += delta.X; bottom += delta.Y; break;
				}
				// A drag that would leave width or height at 1 page unit or less is ignored and
				// the last valid bounds stay.
				if (right - left > 1 && bottom - top > 1)
				{
					Vector tl = Snap(new Vector(left, top));
					Vector br = Snap(new Vector(right, bottom));
					dragControl.Bounds = new VectorRect(tl, br - tl);
				}
			}
			// Any move after the press, even back to the start, counts as a change for MouseUp.
			moved = true;
			Designer.InvalidateView();
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (dragMode == DragMode.None)
				return;
			// A click without movement records nothing.
			if (moved)
			{
				if (dragMode == DragMode.Move)
				{
					ReportControl main = Designer.Selection.Main;
					// The objects are already in place; the main control's delta gives each
					// selected control's old location as current minus delta.
					Vector delta = main.Location - startLocation;
					CompositeCommand cmd = new CompositeCommand();
					foreach (ReportControl c in Designer.Selection.MainSelection)
						cmd.Commands.Add(new ChangePropertyCommand(c, "Location", c.Location, c.Location - delta));
					Designer.AddCommand(cmd);
				}
				else
					Designer.AddCommand(new ChangePropertyCommand(dragControl, "Bounds", dragControl.Bounds, startBounds));
			}
			dragMode = DragMode.None;
			Designer.UpdateView();
		}

		/// <summary>
		/// Marks the selected controls with handles at their corners and side centres.
		/// </summary>
		public override void OnPaint(PaintEventArgs e)
		{
			foreach (ReportControl c in Designer.Selection.Selection)
			{
				// Pages and selected controls on other pages get no handles.
				if (c is Page || c.Page != Designer.CurrentPage)
					continue;
				VectorRect r = ViewController.ObjectBounds2Screen(c);
				Brush brush = c == Designer.Selection.Main ? Brushes.Black : Brushes.Gray;
				Vector[] points = { r.TopLeft, r.TopCenter, r.TopRight, r.LeftCenter, r.RightCenter, r.BottomLeft, r.BottomCenter, r.BottomRight };
				foreach (Vector v in points)
					e.Graphics.FillRectangle(brush, v.X - 3, v.Y - 3, 6, 6);
				using (Pen pen = new Pen(Color.Gray))
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
				}
			}
		}

		public override DesignerMouseMode Clone()
		{
			// A fresh instance with no drag state, bound to the same designer.
			SelectMouseMode m = new SelectMouseMode();
			m.Designer = Designer;
			return m;
		}
	}
}
