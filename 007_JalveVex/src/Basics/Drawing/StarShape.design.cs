/*
 * Builds a closed star path inside a rectangle by alternating points on an outer ellipse that
 * touches the rectangle and an inner ellipse scaled by InternalRadius, with Points tips rotated by
 * StartAngle degrees.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace JalveVex.Basics.Drawing
{
	#region StarShape
	
	public class StarShape : ShapeBase
	{
		[Stored(StoredModes.Value), DefaultValue(0.38f)]
		public float InternalRadius
		{
			get { return internalRadius; }
			set { internalRadius = value; }
		}
		
		[Stored(StoredModes.Value), DefaultValue(5)]
		public int Points
		{
			get { return points; }
			set { points = value; }
		}
		
		[Stored(StoredModes.Value), DefaultValue(0f)]
		public float StartAngle
		{
			get { return startAngle; }
			set { startAngle = value; }
		}
		
		public override System.Drawing.Drawing2D.GraphicsPath CreatePath(RectangleF rect)
		{
			System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
			
			float cX = rect.X + rect.Width/2;
			float cY = rect.Y + rect.Height/2;
			
			// Outter radius
			float radiusX = rect.Width/2;
			float radiusY = rect.Height/2;
			
			// Inner radius
			float i_radiusX = radiusX * internalRadius;
			float i_radiusY = radiusY * internalRadius;
			
			// This is half the gap between tips; with 5 points the tips are 72 degrees apart and
			// each inner vertex sits 36 degrees after its tip.
			float angleIncrement = (float)Math.PI / points;
			float angleSafe = angleIncrement * 2;
		
			p.StartFigure();
			
			// Even slots hold the tips and odd slots hold the inner vertices between them.
			PointF[] pts = new PointF[points*2];
			
			for ( int i = 0 ; i < points ; i++ )
			{
				float angle;
				float pointX;
				float pointY;
				
				//Outter
				angle = (float)(i * angleSafe + Math.PI*startAngle/180);

				pointX = cX + (float)(radiusX * Math.Sin(angle));
				// Using sine for x and subtracting cosine for y measures angles clockwise from the
				// top, so a StartAngle of 0 puts the first tip at top center.
				pointY = cY - (float)(radiusY * Math.Cos(angle));
				pts[i*2] = new PointF(pointX, pointY);
				
				//Inner
				angle += angleIncrement;
				
				pointX = cX + (float)(i_radiusX * Math.Sin(angle));
				pointY = cY - (float)(i_radiusY * Math.Cos(angle));
				pts[i*2+1] = new PointF(pointX, pointY);
			}

			p.AddLines(pts);
			p.CloseFigure();
			return p;
		}

		private float internalRadius = 0.38f;
		private int points = 5;
		private float startAngle = 0f;
	}
	#endregion
}
