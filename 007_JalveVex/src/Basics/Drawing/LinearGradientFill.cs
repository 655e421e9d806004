/*
 * A fill pattern that paints a two-color linear gradient, at an angle in degrees, across whatever
 * rectangle it is asked to fill.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JalveVex.Basics.Drawing
{
	/// <summary>
	/// A two-color linear gradient over the filled rectangle.
	/// </summary>
	public class LinearGradientFill : FillPattern
	{
		private Color startColor = Color.White;
		private Color endColor = Color.Black;
		private float angle = 0f;

		public LinearGradientFill()
		{
		}

		public LinearGradientFill(Color startColor, Color endColor, float angle)
		{
			this.startColor = startColor;
			this.endColor = endColor;
			this.angle = angle;
		}

		/// <summary>
		/// Stored as attribute values when the fill is saved.
		/// </summary>
		[Stored(StoredModes.Value)]
		public Color StartColor { get { return startColor; } set { startColor = value; } }
		[Stored(StoredModes.Value)]
		public Color EndColor { get { return endColor; } set { endColor = value; } }
		[Stored(StoredModes.Value)]
		public float Angle { get { return angle; } set { angle = value; } }

		public override Brush CreateBrush(RectangleF rect)
		{
			// An empty or negative-size rectangle gets a solid brush of the start color instead of
			// a gradient brush.
			if (rect.Width <= 0 || rect.Height <= 0)
				return new SolidBrush(startColor);
			return new LinearGradientBrush(rect, startColor, endColor, angle);
		}

		public override Color GetReplaceColor()
		{
			// Averages each channel with integer division and gives full opacity: white and black
			// give (127, 127, 127).
			return Color.FromArgb((startColor.R + endColor.R) / 2, (startColor.G + endColor.G) / 2, (startColor.B + endColor.B) / 2);
		}

		public override object Clone()
		{
			// Copies all three settings into a new fill.
			return new LinearGradientFill(startColor, endColor, angle);
		}
	}
}
