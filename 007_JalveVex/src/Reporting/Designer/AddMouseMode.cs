/*
 * A designer mouse mode that adds a control of a given type. MouseDown creates the control, finds
 * the container under the point and adds it at once. MouseMove then sizes it while the button is
 * held. MouseUp records an AddCommand for the control, selects it and switches the designer back
 * to SelectMouseMode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.CommandModel;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.Designer
{
	/// <summary>
	/// Adds a control of the chosen type: a click puts it in the container under the mouse, a drag sizes it.
	/// </summary>
	public class AddMouseMode : DesignerMouseMode
	{
		private Type controlType;
		protected ReportControl newObject;
		private JalveVex.Reporting.DOM.IContainerControl parent;
		private Vector start;
		private bool dragging = false;

		public AddMouseMode(Type controlType)
		{
			this.controlType = controlType;
			cursor = Cursors.Cross;
		}

		public Type ControlType { get { return controlType; } }

		private Vector PagePoint(MouseModeArgs e)
		{
			Vector p = ViewController.ScreenToPage(new Vector(e.X, e.Y));
			Document doc = Designer.Document;
			// Snapping rounds the point to the grid step on both axes. It happens only when
			// snapping is on and the step is positive.
			if (doc.SnapToGrid && doc.GridStep > 0)
				p = p.Quant(doc.GridStep, doc.GridStep);
			return p;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button != MouseButtons.Left || Designer.CurrentPage == null)
				return;
			start = PagePoint(e);
			ReportControl control = (ReportControl)Activator.CreateInstance(controlType);
			control.Name = Designer.CreateName(controlType);
			control.Location = start;
			// A section starts at the full page width and a height of 300. Any other control
			// starts at 600 by 150.
			control.Size = control is Section ? new Vector(Designer.CurrentPage.Size.Width, 300) : new Vector(600, 150);
			parent = Designer.CurrentPage.FindParent(control);
			// Both the container and the new control must accept each other. Otherwise newObject
			// stays null and dragging stays false, so MouseMove and MouseUp do nothing.
			if (parent == null || !parent.IsValidChild(control) || !control.IsValidParent((ReportControl)parent))
			{
				newObject = null;
				return;
			}
			control.InitNew();
			parent.Controls.Add(control);
			// PageLocation is set after the control joins its parent, so the page point is applied
			// with that parent in place.
			control.PageLocation = start;
			newObject = control;
			dragging = true;
			Designer.InvalidateView();
		}

		public override void MouseMove(MouseModeArgs e)
		{
			if (!dragging || newObject == null)
				return;
			// The size runs from the press point to the snapped mouse point. For example, a start
			// of (100,100) and a mouse at (700,250) give 600 by 150. Dragging up or to the left
			// gives a zero or negative extent, which is ignored.
			Vector size = PagePoint(e) - start;
			if (size.X > 0 && size.Y > 0)
			{
				if (newObject is Section)
					size.X = newObject.Size.Width;
				newObject.Size = size;
				Designer.InvalidateView();
			}
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (!dragging)
				return;
			dragging = false;
			if (newObject == null)
				return;
			// The control is already in the collection from MouseDown. The command records it
			// together with the collection and its index there.
			int index = parent.Controls.IndexOf(newObject);
			Designer.AddCommand(new AddCommand(newObject, parent.Controls, index));
			Designer.Selection.Select(newObject);
			Designer.MouseMode = new SelectMouseMode();
			Designer.UpdateView();
		}

		public override void OnPaint(PaintEventArgs e)
		{
		}

		/// <summary>
		/// The clone shares the control type and the designer, but it starts with no drag state and
		/// no new object.
		/// </summary>
		public override DesignerMouseMode Clone()
		{
			AddMouseMode m = new AddMouseMode(controlType);
			m.Designer = Designer;
			return m;
		}
	}
}
