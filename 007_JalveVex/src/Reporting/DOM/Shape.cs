/*
 * A control that draws a shape. ShapeStyle builds a path inside the content rectangle, Fill paints
 * its inside and Line its outline, and then the box border is drawn over it. When rendered, it
 * copies its settings into a new Shape and adds that copy to the production page.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVex.Basics;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// A drawn shape (rectangle, ellipse, arrow ...) filled by Fill and outlined by Line.
	/// </summary>
	[ToolboxBitmap(typeof(Shape))]
	public class Shape : Box
	{
		private ShapeBase shapeStyle = new RectangleShape();
		private BorderLine line = new BorderLine(LineStyle.Solid, Color.Black, 1f);

		[Stored(StoredModes.Entity)]
		[Category("Appearance")]
		public ShapeBase ShapeStyle
		{
			get { return shapeStyle; }
			set { shapeStyle = value; }
		}

		[Stored(StoredModes.Value)]
		[Category("Appearance")]
		[ReportBindable]
		public BorderLine Line
		{
			get { return line; }
			set { line = value; }
		}

		protected override void PaintContent(PaintArguments args)
		{
			// With no shape style, or when the style returns a null path, no fill or outline is
			// drawn.
			if (shapeStyle == null)
				return;
			Graphics g = args.Graphics;
			using (GraphicsPath path = shapeStyle.CreatePath(ContentRectangle))
			{
				if (path == null)
					return;
				if (Fill != null)
					using (Brush b = Fill.CreateBrush(ContentRectangle))
						g.FillPath(b, path);
				// A LineStyle.None outline is skipped, but the fill is still painted.
				if (line.Style != LineStyle.None)
					using (Pen p = line.CreatePen())
						g.DrawPath(p, path);
			}
		}

		protected override void OnPaint(PaintArguments args)
		{
			PaintContent(args);
			PaintBorder(args);
		}

		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			Shape target = production as Shape;
			// The shape style is cloned so that the production copy does not share the template's
			// ShapeBase object. Line is assigned as is.
			target.ShapeStyle = shapeStyle == null ? null : (ShapeBase)shapeStyle.Clone();
			target.Line = line;
		}

		public override void Render()
		{
			// Each call makes a separate copy, placed by RenderLocation and added to the engine's
			// current production page.
			Shape production = new Shape();
			PopulateProperties(production);
			RenderLocation(production);
			Engine.ProductionPage.Controls.Add(production);
		}
	}
}
