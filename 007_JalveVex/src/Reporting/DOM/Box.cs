/*
 * Defines a rectangular report control that paints an optional fill, then subclass content, then
 * an optional border over its display rectangle. Border and Fill use the control's own value when
 * set and otherwise fall back to its style. Only own values count for serialization and are cloned
 * into the rendered copy. Margins inset the content rectangle that subclasses draw into.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVex.Basics;
using JalveVex.Reporting.DOM.Design;
using JalveVex.Basics.Drawing;
using RectangleF=System.Drawing.RectangleF;
using Point=System.Drawing.Point;
using Rectangle=System.Drawing.Rectangle;
using Pen=System.Drawing.Pen;
using Brush=System.Drawing.Brush;
using Graphics=System.Drawing.Graphics;
using PointF=System.Drawing.PointF;

namespace JalveVex.Reporting.DOM
{
	[ToolboxBitmap(typeof(Box)), ]
	public class Box: VisualControl
	{
		//------Fields------------------------------------
		private Border border=null;
		private FillPattern fill=null;
		//------Properties--------------------------------
	    [Stored(StoredModes.Entity)]
		[Category("Appearance")]
		[ReportBindable]
		public Border Border
		{
			// Returns the own border when set, else the style's border, or null when there is no
			// style; ResetBorder clears the field so the style value shows again.
			get
			{
				if (border!=null) return border;
				Style style=GetStyle();
				if (style!=null)
					return style.Border;
				else
					return null;
			}
			set{border=value;}
		}

		/// <summary>
		/// True only for a border set on this control, so a border inherited from the style is
		/// never stored with the control.
		/// </summary>
		public bool ShouldSerializeBorder()
		{
			return (border!=null);
		}

		public void ResetBorder()
		{
			border=null;
		}


		[ReportBindable]
		[Stored(StoredModes.Entity)]
		[Category("Appearance")]
		public FillPattern Fill
		{
			// Resolved like Border: own fill first, then the style's Fill, else null, in which
			// case PaintBackground fills nothing.
			get
			{
				if (fill!=null) return fill;
				Style style=GetStyle();
				if (style!=null)
					return style.Fill;
				else
					return null;
			}
			set{fill=value;}
		}

		public bool ShouldSerializeFill()
		{
			return (fill!=null);
		}

		public void ResetFill()
		{
			fill=null;
		}
		
		private Margins margins=new Margins();
		[Stored(StoredModes.Entity)]
		[Category("Appearance"), ReportBindable]
		public Margins Margins{
			get{
				return margins;
			}
			set{
				margins=value;
			}
		}
		/// <summary>
		/// Margins are stored only when they are not empty.
		/// </summary>
		public bool ShouldSerializeMargins(){
			return !margins.IsEmpty;
		}

		[Browsable(false)]
		public VectorRect ContentRectangle
		{
			// Size minus the margins, placed at the top-left margin; e.g. size 100x50 with 5 on
			// every side gives a rectangle at (5,5), 90 wide and 40 high.
			get
			{
				Vector size=Size;
				return new VectorRect(margins.Left, margins.Top,size.X-margins.Right-margins.Left,size.Y-margins.Bottom-margins.Top);
			}
		}
		#region Methods
		
		/// <summary>
		/// The brush is created for the display rectangle so the pattern maps to the control's
		/// bounds, and it is disposed right after filling.
		/// </summary>
		protected void PaintBackground(PaintArguments args){
			Graphics g=args.Graphics;
			RectangleF rectangle=DisplayRectangle;

			if (Fill!=null)
			{
				Brush b=Fill.CreateBrush(rectangle);
				g.FillRectangle(b, rectangle);
				b.Dispose();
			}
		}

		protected void PaintBorder(PaintArguments args)
		{
			Graphics g=args.Graphics;
			RectangleF rectangle=DisplayRectangle;
			if (Border!=null)
				Border.DrawBorder(g, rectangle);
		}
		
		protected virtual void PaintContent(PaintArguments args)
		{
		}

		/// <summary>
		/// Background first, content over it, border last so the border stays on top of the
		/// content. Any exception while painting is caught and discarded, which ends painting of
		/// this control.
		/// </summary>
		protected override void OnPaint(PaintArguments args){
			try{
				PaintBackground(args);
				PaintContent(args);
				PaintBorder(args);
			}catch{}
		}

		/// <summary>
		/// production must be a Box. Only own border, fill and margins are copied, each cloned so
		/// the rendered copy holds its own instances rather than the template's.
		/// </summary>
		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties (production);
			Box target=production as Box;
			if (ShouldSerializeBorder())
				target.Border=(Border)Border.Clone();
			if (ShouldSerializeFill())
				target.Fill=(FillPattern)Fill.Clone();
			if (!margins.IsEmpty)
				target.Margins=(Margins)Margins.Clone();
		}
    #endregion  
  }
}
