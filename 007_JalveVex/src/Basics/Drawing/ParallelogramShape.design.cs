/*
 * Builds a closed four-sided path inside a rectangle, with its top edge pushed right and its
 * bottom edge pushed left by the same horizontal offset, derived from the stored Angle in degrees.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace JalveVex.Basics.Drawing
{
	#region ParallelogramShape
	
	public class ParallelogramShape : ShapeBase
	{
		[Stored(StoredModes.Value), DefaultValue(30f)]
		public float Angle
		{
			get { return angle; }
			set { angle = value; }
		}
		
		public override System.Drawing.Drawing2D.GraphicsPath CreatePath(RectangleF rect)
		{
			System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
			
			// The offset is height times the sine of Angle, capped at the width: height 100 at 30
			// degrees gives 50.
			float dX = (float)Math.Min( rect.Height*Math.Sin(angle*Math.PI/180), rect.Width);

			p.StartFigure();
			p.AddLines(new PointF[] { new PointF(rect.Left + dX, rect.Top),
									new PointF(rect.Right, rect.Top),
									new PointF(rect.Right - dX, rect.Bottom),
									new PointF(rect.Left, rect.Bottom)});
			p.CloseFigure();
			
			return p;
		}

		private float angle = 30f;
	}
	#endregion
}
