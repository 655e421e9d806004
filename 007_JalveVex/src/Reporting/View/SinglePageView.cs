/*
 * Shows one page of a document at a time and maps between page coordinates and screen pixels as
 * screen = page × ScaleFactor × Zoom.Scale + Origin. The page index is kept in pageNumber, and
 * Origin.Y scrolls within that page while the vertical scroll bar spans all pages. Paint, hit
 * testing, visibility and scrolling all work on CurrentPage. Scrolling changes to Origin and
 * PageNumber are grouped between BeginUpdate and EndUpdate.
 */
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;
using System.Drawing;
using System;
using System.Drawing.Drawing2D;

namespace JalveVex.Reporting.View
{
	internal class SinglePageView : StandardViewController
	{
		private int pageNumber = 0;
		public SinglePageView(Document document) : base(document)
		{
		}

		#region Paint

		public override void Paint(Graphics g)
		{
			Page page = CurrentPage;

			if (page != null)
			{
				// The visible area starts at the page point under the client's top-left corner and
				// spans the client size converted to page units.
				VectorRect visibleArea = new VectorRect(Point2Page(new Vector(0, 0)), new Vector(ClientSize)/ScaleFactor/Zoom.Scale);
				
				GraphicsContainer gc = g.BeginContainer();

				g.PageUnit = GraphicsUnit.Document;

				// Calculate Origin in 1/300""
				g.TranslateTransform(Origin.X*300/g.DpiX, Origin.Y*300/g.DpiY);
				// Origin is in pixels and is converted to 1/300-inch document units; at 96 dpi an
				// origin of 48 pixels becomes 150 units, or half an inch.
				g.ScaleTransform(Zoom.Scale, Zoom.Scale);
				
				Brush contentBrush = Brushes.White;
				Pen borderPen = new Pen(Color.Black, 1.0F/g.DpiX);
				RectangleF pageArea = (RectangleF)page.Bounds;
				g.FillRectangle(contentBrush, 0, 0, pageArea.Width, pageArea.Height);
				g.DrawRectangle(borderPen, 0, 0, pageArea.Width, pageArea.Height);

				page.Paint(new PaintArguments(g, visibleArea));

				g.EndContainer(gc);
			}
		}
		#endregion

		#region Current Page
		public override int PageNumber 
		{
			get 
			{
			    return pageNumber;
			}
			
		    set 
		    {
				// Invalidates only on a real change, so assigning the same page does not repaint.
				if(pageNumber != value)
				{
					pageNumber = value;
					Invalidate();
				}
		    }
		}
		#endregion

		protected override JalveVex.Basics.Drawing.Vector VisibleAreaSize
		{
			get
			{
				return CurrentPage.Size;
			}
		}
		
		protected override Vector VisibleAreaSizeToScreen
		{
			get
			{
				return Size2Screen(CurrentPage.Size);
			}
		}
		#region Clone

		public override ViewController Clone()
		{
			SinglePageView clone = new SinglePageView(Document);
			clone.ClientSize = ClientSize;
			clone.PageNumber = PageNumber;
			clone.Zoom = Zoom;
			clone.Origin = Origin;

			return clone;
		}

		/// <summary>
		/// A constant hash keeps views that compare equal hashing equal, because Equals depends on
		/// zoom, origin and page fields that can change.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}

		public override bool Equals(object o)
		{
			if (o is SinglePageView)
			{
				SinglePageView anotherView = o as SinglePageView;
				return 
					anotherView.Zoom.Scale == Zoom.Scale &&
					anotherView.Zoom.Mode == Zoom.Mode &&
					anotherView.Origin == Origin &&
					anotherView.PageNumber == PageNumber &&
					anotherView.Document == Document;
			}
			else 
				return false;
		}
		#endregion

		/// <summary>
		/// For example, with ScaleFactor × Zoom.Scale = 0.5 and Origin (10, 20), page point (100,
		/// 40) maps to (60, 40); Point2Page maps it back.
		/// </summary>
		public override Vector PointToScreen(Vector point)
		{
			Vector screenPoint = point;
			screenPoint *= ScaleFactor * Zoom.Scale;
			screenPoint += Origin;
			return screenPoint;
		}
		
