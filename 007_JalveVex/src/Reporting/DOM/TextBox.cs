/*
 * Draws a control's text inside its content rectangle with alignment, an optional text fill and
 * rotation by quarter turns. It also works out a render height that can grow or shrink to fit the
 * measured text. Rendering creates a new TextBox, copies properties into it (with Text replaced by
 * the formatted value), positions it and adds it to the engine's production page. On Mono, text
 * layout is converted to pixels under a manual clip.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using JalveVex.Basics;
using JalveVex.Basics.Text;
using JalveVex.Reporting.DOM.Design;
using JalveVex.Basics.Drawing;
using RectangleF=System.Drawing.RectangleF;
using FontFamily=System.Drawing.FontFamily;
using FontStyle=System.Drawing.FontStyle;
using Point=System.Drawing.Point;
using Rectangle=System.Drawing.Rectangle;
using Pen=System.Drawing.Pen;
using Brush=System.Drawing.Brush;
using Graphics=System.Drawing.Graphics;

namespace JalveVex.Reporting.DOM
{
	[ToolboxBitmap(typeof(TextBox))]
	public class TextBox: TextControl
	{
		#region Fields
		private FillPattern textFill=null;
		private bool canGrow=false;
		private bool canShrink=false;
		private int angle=0;
		/// <summary>
		/// True when the Mono.Runtime type can be loaded, that is, when running on Mono; it is
		/// evaluated once per process.
		/// </summary>
		private static readonly bool layoutInPixels=System.Type.GetType("Mono.Runtime")!=null;
		#endregion
		#region Properties
		
		[ReportBindable]
		[Category("Appearance")]
		[Stored(StoredModes.Entity)]
		public FillPattern TextFill
		{
			// Same fallback as Border and Fill: own text fill, then the style's TextFill, else
			// null.
			get
			{
				if (textFill!=null) return textFill;
				Style style=GetStyle();
				if (style!=null)
					return style.TextFill;
				else
					return null;
			}
			set{textFill=value;}
		}

		public bool ShouldSerializeTextFill()
		{
			return (textFill!=null);
		}

		public void ResetTextFill()
		{
			textFill=null;
		}
		
		[DefaultValue(false)]
		[Stored(StoredModes.Value)]
		[Category("Render"), ReportBindable]
		public bool CanGrow
		{
			get{return canGrow;}
			set{canGrow = value;}
		}

		[DefaultValue(false)]
		[Stored(StoredModes.Value)]
		[Category("Render"), ReportBindable]
		public bool CanShrink
		{
			get{return canShrink;}
			set{canShrink = value;}
		}
		[DefaultValue(0)]
		[Stored(StoredModes.Value)]
		[Category("Appearance"), ReportBindable]
		public int Angle{
			get{return angle;}
			// Any value other than 0, 90, 180 or 270 is ignored and the previous angle is kept, so
			// RotateGraphics only ever sees these four cases.
			set{if (value==0 || value==90 || value==180 || value==270) angle=value;}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Maps each of the nine ContentAlignment values to a horizontal Alignment and a vertical
		/// LineAlignment; e.g. BottomRight gives Far and Far. Any other value keeps the
		/// StringFormat defaults.
		/// </summary>
		private StringFormat GetStringFormat()
		{
			StringFormat result=new StringFormat();
			switch(TextAlign){
				case ContentAlignment.BottomCenter:
					result.Alignment=StringAlignment.Center;
					result.LineAlignment=StringAlignment.Far;
					break;
				case ContentAlignment.BottomLeft:
					result.Alignment=StringAlignment.Near;
					result.LineAlignment=StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					result.Alignment=StringAlignment.Far;
					result.LineAlignment=StringAlignment.Far;
					break;
				case ContentAlignment.MiddleCenter:
					result.Alignment=StringAlignment.Center;
					result.LineAlignment=StringAlignment.Center;
					break;
				case ContentAlignment.MiddleLeft:
					result.Alignment=StringAlignment.Near;
					result.LineAlignment=StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					result.Alignment=StringAlignment.Far;
					result.LineAlignment=StringAlignment.Center;
					break;
				case ContentAlignment.TopCenter:
					result.Alignment=StringAlignment.Center;
					result.LineAlignment=StringAlignment.Near;
					break;
				case ContentAlignment.TopLeft:
					result.Alignment=StringAlignment.Near;
					result.LineAlignment=StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					result.Alignment=StringAlignment.Far;
					result.LineAlignment=StringAlignment.Near;
					break;
			}
			return result;
		}

		/// <summary>
		/// With the default prepend order, drawing coordinates are rotated first and then shifted
		/// by the translation. This brings quarter-turned text back inside the box: 90 shifts right
		/// by the width, 180 by width and height, 270 down by the height. For 90 and 270 the layout
		/// rectangle swaps its sides, e.g. 200x50 becomes 50 wide and 200 high.
		/// </summary>
		private RectangleF RotateGraphics(float rotateAngle, Graphics g, RectangleF r)
		{
			RectangleF result=r;
			switch(Angle)
			{
				case 90:
					result=new RectangleF(r.Left, r.Top, r.Height, r.Width);
					g.TranslateTransform(r.Width, 0);
					break;
				case 180:
					g.TranslateTransform(r.Width, r.Height);
					break;
				case 270:
					result=new RectangleF(r.Left, r.Top, r.Height, r.Width);
					g.TranslateTransform(0, r.Height);
					break;
			}
			g.RotateTransform(rotateAngle);
			return result;
		}
		/// <summary>
		/// Rotated text is drawn inside a graphics container that also switches to document units.
		/// Closing the container at the end restores the unit and transform for later painting.
		/// </summary>
		protected override void PaintContent(PaintArguments args)
		{
			Graphics gr=args.Graphics;
			VectorRect r=ContentRectangle;
			RectangleF rectangle=(RectangleF)r;
			GraphicsContainer savedGraphicsState=null;
			if (Angle!=0)
			{
				savedGraphicsState=gr.BeginContainer();
				gr.PageUnit=GraphicsUnit.Document;
				rectangle=RotateGraphics(Angle, gr, rectangle);
			}
			StringFormat format=GetStringFormat();
			Brush textBrush;
			if (TextFill!=null)
				textBrush=TextFill.CreateBrush(rectangle);
			else
				textBrush=new SolidBrush(Color.Black);

			gr.TextRenderingHint=TextRenderingHint.ClearTypeGridFit;
			
			// Text and Value share one field, so with no value the text is empty. In that case a
			// Value binding shows as its expression in angle brackets, e.g. <Total>. When there is
			// a value and a TextFormat, the formatted value replaces the text.
			string text=Text;
			if (Value==null){
				if (DataBindings.FindBinding("Value")!=null)
					text="<"+DataBindings.FindBinding("Value").Expression+">";
			}else
				if (TextFormat != null) text = TextFormat.FormatValue(Value);

			// libgdiplus (Mono) lays a string's rectangle out in device pixels under
			// GraphicsUnit.Document but clips it in document units, so the text fell outside its
			// clip and nothing showed: there the rectangle goes in pixels and the clip is set here.
			GraphicsState textState=null;
			if (layoutInPixels && gr.PageUnit==GraphicsUnit.Document)
			{
				textState=gr.Save();
				gr.SetClip(rectangle, CombineMode.Intersect);
				format.FormatFlags|=StringFormatFlags.NoClip;
				// Document units are 1/300 inch, so each coordinate is scaled by DPI/300; e.g. at
				// 96 DPI a rectangle 300 units wide becomes 96 pixels. NoClip is set because the
				// clip was just applied to the Graphics itself.
				rectangle=new RectangleF(rectangle.X*gr.DpiX/300f, rectangle.Y*gr.DpiY/300f, rectangle.Width*gr.DpiX/300f, rectangle.Height*gr.DpiY/300f);
			}
			gr.DrawString(text
				,Font, textBrush, rectangle, format);
			if (textState!=null)
				gr.Restore(textState);

			textBrush.Dispose();
			if (Angle!=0)
			{
				gr.EndContainer(savedGraphicsState);
			}
		}

		/// <summary>
		/// Starts from the design height and changes it only for text at 0 or 180 degrees, where
		/// the text runs horizontally. The text is measured across the content width with a layout
		/// height of 50000, and the margins are added back. Example: measured 40 with top and
		/// bottom margins of 5 gives 50, so a 30-high box with CanGrow renders 50 high and a
		/// 70-high box with CanShrink also renders 50 high.
		/// </summary>
		protected override void CalculateRenderHeight()
		{
			RenderHeight=Size.Height;
			if ((CanGrow || CanShrink) && (angle==0 || angle==180))
			{
				SizeF size=(SizeF)ContentRectangle.Size;
				size.Height=50000;
				string text=Text;
				if (TextFormat != null)
					text=TextFormat.FormatValue(Value);
				Graphics g=Engine.GetGraphics();
				float textHeight=g.MeasureString(text, Font, size, GetStringFormat()).Height;
				float newHeight=textHeight+this.Margins.Top+this.Margins.Bottom;
				if (CanGrow && newHeight>Size.Height)
				{
					RenderHeight=newHeight;
				}

				if (CanShrink && newHeight<Size.Height)
				{
					RenderHeight=newHeight;
				}

			}			
		}
		
		public override void InitNew()
		{
			base.InitNew();
			Text="text";
		}

		/// <summary>
		/// Runs after TextControl's copy, so a TextFormat's output replaces the raw text already
		/// set. The own text fill instance is passed on as is, without a clone. Angle is always
		/// copied.
		/// </summary>
		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties (production);
			TextBox target=production as TextBox;
			if (textFill!=null)
				target.TextFill=TextFill;
			if (TextFormat != null)
				target.Text = TextFormat.FormatValue(Value);
			target.Angle = Angle;
		}

		/// <summary>
		/// Builds the rendered instance: a fresh TextBox receives the copied properties,
		/// RenderLocation is applied to it, and it is added to the engine's current production
		/// page.
		/// </summary>
		public override void Render()
		{
			TextBox render=new TextBox();
			PopulateProperties(render);
			RenderLocation(render);
			Engine.ProductionPage.Controls.Add(render);
		}
		#endregion
	}
}
