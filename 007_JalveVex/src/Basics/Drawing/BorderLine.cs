/*
 * A value type for one side of a border: a LineStyle, a color and a width in points, with value
 * equality. CreatePen turns it into a GDI+ pen in internal units of 1/300 inch.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVex.Basics.Drawing.Design;

namespace JalveVex.Basics.Drawing
{
	/// <summary>
	/// One side of a border: style, color and width in points.
	/// </summary>
	[TypeConverter(typeof(BorderLineConverter))]
	[Editor(typeof(LineStyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public struct BorderLine
	{
		private LineStyle style;
		private Color color;
		private float width;

		public BorderLine(LineStyle style, Color color, float width)
		{
			this.style = style;
			this.color = color;
			this.width = width;
		}

		public LineStyle Style { get { return style; } set { style = value; } }
		public Color Color { get { return color; } set { color = value; } }
		public float Width { get { return width; } set { width = value; } }

		/// <summary>
		/// A pen in internal units (1/300 inch); the width is given in points.
		/// </summary>
		public Pen CreatePen()
		{
			// Converts points to internal units. One point is 300/72 ≈ 4.17 units, so a 1.5 pt
			// line gives a 6.25-unit pen. The caller owns and disposes the pen.
			Pen p = new Pen(color, width * 300f / 72f);
			// None and Solid have no case here and keep the pen's default solid dash style.
			switch (style)
			{
				case LineStyle.Dash: p.DashStyle = DashStyle.Dash; break;
				case LineStyle.Dot: p.DashStyle = DashStyle.Dot; break;
				case LineStyle.DashDot: p.DashStyle = DashStyle.DashDot; break;
				case LineStyle.DashDotDot: p.DashStyle = DashStyle.DashDotDot; break;
			}
			return p;
		}

		public static bool operator ==(BorderLine a, BorderLine b)
		{
			// All three fields must match. Colors compare with Color ==, so a named color and the
			// same ARGB value built with FromArgb are not equal.
			return a.style == b.style && a.color == b.color && a.width == b.width;
		}
		public static bool operator !=(BorderLine a, BorderLine b)
		{
			return !(a == b);
		}
		public override bool Equals(object obj)
		{
			return obj is BorderLine && this == (BorderLine)obj;
		}
		public override int GetHashCode()
		{
			// Built from the same three fields as ==, so equal lines hash equally.
			return style.GetHashCode() ^ color.GetHashCode() ^ width.GetHashCode();
		}
	}
}