		public override VectorRect ObjectBounds2Screen(ReportControl control)
		{
			if (control == null)
				new ArgumentException("Control can't be null", "control");
			if (control is Page && control != CurrentPage )
				new ArgumentException("Can't find bounds of invisible control", "control");
			if (!(control is Page) && control.Page != CurrentPage)
				new ArgumentException("Can't find bounds of invisible control", "control");

			VectorRect screenBounds = control.PageBounds;
			screenBounds.Location *= ScaleFactor * Zoom.Scale; 
			screenBounds.Size *= ScaleFactor * Zoom.Scale;

			screenBounds.Location += Origin;

			return screenBounds;
		}

		public Vector Point2Page(Vector point)
		{
			return (point - Origin)/ScaleFactor/Zoom.Scale;
		}
		
		public override ReportControl GetObjectAt(System.Drawing.Point point)
		{
			// CurrentPage.ControlAt use relative coordinates so we need to Mouse2Page point here 
			return CurrentPage.ControlAt(Point2Page(point));
		}

		#region IsVisible
		
		/// <summary>
		/// Visible means the control is on the current page and its screen bounds overlap the
		/// client rectangle at (0, 0).
		/// </summary>
		public override bool IsVisible(ReportControl control)
		{
			if (control.Page == CurrentPage)
			{
				Vector clientSize = ClientSize;
				VectorRect screenBounds = ObjectBounds2Screen(control);
				VectorRect clientArea = new VectorRect(new Vector(0,0), clientSize);
				VectorRect intersect = clientArea & screenBounds;

				return !intersect.IsEmpty;
			}
			else
				return false;
		}
		#endregion

		#region EnsureVisible

		public override void EnsureVisible(ReportControl control, bool alignTop)
		{
			if (control.Page != CurrentPage)
			{
				// Assigns the field directly, so the setter's Invalidate is not called here.
				pageNumber = Document.Pages.IndexOf(control.Page);
			}
			MakeVisible(control, alignTop);
		}
		#endregion

		#region Scroll Bars 
		
		/// <summary>
		/// The bar stays active for a multi-page document even when the current page fits.
		/// </summary>
		public override bool VScrollBarActive
		{
			get
			{
				return Document.Pages.Count > 1 || VScrollPage();
			}
		}

		private bool VScrollPage()
		{
			return ClientSize.Height - BORDER_WIDTH < Size2Screen(CurrentPage.Size).Y;
		}

		/// <summary>
		/// biggest vertical scrollbar position
		/// </summary>		
		private float PagesHeight(int pageNum)
		{
			float h = 0;
			// Each page adds its overflow in pixels plus one. For example, an 1100-pixel page with
			// 5-pixel borders in a 500-pixel client adds 1100 + 10 - 500 + 1 = 611.
			for (int i = 0; i < pageNum; i++)
				h += Size2Screen(Document.Pages[i].Size).Height + 2*BORDER_WIDTH - ClientSize.Height + 1;
			return h;
		}
		
		private float GetVScrollK()
		{
			// Scales total overflow so the bar maximum equals (client height + 1) × page count.
			// For two 611-pixel overflows and a 500-pixel client, K = 1002 / 1222 ≈ 0.82.
			return ((float)(ClientSize.Height + 1)*Document.Pages.Count)/PagesHeight(Document.Pages.Count);// inverse k
		}
		
		public override float VScrollBarMaximum //scrollbar range
		{
			get
			{
				// When the current page fits, the bar works in whole pages, with one unit per
				// page.
				if (VScrollPage())
					return PagesHeight(Document.Pages.Count)*GetVScrollK();
				else
					return Document.Pages.Count - 1;//pagenumber
			}
		}

		public override float VScrollBarLarge
		{
			get
			{
				if (VScrollPage())
					return (ClientSize.Height + 1)*GetVScrollK();
				else
					return 1;
			}
		}

