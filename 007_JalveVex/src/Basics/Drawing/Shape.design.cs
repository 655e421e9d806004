/*
 * Builds a closed diamond whose four corners sit at the midpoints of the bounding rectangle's
 * edges.
 */
using System.Drawing;
using System.Drawing.Design;

namespace JalveVex.Basics.Drawing
{
	#region DiamondShape
	
	public class DiamondShape : ShapeBase
	{
		public override System.Drawing.Drawing2D.GraphicsPath CreatePath(RectangleF rect)
		{
			System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
			p.StartFigure();
			// Corners go top, left, bottom, right; CloseFigure adds the edge from right back to
			// top.
			p.AddLines(new PointF[] { new PointF(rect.X + rect.Width/2, rect.Y),
									new PointF(rect.X, rect.Y + rect.Height/2),
									new PointF(rect.X + rect.Width/2, rect.Y + rect.Height),
									new PointF(rect.X + rect.Width, rect.Y + rect.Height/2)});
			p.CloseFigure();
			return p;
		}
	}
	#endregion
}
