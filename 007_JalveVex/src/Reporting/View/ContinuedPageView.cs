/*
 * Lays out all pages of a document in one vertical column, each centered within the widest page
 * and separated by a fixed gap in screen pixels, and handles scrolling, paging, hit testing and
 * coordinate conversion for that layout. Origin is the screen position the first page starts from.
 * Painting, PageBoundsToScreen and PageNumberByPoint each walk the pages from Origin, adding each
 * page's scaled height plus the gap. The document extent is computed only in the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.View
{
	internal class ContinuedPageView : StandardViewController
	{
		/// <summary>
		/// wSize is the widest page width by the sum of all page heights, in document units; mSize
		/// is the largest width and the largest height, which may come from different pages.
		/// </summary>
		private Vector wSize = new Vector(0, 0);
		private Vector mSize = new Vector(0, 0);
		const int pageGap = 4; // in screen pixels

		public ContinuedPageView(Document document) : base(document)
		{
			CalculateWholeSize();
		}

		protected override Vector VisibleAreaSize
		{
			get
			{
				return wSize;
			}
		}

		protected override Vector VisibleAreaSizeToScreen
		{
			get
			{
				// The gaps are screen pixels and so are added after scaling: three pages add 2 × 4
				// = 8 pixels.
				return Size2Screen(wSize) + new Vector(0, (float)pageGap * (Document.Pages.Count - 1));
			}
		}

		protected override Vector MaxPageSize
		{
			get
			{
				return mSize;
			}
		}

		private void CalculateWholeSize()
		{
			wSize = new Vector(0, 0);
			mSize = new Vector(0, 0);
			foreach (Page page in Document.Pages)
			{
				wSize.X = Math.Max(wSize.X, page.Size.X);
				wSize.Y += page.Size.Y;
				mSize.X = Math.Max(mSize.X, page.Size.X);
				mSize.Y = Math.Max(mSize.Y, page.Size.Y);
			}
		}

		public override void Paint(System.Drawing.Graphics g)
		{
			Vector offset = Origin;
			VectorRect vr = new VectorRect(0, 0, ClientSize.Width, ClientSize.Height);
			foreach (Page page in Document.Pages)
			{
				// Half the width difference centers narrower pages; widths 10 and 8 give an offset
				// of 1 to the narrower one.
				float longSum = (VisibleAreaSize.Width - page.Size.Width) / 2;
				VectorRect vrPage = new VectorRect(offset + Size2Screen(new Vector(longSum, 0)), Size2Screen(page.Size));
				// Pages outside the client rectangle are not drawn, but the offset below still
				// advances so that later pages land in place.
				VectorRect clr = vr & vrPage;
				if (!clr.IsEmpty)
				{				
				// сохраняем контекст graphics
				System.Drawing.Drawing2D.GraphicsContainer containerState = g.BeginContainer();
				g.PageUnit = System.Drawing.GraphicsUnit.Document;
				// Offsets are screen pixels, multiplied by 300/DPI to get document units before
				// the zoom is applied.
				g.TranslateTransform(offset.X * 300 / g.DpiX, offset.Y * 300 / g.DpiY);
				// Transforms are prepended, so a page point is first shifted by longSum, then
				// zoomed, then moved by the offset; only the offset escapes the zoom.
				g.ScaleTransform(Zoom.Scale, Zoom.Scale);
				g.TranslateTransform(longSum, 0);
				System.Drawing.Brush backBrush = System.Drawing.Brushes.White;
				System.Drawing.Pen borderPen = new System.Drawing.Pen(Color.Black, 1.0F / g.DpiX);
				RectangleF r = page.Bounds;
				g.FillRectangle(backBrush, 0, 0, r.Width, r.Height);
				g.DrawRectangle(borderPen, 0, 0, r.Width, r.Height);
				page.Paint(new PaintArguments(g, (VectorRect)System.Drawing.Rectangle.Empty));
				g.EndContainer(containerState);
				}

				offset.Y += vrPage.Height + pageGap;
			}
		}

		public override bool VScrollBarActive
		{
			get
			{
				// The bar appears only when the stacked height does not fit the client height less
				// one gap, and never for a zero or negative client height.
				return !(ClientSize.Height - pageGap >= VisibleAreaSizeToScreen.Y) && (ClientSize.Height > 0);
			}
		}

		public override float VScrollBarMaximum
		{
			get
			{
				if (VScrollBarActive)
					return VisibleAreaSizeToScreen.Height;
				else
					return 0;
			}
		}

		private float GetVScrollK()
		{
			// Ratio of bar range to scrollable pixels, clamped at zero; content 1000 and client
			// 500 give 1000 / 508 ≈ 1.97.
			return Math.Max(VScrollBarMaximum / (VisibleAreaSizeToScreen.Height - ClientSize.Height + 2 * pageGap), 0);
		}

		public override float VScrollBarLarge
		{
			get
			{
				return ClientSize.Height * GetVScrollK();
			}
		}

		public override float VScrollBarSmall
		{
			get
			{
				return GetVScrollK();
			}
		}

		public override float VScrollBarPosition
		{
			get
			{
				// An Origin.Y equal to pageGap gives position 0; scrolling down makes Origin.Y
				// negative and the position grows.
				if (VScrollBarActive)
					return (pageGap - Origin.Y) * GetVScrollK();
				else
					return 0;
			}
			set
			{
				if (VScrollBarActive)
				{
					// Clamps to the bar range, then inverts the getter's formula to move Origin;
					// nothing happens while the bar is hidden.
					if (value < 0)
						value = 0;
					if (value > VScrollBarMaximum)
						value = VScrollBarMaximum;
					Origin = new Vector(Origin.X, pageGap - value / GetVScrollK());
				}
			}
		}

		public override int PageNumber
		{
			get
			{
				// The current page is the one under the vertical middle of the client area.
				return PageNumberByPoint(new VectorRect(new Vector(0, 0), (Vector)ClientSize).Center);
			}
			set
			{
				if (PageNumber != value)
				{
					// Sums the scaled heights and gaps of all earlier pages so the target's top
					// sits pageGap below the client top; with target 2 and pages 100 pixels tall,
					// the offset is 208 and Origin.Y is -204.
					float offset = 0;
					for (int i = 0; i < value; i++)
					{
						offset += Size2Screen(Document.Pages[i].Size).Height + pageGap;
					}
					Origin = new Vector(Origin.X, -offset + pageGap);
				}
			}
		}

		public override ViewController Clone()
		{
			ContinuedPageView res = new ContinuedPageView(Document);
			res.ClientSize = ClientSize;
			res.Zoom = Zoom;
			res.Origin = Origin;
			return res;
		}

		/// <summary>
		/// A constant hash keeps views that compare equal hashing equal, because Equals compares
		/// zoom and origin values that can change.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}
		public override bool Equals(object o)
		{
			if (o is ContinuedPageView)
			{
				ContinuedPageView v = o as ContinuedPageView;
				return 
					(v.Zoom.Scale == Zoom.Scale) && 
					(v.Zoom.Mode == Zoom.Mode) && 
					(v.Origin == Origin) && 
					(v.Document == Document);
			}
			else
			{
				return false;
			}
		}

		public VectorRect PageBoundsToScreen(Page page)
		{
			Vector offset = Origin;
			foreach (Page p in Document.Pages)
			{
				float longSum = (VisibleAreaSize.Width - p.Size.Width) / 2;
				VectorRect vrPage = new VectorRect(offset + Size2Screen(new Vector(longSum, 0)), Size2Screen(p.Size));
				if (page == p)
					return vrPage;
				offset.Y += vrPage.Height + pageGap;
			}
			// A page that is not in the document gets an empty rectangle.
			return new VectorRect(0, 0, 0, 0);
		}

		/// <summary>
		/// Returns the page before the first one whose top lies below the point, so a point in a
		/// gap counts as the page above. A point above the first page gives 0, a point past the end
		/// gives the last page, and an empty document gives -1.
		/// </summary>
		private int PageNumberByPoint(Vector point)
		{
			Vector offset = Origin;
			foreach (Page p in Document.Pages)
			{
				VectorRect vrPage = new VectorRect(offset, Size2Screen(p.Size));
				if (point.Y < vrPage.Top)
					return Math.Max(Document.Pages.IndexOf(p) - 1, 0);
				offset.Y += vrPage.Height + pageGap;
			}
			return Document.Pages.Count - 1;
		}

		public override Vector PointToScreen(Vector point)
		{
			// only the size is converted: the result is not an absolute screen position
			return Size2Screen(point); 
		}

		public override VectorRect ObjectBounds2Screen(ReportControl control)
		{
			if (control == null)
				throw new ArgumentException("Control can't be null", "control");
            if (control is Page) return PageBoundsToScreen(control as Page);
            else
            {
				// A page-relative rectangle is scaled, then shifted by its page's screen
				// rectangle, which already includes the centering offset.
				VectorRect r = control.PageBounds;
				r.Size = Size2Screen(r.Size);
				r.Location = Size2Screen(r.Location);
				r.Location = r.Location + PageBoundsToScreen(control.Page).Location;
				return r;
			}
		}
		private Vector Point2Page(Vector point, Page page)
		{
            // Undoes the screen placement by removing the page's screen location, then dividing by
            // ScaleFactor and the zoom.
            return (point - PageBoundsToScreen(page).Location) / ScaleFactor / Zoom.Scale;
		}
		private Page GetPageAt(System.Drawing.Point point)
		{
			return Document.Pages[PageNumberByPoint(point)];
		}

		public override ReportControl GetObjectAt(System.Drawing.Point point)
		{
			Page page = GetPageAt(point);
		    return page.ControlAt(Point2Page(point, page));
		}

		public override bool IsVisible(ReportControl control)
		{
			VectorRect vr = ObjectBounds2Screen(control);
			VectorRect cr = new VectorRect(new Vector(0, 0), (Vector)ClientSize);
			return !(cr & vr).IsEmpty;
		}

		public override void EnsureVisible(ReportControl control, bool alignTop)
		{
			MakeVisible(control, alignTop);
		}

		protected override int GapHeight(System.Drawing.Point center)
		{
			return PageNumberByPoint(center) * pageGap;
		}

		public override void PageUp()
		{
			// Adding to Origin moves content down, bringing earlier pages into view.
			Origin += new Vector(0, ClientSize.Height);
		}

		public override void PageDown()
		{
			Origin -= new Vector(0, ClientSize.Height);
		}

		public override void PageHome()
		{
			// Afterwards the current page's top sits pageGap below the client top; PageEnd
			// likewise puts its bottom pageGap above the client bottom.
			Origin -= new Vector(0, PageBoundsToScreen(CurrentPage).Top - pageGap);
		}

		public override void PageEnd()
		{
			Origin -= new Vector(0, PageBoundsToScreen(CurrentPage).Bottom  - ClientSize.Height + pageGap);
		}

		public override void MouseWheel(bool upDownFlag)
		{
			if (upDownFlag)
			{
			    Origin += new Vector(0, ClientSize.Height / WheelStep);
			}
			else
			{
			    Origin -= new Vector(0, ClientSize.Height / WheelStep); 
			}
		}
	}
}
