/*
 * A WinForms viewer for a rendered document. A toolbar, two scroll bars and a paint surface all
 * work through one view controller. The controller is single-page or continuous and is rebuilt
 * whenever the document or the mode changes. The controller raises NeedInvalidate, and the viewer
 * then refreshes the page label and scroll bars and repaints. Clicks become control hits, and text
 * search moves forward from the current page. Printing goes to a report generator.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.View
{
	/// <summary>
	/// Shows a rendered document: pages one by one or one under another, with paging, zoom,
	/// text search and hyperlink clicks.
	/// </summary>
	[ToolboxBitmap(typeof(ReportViewer))]
	public class ReportViewer : UserControl
	{
		private Document document;
		/// <summary>
		/// The controller is null when there is no document or it has no pages. Every action goes
		/// through Do, so buttons, the wheel and the scroll bars do nothing then.
		/// </summary>
		private StandardViewController controller;
		private bool continuous = true;
		private PaintBox view = new PaintBox();
		private HScrollBar hScroll = new HScrollBar();
		private VScrollBar vScroll = new VScrollBar();
		private ToolStrip toolStrip = new ToolStrip();
		private ToolStripLabel pageLabel = new ToolStripLabel();

		public event EventHandler<ReportViewEventArgs> ControlClick;
		public event EventHandler<FindEventArgs> TextFound;

		public ReportViewer()
		{
			view.Dock = DockStyle.Fill;
			view.BackColor = SystemColors.AppWorkspace;
			hScroll.Dock = DockStyle.Bottom;
			vScroll.Dock = DockStyle.Right;
			toolStrip.Dock = DockStyle.Top;
			toolStrip.Items.Add("|<", null, delegate { Do(c => c.PageHome()); });
			toolStrip.Items.Add("<", null, delegate { Do(c => c.PageUp()); });
			toolStrip.Items.Add(pageLabel);
			toolStrip.Items.Add(">", null, delegate { Do(c => c.PageDown()); });
			toolStrip.Items.Add(">|", null, delegate { Do(c => c.PageEnd()); });
			toolStrip.Items.Add(new ToolStripSeparator());
			toolStrip.Items.Add("+", null, delegate { Do(c => c.ZoomIn()); });
			toolStrip.Items.Add("-", null, delegate { Do(c => c.ZoomOut()); });
			// These two buttons set the zoom to fit the page width and the whole page. The next
			// button toggles continuous mode.
			toolStrip.Items.Add("Šířka", null, delegate { Do(c => c.Zoom = new Zoom(ZoomMode.PageWidth, 1f)); });
			toolStrip.Items.Add("Stránka", null, delegate { Do(c => c.Zoom = new Zoom(ZoomMode.WholePage, 1f)); });
			// Toggling rebuilds the controller from the document. The code passes none of the old
			// controller's page or zoom to the new one.
			toolStrip.Items.Add("Souvisle", null, delegate { Continuous = !Continuous; });
			Controls.Add(view);
			Controls.Add(vScroll);
			Controls.Add(hScroll);
			Controls.Add(toolStrip);
			view.Paint += new PaintEventHandler(ViewPaint);
			// The controller lays pages out for the visible area, so each resize hands it the new
			// client size.
			view.Resize += delegate { if (controller != null) controller.ClientSize = view.ClientSize; };
			view.MouseWheel += delegate (object s, MouseEventArgs e) { Do(c => c.MouseWheel(e.Delta > 0)); };
			view.MouseDown += new MouseEventHandler(ViewMouseDown);
			// The scroll bars only push the user's position into the controller. Their range is
			// set back in ControllerNeedInvalidate.
			hScroll.Scroll += delegate (object s, ScrollEventArgs e) { Do(c => c.HScrollBarPosition = e.NewValue); };
			vScroll.Scroll += delegate (object s, ScrollEventArgs e) { Do(c => c.VScrollBarPosition = e.NewValue); };
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Document Document
		{
			get { return document; }
			set
			{
				document = value;
				// Assigning a document rebuilds the controller, even when it is the same document.
				CreateController();
			}
		}

		/// <summary>
		/// Pages one under another (true) or one at a time.
		/// </summary>
		[DefaultValue(true)]
		public bool Continuous
		{
			get { return continuous; }
			set
			{
				continuous = value;
				CreateController();
			}
		}

		[Browsable(false)]
		public int PageNumber
		{
			get { return controller == null ? 0 : controller.PageNumber; }
			// The value is clamped to the valid pages: with 10 pages, 25 becomes 9 and -3 becomes
			// 0. Do runs it only when a controller exists, which means document is set and has
			// pages.
			set { Do(c => c.PageNumber = Math.Max(0, Math.Min(document.Pages.Count - 1, value))); }
		}

		[Browsable(false)]
		public int PageCount { get { return document == null ? 0 : document.Pages.Count; } }

		private void CreateController()
		{
			// The old controller is unhooked so it can no longer repaint or update this viewer
			// after it is replaced.
			if (controller != null)
				controller.NeedInvalidate -= new EventHandler(ControllerNeedInvalidate);
			controller = null;
			if (document != null && document.Pages.Count > 0)
			{
				controller = continuous ? (StandardViewController)new ContinuedPageView(document) : new SinglePageView(document);
				controller.NeedInvalidate += new EventHandler(ControllerNeedInvalidate);
				controller.ClientSize = view.ClientSize;
			}
			// Runs even without a controller, so the label reads "0 / 0", the scroll bars hide and
			// the view clears.
			ControllerNeedInvalidate(this, EventArgs.Empty);
		}

		private void Do(Action<StandardViewController> action)
		{
			if (controller != null)
				action(controller);
		}

		private static int ToScroll(float value)
		{
			// Controller values are floats, but scroll bars take ints. They are clamped to
			// 0..int.MaxValue/2 so a huge or negative value cannot overflow the cast.
			return (int)Math.Max(0, Math.Min(int.MaxValue / 2, value));
		}

		private void ControllerNeedInvalidate(object sender, EventArgs e)
		{
			pageLabel.Text = controller == null ? "0 / 0" : (controller.PageNumber + 1) + " / " + document.Pages.Count;
			hScroll.Visible = controller != null && controller.HScrollBarActive;
			vScroll.Visible = controller != null && controller.VScrollBarActive;
			if (hScroll.Visible)
			{
				hScroll.Maximum = ToScroll(controller.HScrollBarMaximum);
				// LargeChange is kept at least 1, and Value is capped at Maximum. A position of
				// 5000 with a maximum of 4000 is shown as 4000.
				hScroll.LargeChange = Math.Max(1, ToScroll(controller.HScrollBarLarge));
				hScroll.Value = Math.Min(hScroll.Maximum, ToScroll(controller.HScrollBarPosition));
			}
			if (vScroll.Visible)
			{
				vScroll.Maximum = ToScroll(controller.VScrollBarMaximum);
				vScroll.LargeChange = Math.Max(1, ToScroll(controller.VScrollBarLarge));
				vScroll.Value = Math.Min(vScroll.Maximum, ToScroll(controller.VScrollBarPosition));
			}
			view.Invalidate();
		}

		private void ViewPaint(object sender, PaintEventArgs e)
		{
			if (controller != null)
				controller.Paint(e.Graphics);
		}

		private void ViewMouseDown(object sender, MouseEventArgs e)
		{
			// Focus is taken so the view gets later mouse-wheel messages.
			view.Focus();
			// With no ClickControl subscriber, the hit test is skipped. A hit on the page itself,
			// outside any control, is not reported.
			if (controller == null || ControlClick == null)
				return;
			ReportControl c = controller.GetObjectAt(new Point(e.X, e.Y));
			if (c != null && !(c is Page))
				ControlClick(this, new ReportViewEventArgs(c));
		}

		/// <summary>
		/// Shows the first control, from the current page on, whose text matches; false when none does.
		/// </summary>
		public bool FindText(FindTextArgument argument)
		{
			if (controller == null)
				return false;
			// Searches forward only, from the current page to the last, and does not wrap. The
			// first match in control order wins.
			for (int i = controller.PageNumber; i < document.Pages.Count; i++)
			{
				foreach (ReportControl c in document.Pages[i].Controls)
				{
					if (c.FindText(argument.Text, argument.Options))
					{
						// The page is set before EnsureVisible so the control is scrolled into
						// view on the page that holds it.
						controller.PageNumber = i;
						controller.EnsureVisible(c, true);
						if (TextFound != null)
							TextFound(this, new FindEventArgs(argument));
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Prints the document on the given printer (page by page, each in its own orientation).
		/// </summary>
		public void Print(PrinterSettings settings)
		{
			// Printing does not go through the view. A new generator prints the same document with
			// the given printer settings.
			JalveVex.Reporting.Components.ReportGenerator generator = new JalveVex.Reporting.Components.ReportGenerator();
			generator.Document = document;
			generator.Print(settings);
		}
	}
}