		public override float VScrollBarSmall
		{
			get
			{
				if (VScrollPage())
					return GetVScrollK();
				else
					return 1;
			}
		}

		public override float VScrollBarPosition 
		{
			get
			{
				if (VScrollBarActive) 
				{
					if(VScrollPage())
					{
						float curPageHeight = PagesHeight(PageNumber);
						// Adds the overflow of all earlier pages to the distance the current page
						// has moved up from its top position, where Origin.Y equals BORDER_WIDTH.
						return (curPageHeight + BORDER_WIDTH - Origin.Y)*GetVScrollK(); //GetVScrollK - inverse k
					}
					else 
						return PageNumber;
				}
				else 
					return 0;
			}
			
			set 
			{
				if (VScrollBarActive) 
				{
					if (value < 0)
						value = 0;
					else 
						if (value > VScrollBarMaximum)
							value = VScrollBarMaximum;
					BeginUpdate();
					try 
					{
						if(VScrollPage())
						{
							// Converts back to pixels and walks pages until the one holding pos;
							// the last page is never passed. For example, pos 700 with 611-pixel
							// pages lands on page 1 with Origin.Y = BORDER_WIDTH - 89.
							float pos = value / GetVScrollK();
							float curPageHeight = 0;
							int pageNum = 0;
							foreach (Page page in Document.Pages)
							{
								float h = Size2Screen(page.Size).Height + 2*BORDER_WIDTH - ClientSize.Height + 1;
								if (!(curPageHeight + h - pos < 0))
								{
									break;
								}
								else
								{
									if (pageNum < Document.Pages.Count-1)
									{
										curPageHeight += h;
										pageNum += 1; 
									};
								};
							}
							Origin = new Vector(Origin.X, BORDER_WIDTH - pos + curPageHeight);
							PageNumber = pageNum;
						}
						else PageNumber = (int)value;
					}
					finally 
					{
						EndUpdate();
					}
				}
			}
		}

		/// <summary>
		/// flag - page up/down; step - scroll speed 
		/// </summary>
		
		private void PageScroll(bool flag, int step)
		{
			BeginUpdate();
			
			try 
			{
				if(flag)
				{
					// Moving up, the page first scrolls by a client height over step; once its top
					// is shown, the view goes to the previous page's end, or snaps to top on the
					// first page.
					if (Origin.Y < BORDER_WIDTH)
						Origin = Origin + new Vector(0,ClientSize.Height/step);
					else 
						if (PageNumber > 0)
					{
						PageNumber -= 1; 
						PageEnd();
					}
					else 
						PageHome();
				}
				else 
				{
					float pageHeight = Size2Screen(CurrentPage.Size).Height;
					// Moving down, the page scrolls while its bottom is still below the client;
					// otherwise the view goes to the next page's top, or snaps to the end on the
					// last page.
					if (Origin.Y + BORDER_WIDTH > ClientSize.Height - pageHeight) 
						Origin = Origin - new Vector(0,ClientSize.Height/step);
					else 
						if (PageNumber < Document.Pages.Count - 1) 
					{
						PageNumber += 1;
						PageHome();
					}
					else 
						PageEnd();
				}
			}
			finally 
			{
				EndUpdate();
			}
		}

		public override void PageUp()
		{
			PageScroll(true, 1);
		}
		
		public override void PageDown()
		{
			PageScroll(false, 1);
		}
		
		public override void PageHome()
		{
			// Places the page top one border below the client top.
			Origin = new Vector(Origin.X,+BORDER_WIDTH);
		}

		public override void PageEnd()
		{
			float pageHeight = Size2Screen(CurrentPage.Size).Height;
			// Places the page bottom one border above the client bottom.
			Origin = new Vector(Origin.X, ClientSize.Height - BORDER_WIDTH - pageHeight);
		}

		/// <summary>
		/// 1/8 of the client height per mouse notch; true - up; false - down
		/// </summary>
		
		public override void MouseWheel(bool upDownFlag)
		{
			PageScroll(upDownFlag, WheelStep);
		}
		#endregion
	}
}
