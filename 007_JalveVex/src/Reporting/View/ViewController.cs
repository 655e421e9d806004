/*
 * Abstract base for views that show a document's pages in a client area. It declares the zoom,
 * paging, hit-testing and scroll-bar members and owns invalidation batching. Invalidate raises
 * NeedInvalidate at once unless BeginUpdate calls are outstanding; in that case one notification
 * waits for the EndUpdate that brings the count back to zero. Sync copies client size, page and
 * zoom from another controller inside one batch, so listeners get at most one invalidation.
 */
using System;
using System.Drawing;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.DOM;

namespace JalveVex.Reporting.View{
  internal abstract class ViewController{
		/// <summary>
		/// MinMargin is the screen gap kept around the page, ScaleFactor turns page sizes into
		/// screen sizes at zoom 1, and the zoom scale is clamped to MinZoom..MaxZoom.
		/// </summary>
		public const int MinMargin=4;
		public const int WheelStep=8;
		public const float ScaleFactor=0.32f;
		public const float MaxZoom=100f;
		public const float MinZoom=0.01f;

		//---Members----------------------------------------
		private Document document=null;
		/// <summary>
		/// The synchronized accessors lock on the controller, so concurrent subscribe and
		/// unsubscribe calls do not lose handlers.
		/// </summary>
		private EventHandler needInvalidateHandler;
		/// <summary>
		/// Nesting depth of BeginUpdate; needInvalidate records an Invalidate requested while it is
		/// above zero.
		/// </summary>
		private int updateCount=0;
		private bool needInvalidate=false;
		//---Init-------------------------------------------
		public ViewController(Document document){
			this.document=document;
		}
		//--------------------------------------------------
		public void Sync(ViewController prevController){
			BeginUpdate();
			try{
				ClientSize=prevController.ClientSize;
				PageNumber=prevController.PageNumber;
				Zoom=prevController.Zoom;
			}finally{
				EndUpdate();
			}
		}
		//---Attrs------------------------------------------
		public Document Document{
			get{
				return document;
			}
		}
		public event EventHandler NeedInvalidate{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
			  needInvalidateHandler+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				needInvalidateHandler-=value;
			}
		}
		//--------------------------------------------------
		public abstract Size ClientSize{get; set;}
		public abstract int PageNumber{get; set;}
		/// <summary>
		/// The default returns (0,0) for any point.
		/// </summary>
		public virtual Vector ScreenToPage(Vector point){
			return new Vector(0, 0);
		}
		public abstract Zoom Zoom{get; set;}
		//--------------------------------------------------
		public void BeginUpdate(){
			updateCount++;
		}
		/// <summary>
		/// Each call must match a BeginUpdate; a batch in which Invalidate was never called sends
		/// nothing.
		/// </summary>
		public void EndUpdate(){
			updateCount--;
			if (updateCount == 0 && needInvalidate){
				needInvalidate = false;
				OnNeedInvalidate();
			}
		}
		public void Invalidate()
		{
			// The flag is cleared before notifying, so nothing stays pending once the notification
			// is sent.
			needInvalidate = true;
			if (updateCount == 0){
				needInvalidate = false;
				OnNeedInvalidate();
			}
		}
		/// <summary>
		/// Overrides do their recalculation before calling this, so handlers see the updated state.
		/// </summary>
		protected virtual void OnNeedInvalidate(){
			if (needInvalidateHandler!=null) needInvalidateHandler(this, EventArgs.Empty);
		}
		//--------------------------------------------------
		public abstract void Paint(Graphics g);
		public abstract VectorRect ObjectBounds2Screen(ReportControl control);
		public abstract Vector PointToScreen(Vector point);
		public abstract ReportControl GetObjectAt(Point point);
		public void EnsureVisible(ReportControl control){
			EnsureVisible(control, false);
		}
		public abstract void PanView(float dx, float dy);
		public abstract bool IsVisible(ReportControl control);
		public abstract void EnsureVisible(ReportControl control, bool alignTop);
		public abstract ViewController Clone();
		//scoll bars
		public abstract bool HScrollBarActive{get;}
		public abstract float HScrollBarMaximum{get;}
		public abstract float HScrollBarLarge{get;}
		public abstract float HScrollBarSmall{get;}
		public abstract float HScrollBarPosition{get; set;}
		public abstract bool VScrollBarActive{get;}
		public abstract float VScrollBarMaximum{get;}
		public abstract float VScrollBarLarge{get;}
		public abstract float VScrollBarSmall{get;}
		public abstract float VScrollBarPosition{get; set;}
		public abstract void ChangeZoom(Point center, float scale);
		/// <summary>
		/// Zooms around the client centre, e.g. (400,300) for an 800x600 client.
		/// </summary>
		public void ZoomIn()
		{
			ZoomIn(new Point(ClientSize.Width / 2, ClientSize.Height / 2));
		}
		public abstract void ZoomWindow(Rectangle rect);
		public abstract void ZoomIn(Point center);
		public void ZoomOut()
		{
			ZoomOut(new Point(ClientSize.Width / 2, ClientSize.Height / 2));
		}
		public abstract void ZoomOut(Point center);
		public abstract void PageDown();
		public abstract void PageUp();
		public abstract void PageHome();
		public abstract void PageEnd();
		public abstract void MouseWheel(bool upDownFlag);
  }
}
