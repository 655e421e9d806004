/*
 * Lays out and paints one page of a report template at design time, and maps between screen and
 * page coordinates. Painting applies a translate-then-zoom transform, then draws the background,
 * the optional grid, the margin guides and the borders before the page paints its controls. Every
 * conversion follows screen = page × ScaleFactor × Zoom.Scale + Origin. Scrolling only moves
 * Origin.Y, and the scrollbar values are derived back from it.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
 
using JalveVex.Basics.Drawing;
using Rect = System.Drawing.Rectangle;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.View;

namespace JalveVex.Reporting.Designer
{
    /// <summary>
    /// This class provides methods to layout DesignerView.
    /// </summary>
    class DesignerViewController : StandardViewController
    {
		private bool showObjectBounds = false;
		private int pageNumber = 0;

        /// <summary>
        /// Document representing template
        /// </summary>
        public DesignerViewController(Document document) : base(document){}
		/// <summary>
		/// Right and bottom guides sit at the page Size minus the margin, but every line spans the
		/// full TemplateSize.
		/// </summary>
		private void DrawMargins(Graphics g)
		{
			Pen dashedPen = new Pen(Color.Pink, 1 / g.DpiX);
			g.DrawLine(dashedPen, 
				CurrentPage.Margins.Left, 
				0, 
				CurrentPage.Margins.Left, 
				CurrentPage.TemplateSize.Height);
			g.DrawLine(dashedPen, 
				CurrentPage.Size.Width - CurrentPage.Margins.Right, 
				0, 
				CurrentPage.Size.Width - CurrentPage.Margins.Right, 
				CurrentPage.TemplateSize.Height);

			g.DrawLine(dashedPen, 
				0, 
				CurrentPage.Margins.Top, 
				CurrentPage.TemplateSize.Width, 
				CurrentPage.Margins.Top);
			g.DrawLine(dashedPen, 
				0, 
				CurrentPage.Size.Height - CurrentPage.Margins.Bottom, 
                CurrentPage.TemplateSize.Width, 
                CurrentPage.Size.Height - CurrentPage.Margins.Bottom);

		}
		/// <summary>
		/// Lines start one step in and stop before the template width or height, so no grid line is
		/// drawn on the left or top edge.
		/// </summary>
		private void DrawGrid(Graphics g)
		{
			float step = (float)Document.GridStep;

			Pen gridPen = new Pen(Color.Lavender, 1 / g.DpiX);
			for(float x = step; x < CurrentPage.TemplateSize.Width; x += step)
				g.DrawLine(gridPen, x, 0, x, CurrentPage.TemplateSize.Height);
			
			for(float y = step; y < CurrentPage.TemplateSize.Height; y += step)
				g.DrawLine(gridPen, 0, y, CurrentPage.TemplateSize.Width, y);
		}

		/// <summary>
		/// Paint to a Graphics specifying the Page
		/// </summary>
		/// <param name="g">Graphics</param>
		public override void Paint(Graphics g)
		{
			Page control = this.CurrentPage;
			if(control != null) 
			{
				GraphicsContainer gst2 = g.BeginContainer();
		                
                // Paint using preferer document units
				g.PageUnit = GraphicsUnit.Document;
				// Document units are 1/300 inch, so a screen-pixel origin is scaled by 300/DpiX (for
				// example 96 px becomes 300 units at 96 DPI).
				double ratio =  300.0 / g.DpiX;

				// Origin is in screen pixels, so it is converted to document units before
				// translating. Zoom is applied afterwards, so it does not scale the offset.
				g.TranslateTransform((float)(Origin.X * ratio), (float)(Origin.Y * ratio));
				g.ScaleTransform(Zoom.Scale, Zoom.Scale);
						
				// fill the background
				Brush whiteBrush = Brushes.White;
				Pen pen = new Pen(Color.Black, 1 / g.DpiX);
				RectangleF rect = (RectangleF)new VectorRect(control.Location, control.TemplateSize);
				g.FillRectangle(whiteBrush, 0, 0, (float)rect.Width, (float)rect.Height);
				
				if(Document.ShowGrid) DrawGrid(g);
				DrawMargins(g);

				g.DrawRectangle(pen, 0, 0, (float)CurrentPage.Bounds.Width, (float)CurrentPage.Bounds.Height);
				
                // page bounds
				g.DrawRectangle(pen, 0, 0, (float)rect.Width, (float)rect.Height);

				// The page receives an empty clip rectangle, and ShowObjectBounds decides whether
				// controls outline themselves.
				control.Paint(new PaintArguments(g, (VectorRect)Rectangle.Empty, ShowObjectBounds));

				g.EndContainer(gst2);
			}
		}
		
		/// <summary>
		/// Shows rectangles around objects
		/// </summary>
		public bool ShowObjectBounds
		{
			get{return showObjectBounds;}
			set
			{
				if(showObjectBounds != value)
				{
					showObjectBounds = value;
					Invalidate();
				}
			}
		}

        /// <summary>
        /// Gets or sets current page number
        /// </summary>
        public override int PageNumber
        {
            get{return this.pageNumber;}
            set
            {
                if(this.pageNumber != value)
                {
                    this.pageNumber = value;
                    Invalidate();
                }
            }
		}
        protected override Vector VisibleAreaSize
		{
			get
			{
				return CurrentPage.TemplateSize;
			}
		}

        protected override Vector VisibleAreaSizeToScreen
        {
            get
            {
                return this.Size2Screen(VisibleAreaSize);
            }
        }

        /// <summary>
        /// Returns copy of this object
        /// </summary>
        public override ViewController Clone()
        {
            // Copies every field that Equals compares, so a clone equals its source.
            DesignerViewController newView = new DesignerViewController(this.Document);
            newView.ClientSize = this.ClientSize;
            newView.PageNumber = this.PageNumber;
            newView.Zoom = this.Zoom;
            newView.Origin = this.Origin;
            return newView;
        }


        /// <summary>
        /// Returns Hashcode
        /// </summary>
		public override int GetHashCode()
		{
			// A constant hash stays consistent with Equals whatever values the mutable view fields
			// hold.
			return 0;
        }
        
        /// <exclude/>
		public override bool Equals(object o)
		{
			if(o is DesignerViewController) 
			{
				DesignerViewController view = o as DesignerViewController;
				return view != null 
						&& view.Zoom.Scale == this.Zoom.Scale 
						&& view.Zoom.Mode == this.Zoom.Mode 
						&& view.Origin == this.Origin
						&& view.PageNumber == this.PageNumber
						&& view.Document == Document;
			}
			return false;
		}
		
		/// <summary>
		/// This is the inverse of PointToScreen. With Origin (10,20), ScaleFactor 2 and Zoom.Scale
		/// 1.5, the screen point (40,50) becomes (30,30)/3 = (10,10), and PointToScreen maps
		/// (10,10) back to (40,50).
		/// </summary>
		public override Vector ScreenToPage(Vector point)
		{
			Vector vector = point;
			vector -= Origin;
			vector /= ScaleFactor * Zoom.Scale;
			return vector;
		}
		
		public override Vector PointToScreen(Vector point)
		{
			Vector vector = point;
			vector *= ScaleFactor * Zoom.Scale;
			vector += Origin;
			return vector;
		}
		
        /// <summary>
        /// Converts bounds of control from page coordinates into screen
        /// </summary>
		public override VectorRect ObjectBounds2Screen(ReportControl control)
		{
			if(control == null) new ArgumentException("Control can't be null", "control");
			if(control is Page && control != CurrentPage) new ArgumentException("Can't find bounds of invisible control", "control");
			if(!(control is Page) && control.Page != CurrentPage) new ArgumentException("Can't find bounds of invisible control", "control");

			// Both location and size are scaled, but only the location is shifted by Origin.
			VectorRect controlBounds = control.PageBounds;
			controlBounds.Location = controlBounds.Location * ScaleFactor * Zoom.Scale;
			controlBounds.Size = controlBounds.Size * ScaleFactor * Zoom.Scale;

			controlBounds.Location += Origin;
			return controlBounds;
		}
		
		public Vector Point2Page(Vector point)
		{
			return (point - Origin) / ScaleFactor / Zoom.Scale;
		}
		public override ReportControl GetObjectAt(Point point)
		{
			return CurrentPage.ControlAt((PointF)Point2Page((Vector)point));
		}
		public override bool IsVisible(ReportControl control)
		{
			if(control.Page == CurrentPage) 
			{
				// A control counts as visible if its screen bounds overlap the client rectangle at
				// all, not only when it fits wholly inside.
				VectorRect controlBounds = ObjectBounds2Screen(control);
				VectorRect visibleArea = new VectorRect(new Vector(0, 0), (Vector)ClientSize);
				return !(visibleArea & controlBounds).IsEmpty;
			}
			return false;
		}
		public override void EnsureVisible(ReportControl control, bool alignTop)
		{
			if(control.Page != CurrentPage) 
			{
				// The field is written directly rather than through PageNumber, so this switch
				// does not itself call Invalidate before MakeVisible runs.
				pageNumber = Document.Pages.IndexOf(control.Page);
			}
			MakeVisible(control, alignTop);
		}
		
		public override bool VScrollBarActive
		{
			get
			{
				// The bar is needed once the page's screen height exceeds the client height less
				// MinMargin, or when the client has no height.
				return ClientSize.Height - MinMargin < VisibleAreaSizeToScreen.Height || ClientSize.Height <= 0;
			}
		}

		private float GetVScrollK()
		{
			// This is the ratio of the client height to the overflow (page screen height minus
			// client height, plus 8), floored at 0. For a 400-high client and a 1192-high page it
			// is 400 divided by 800.
			return Math.Max(ClientSize.Height / (VisibleAreaSizeToScreen.Height - ClientSize.Height + 8), 0);
		}
		
		
		public override float VScrollBarMaximum
		{
			get
			{
				if(VScrollBarActive) return ClientSize.Height;
				else return 0F;
			}
		}
		public override float VScrollBarLarge
		{
			get
			{
				if(VScrollBarActive) return ClientSize.Height * GetVScrollK();
				else return 1;
			}
		}
				
		public override float VScrollBarSmall
		{
			get
			{
				if(VScrollBarActive) return GetVScrollK();
				else return 1;
			}
		}
		
		public override float VScrollBarPosition
		{
			get
			{
				if(VScrollBarActive) return Math.Max((MinMargin - Origin.Y) * GetVScrollK(), 0);
				else return 0;
			}
			set
			{
				if(VScrollBarActive)
				{
					if(value < 0) value = 0;
					if(value > VScrollBarMaximum) value = VScrollBarMaximum;
					// The value is clamped first, then the getter is inverted. At the maximum,
					// ClientSize.Height divided by the ratio equals the overflow, so Origin.Y
					// becomes MinMargin minus (page height − client height + 8).
					Origin = new Vector(Origin.X, MinMargin - value / GetVScrollK());
				}
			}
		}
		
		private void PageScroll(bool flag, int step)
		{
			// The finally block keeps BeginUpdate and EndUpdate paired even if a step throws.
			BeginUpdate();
			try
			{
				// When flag is true the view scrolls up: while the page top is above MinMargin the
				// origin moves down by ClientSize.Height / step, otherwise it snaps to PageHome.
				// Scrolling down mirrors this against the bottom and snaps to PageEnd.
				if(flag)
				{
					if(Origin.Y < MinMargin) Origin = Origin + new Vector(0, ClientSize.Height / step);
					else PageHome();
				} 
				else
				{
					if(Origin.Y + MinMargin > ClientSize.Height - VisibleAreaSizeToScreen.Height) 
						Origin = Origin - new Vector(0, ClientSize.Height / step);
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
			Origin = new Vector(Origin.X, MinMargin);
		}
		public override void PageEnd()
		{
			// After this, Origin.Y plus the page's screen height equals ClientSize.Height minus
			// MinMargin, which leaves a MinMargin gap below the page.
			Origin = new Vector(Origin.X, ClientSize.Height - MinMargin - VisibleAreaSizeToScreen.Height);
		}
		public override void MouseWheel(bool upDownFlag)
		{
			// Each wheel notch moves ClientSize.Height / WheelStep, so a 400-high client with a
			// WheelStep of 4 moves 100 per notch.
			PageScroll(upDownFlag, WheelStep);
		}
    }
}
