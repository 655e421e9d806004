using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVex.Basics;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// A visual control holding child controls; children are placed relative to it.
	/// </summary>
	public class ContainerControl : VisualControl, IContainerControl
	{
		private ReportControlCollection controls;

		public ContainerControl()
		{
			controls = new ReportControlCollection(this);
		}

		[Browsable(false)]
		[Stored(StoredModes.Entity)]
		public ReportControlCollection Controls
		{
			get { return controls; }
		}

		public virtual bool IsValidChild(ReportControl c)
		{
			return !(c is Section);
		}

		public override ReportControl ControlByName(string controlName)
		{
			if (Name == controlName)
				return this;
			foreach (ReportControl c in controls)
			{
				ReportControl found = c.ControlByName(controlName);
				if (found != null)
					return found;
			}
			return null;
		}

		public override bool FindText(string pattern, FindTextOptions options)
		{
			foreach (ReportControl c in controls)
				if (c.FindText(pattern, options))
					return true;
			return false;
		}

		/// <summary>
		/// The point is in the parent's coordinates; children are tested topmost first.
		/// </summary>
		public override ReportControl ControlAt(PointF point)
		{
			if (!Bounds.Contains(point))
				return null;
			PointF pt = new PointF(point.X - Location.X, point.Y - Location.Y);
			for (int i = controls.Count - 1; i >= 0; i--)
			{
				ReportControl result = controls[i].ControlAt(pt);
				if (result != null)
					return result;
			}
			return this;
		}

		/// <summary>
		/// The innermost container that covers the control's page location and accepts it.
		/// </summary>
		public override IContainerControl FindParent(ReportControl c)
		{
			if (c == this || !PageBounds.Contains(c.PageLocation))
				return null;
			for (int i = controls.Count - 1; i >= 0; i--)
			{
				if (controls[i] == c)
					continue;
				IContainerControl parent = controls[i].FindParent(c);
				if (parent != null)
					return parent;
			}
			return IsValidChild(c) ? this : null;
		}

		protected override void OnPaint(PaintArguments args)
		{
			base.OnPaint(args);
			PaintChildren(args);
		}

		/// <summary>
		/// Paints the children, each with the graphics moved to its location.
		/// </summary>
		protected void PaintChildren(PaintArguments args)
		{
			Graphics g = args.Graphics;
			foreach (ReportControl c in controls)
			{
				if (!c.Visible && Document != null && !Document.IsTemplate)
					continue;
				GraphicsState state = g.Save();
				g.TranslateTransform(c.Location.X, c.Location.Y);
				c.Paint(args);
				g.Restore(state);
			}
		}

		/// <summary>
		/// Prepares the visible children (Generate, height) and stretches those that grow to the bottom.
		/// </summary>
		protected float PrepareChildren(float minHeight)
		{
			float height = minHeight;
			foreach (ReportControl c in controls)
			{
				if (c is Section)
					continue;
				c.Prepare();
				if (c.Visible)
					height = System.Math.Max(height, c.Location.Y + c.RenderHeight);
			}
			foreach (ReportControl c in controls)
				if (!(c is Section) && c.Visible)
					c.GrowRenderHeight(height);
			return height;
		}

		/// <summary>
		/// Renders the visible children that are not sections onto the production page.
		/// </summary>
		protected void RenderChildren()
		{
			foreach (ReportControl c in controls)
			{
				if (!(c is Section) && c.Visible)
					c.Render();
			}
		}
	}
}
