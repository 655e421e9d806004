/*
 * Base view controller that keeps a zoom mode and scale, a client size and a screen origin for the
 * current page, and recomputes zoom and then origin before each invalidation reaches listeners. In
 * PageWidth and WholePage modes the scale is derived from the client size; in Scale mode it is
 * kept. Zooming around a point shifts the origin so that point stays put on screen. The origin is
 * centred when the page fits and clamped to the margins otherwise. Subclasses supply the visible
 * area sizes and an optional gap height that zoom maths sets aside.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.View{
  internal abstract class StandardViewController:ViewController{
		//---Fiedls-----------------------------------------
		protected const int BORDER_WIDTH=MinMargin;
		/// <summary>
		/// PageWidth as the default means the first recalculation fits the page width to the
		/// client.
		/// </summary>
		private ZoomMode zoomMode=ZoomMode.PageWidth;
		private float zoomScale=1f;
		private Size clientSize;
		private Vector origin=new Vector(MinMargin, MinMargin);
		//---Init-------------------------------------------
		public StandardViewController(Document document):base(document){
		}
		//---Attrs------------------------------------------
		protected Page CurrentPage{
			get{
				return Document.Pages[PageNumber];
			}
		}
		protected virtual Vector MaxPageSize{
			get{
				return CurrentPage.Size;
			}
		}
		protected abstract Vector VisibleAreaSize{get;}
		protected abstract Vector VisibleAreaSizeToScreen{get;}
		//--------------------------------------------------
		public override Size ClientSize{
			get{
				return clientSize;
			}
			// Only a real change invalidates, and Invalidate is what recomputes zoom and origin.
			set{
				if (clientSize!=value){
					clientSize=value;
					Invalidate();
				}
			}
		}
		public override Zoom Zoom{
			get{
				return new Zoom(zoomMode, zoomScale);
			}
			set{
				// Acts only when the mode changes or, in Scale mode, the scale changes. A Scale
				// zoom rescales around the top-left corner; the fitted modes get their scale from
				// CalculateZoom during Invalidate.
				if (zoomMode!=value.Mode || (value.Mode==ZoomMode.Scale && zoomScale!=value.Scale))	{
					zoomMode=value.Mode;
					if (value.Mode==ZoomMode.Scale)	ChangeZoomScale(value.Scale);										
					Invalidate();
				}
			}
		}
		public Vector Origin{
			get{
				return origin;
			}
			set{
				if (origin!=value){
					origin=value;
					Invalidate();
				}
			}
		}
		//--------------------------------------------------
		public override void PanView(float dx, float dy){
			// Invalidate then runs CalculateOrigin, which may clamp or recentre the panned origin.
			origin+=new Vector(dx, dy);
			Invalidate();
		}
		/// <summary>
		/// Within one update batch, the origin is moved by how far the control's bottom and right
		/// edges, then its top and left edges, lie outside the client area. With alignTop the
		/// control's top is then placed MinMargin below the client top, and the page returns to the
		/// left margin. The Origin assignments only flag invalidation here; the recalculation runs
		/// once at EndUpdate.
		/// </summary>
		protected void MakeVisible(ReportControl control, bool alignTop)
		{
			Vector viewOrigin=Origin;

			BeginUpdate();
			try{
				VectorRect controlBounds=ObjectBounds2Screen(control);
				VectorRect visibleRect=new VectorRect(new Vector(0, 0), ClientSize);
				if (controlBounds.Bottom>visibleRect.Bottom)
					viewOrigin.Y-=controlBounds.Bottom-visibleRect.Bottom;
				if (controlBounds.Right>visibleRect.Right)
					viewOrigin.X-=controlBounds.Right-visibleRect.Right;

				controlBounds=ObjectBounds2Screen(control);
				if (controlBounds.Top<visibleRect.Top)
					viewOrigin.Y-=controlBounds.Top-visibleRect.Top;
				if (controlBounds.Left<visibleRect.Left)
					viewOrigin.X-=controlBounds.Left-visibleRect.Left;
				Origin=viewOrigin;
				controlBounds=ObjectBounds2Screen(control);
				if (alignTop){
					viewOrigin.Y-=controlBounds.Top-MinMargin;
					viewOrigin.X=MinMargin;
				}
				Origin=viewOrigin;
			}			
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Example: at zoom 2 a page size of 100 becomes 100 * 0.32 * 2 = 64 on screen.
		/// </summary>
		public Vector Size2Screen(Vector size){
			return size*ScaleFactor*Zoom.Scale;
		}
		//--------------------------------------------------
		private void CalculateOrigin()
		{
			if (ClientSize.Width-MinMargin>VisibleAreaSizeToScreen.X)
				origin.X=ClientSize.Width/2-VisibleAreaSizeToScreen.X/2;
			else{
				origin.X=Math.Min(MinMargin, Origin.X);
				origin.X=Math.Max(ClientSize.Width-MinMargin-VisibleAreaSizeToScreen.X, Origin.X);
			}

			if (ClientSize.Height-MinMargin>VisibleAreaSizeToScreen.Y)
				origin.Y=ClientSize.Height/2-VisibleAreaSizeToScreen.Y/2;
			else{
				origin.Y=Math.Min(MinMargin, Origin.Y);
				origin.Y=Math.Max(ClientSize.Height-MinMargin-VisibleAreaSizeToScreen.Y, Origin.Y); 
			}
		}

		/// <summary>
		/// PageWidth fits the visible width between two margins; WholePage takes the smaller of the
		/// width and height fits of MaxPageSize; Scale keeps the set scale. The result is then
		/// clamped to MinZoom..MaxZoom. Example: client 500 and area width 1000 give
		/// (500-8)/1000/0.32 ≈ 1.54.
		/// </summary>
		private void CalculateZoom()
		{
			switch(zoomMode){
				case ZoomMode.PageWidth:
					ChangeZoomScale((ClientSize.Width-2*MinMargin)/VisibleAreaSize.Width/ScaleFactor);
					break;
				case ZoomMode.WholePage:
					float w=(ClientSize.Width-2*MinMargin)/MaxPageSize.Width/ScaleFactor;
					float h=(ClientSize.Height-2*MinMargin)/MaxPageSize.Height/ScaleFactor;
					ChangeZoomScale(Math.Min(w, h));
					break;
			}
			if (zoomScale<MinZoom)	zoomScale=MinZoom;
			if (zoomScale>MaxZoom)  zoomScale=MaxZoom;
		}
		/// <summary>
		/// Zoom first, then origin, then the handlers, so listeners repaint with both already
		/// updated.
		/// </summary>
		protected override void OnNeedInvalidate()
		{
			CalculateZoom();
			CalculateOrigin();
			base.OnNeedInvalidate();
		}
		//-------------scroll bars-------------------
		public override bool HScrollBarActive{
			// Active only when the visible area does not fit within the client width minus one
			// margin, and the client has a width.
			get{
				return !(ClientSize.Width-MinMargin>=VisibleAreaSizeToScreen.X)
					&& ClientSize.Width>0;
			}
		}
		public override float HScrollBarMaximum{
			get{
				if (HScrollBarActive)
					return ClientSize.Width;
				else 
					return 0;
			}
		}
		/// <summary>
		/// Client width over the scroll range (area width - client width + both margins), floored
		/// at 0. Example: client 500 and area 800 give 500/308 ≈ 1.62, so the extreme origin -304
		/// maps to (4+304)*1.62 ≈ 500, the maximum.
		/// </summary>
		private float GetHScrollK()
		{
			return Math.Max(ClientSize.Width/(VisibleAreaSizeToScreen.Width-ClientSize.Width+2*MinMargin), 0);  
		}
		public override float HScrollBarLarge{
			get{
				return ClientSize.Width*GetHScrollK();
			}
		}
		public override float HScrollBarSmall{
			get{
                return GetHScrollK();
			}
		}
		public override float HScrollBarPosition{
			get{
				if (HScrollBarActive)
					return (MinMargin-origin.X)*GetHScrollK();
				else
					return 0;
			}
			// Clamps to 0..HScrollBarMaximum, then inverts the getter: origin.X = MinMargin -
			// value / k.
			set{
				if (HScrollBarActive)
				{
					if (value<0) value=0;
					if (value>HScrollBarMaximum) value=HScrollBarMaximum;
					Origin = new Vector(MinMargin-value/GetHScrollK(), Origin.Y);
				}
			}
		}
		/// <summary>
		/// Vertical offset near a point that zoom maths adds to the origin before scaling and
		/// removes afterwards; 0 here.
		/// </summary>
		protected virtual int GapHeight(Point center)
		{
			return 0;
		}
		private void ChangeZoomScale(float newZoomScale)
		{
			ChangeZoomScale(new Point(0, 0), newZoomScale);
		}
		/// <summary>
		/// Keeps center fixed on screen by scaling its distance to the origin by new/old scale;
		/// zoomScale is assigned only afterwards because Zoom.Scale must still return the old
		/// scale. Example: center (100,100), origin (0,0), scale 1 to 2 gives origin (-100,-100).
		/// </summary>
		protected virtual void ChangeZoomScale(Point center, float newZoomScale)
		{
			int gap=GapHeight(center);
			origin.Y+=gap;
			origin=center-(new Vector(center)-Origin)*(newZoomScale/Zoom.Scale);
			zoomScale=newZoomScale;
			origin.Y-=gap;
		}
		/// <summary>
		/// Switching to Scale mode keeps CalculateZoom from replacing the new scale during
		/// Invalidate.
		/// </summary>
		public override void ChangeZoom(Point center, float scale)
		{
			zoomMode=ZoomMode.Scale;
			ChangeZoomScale(center, scale);
			Invalidate();
		}
		/// <summary>
		/// k is the larger of the rectangle-to-client ratios, limited so the new scale stays within
		/// MaxZoom. The rectangle is then centred in the client. Example: client 400x300 and rect
		/// 100x100 give k = max(0.25, 0.33), so the zoom roughly triples.
		/// </summary>
		public override void ZoomWindow(Rectangle rect)
		{
			int gap=GapHeight((Point)new VectorRect(rect).Center);
			float k=Math.Max((float)rect.Width/ClientSize.Width, (float)rect.Height/ClientSize.Height);
			if (Zoom.Scale/k>MaxZoom) k=Zoom.Scale/MaxZoom;
			origin.Y+=gap;
			origin=(origin-new Vector(rect.Location))/k+new Vector(ClientSize)/2-new Vector(rect.Size)/2/k;
			origin.Y-=gap;
			zoomMode=ZoomMode.Scale;
			zoomScale=Zoom.Scale/k;
			Invalidate();
		}
		/// <summary>
		/// Zoom steps multiply by 1.1 and 0.9, so in then out does not return to the start: 1
		/// becomes 1.1, then 0.99.
		/// </summary>
		public override void ZoomIn(Point center)
		{
			ChangeZoom(center, Zoom.Scale*1.1f);
		}
		public override void ZoomOut(Point center)
		{
			ChangeZoom(center, Zoom.Scale*0.9f);
		}
  }
}
