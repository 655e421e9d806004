/*
 * A two-float value type used both as a point (X, Y) and as a size (Width, Height); both pairs
 * name the same two fields. It converts implicitly to and from GDI+ points and sizes and converts
 * between Units. It can also snap to a grid and supports vector arithmetic and value equality.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using JalveVex.Basics.Drawing.Design;

namespace JalveVex.Basics.Drawing
{
	/// <summary>
	/// A point or a size in report units (X = Width, Y = Height).
	/// </summary>
	[TypeConverter(typeof(VectorConverter))]
	public struct Vector
	{
		private float x;
		private float y;

		public Vector(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		public Vector(PointF p) : this(p.X, p.Y) {}
		public Vector(SizeF s) : this(s.Width, s.Height) {}
		public Vector(Point p) : this(p.X, p.Y) {}
		public Vector(Size s) : this(s.Width, s.Height) {}

		public float X { get { return x; } set { x = value; } }
		public float Y { get { return y; } set { y = value; } }

		[Browsable(false)]
		public float Width { get { return x; } set { x = value; } }
		[Browsable(false)]
		public float Height { get { return y; } set { y = value; } }

		[Browsable(false)]
		public bool IsEmpty { get { return x == 0f && y == 0f; } }

		public Vector ConvertUnits(Unit fromUnit, Unit toUnit)
		{
			// Example: 2 inches to internal units uses k = 300 / 1, giving 600. To millimeters, k
			// = 300 / 11.811 ≈ 25.4, giving 50.8.
			float k = fromUnit.K / toUnit.K;
			return new Vector(x * k, y * k);
		}

		private static float Round(float value, float grid)
		{
			// A grid of zero turns snapping off for that axis.
			if (grid == 0f)
				return value;
			// Snaps to the nearest multiple: 37 on a grid of 10 gives 40. Math.Round rounds halves
			// to even, so 25 gives 20 and 35 gives 40.
			return (float)Math.Round(value / grid) * grid;
		}
		public Vector Quant(float xGrid, float yGrid)
		{
			return new Vector(Round(x, xGrid), Round(y, yGrid));
		}
		public Vector QuantX(float xGrid)
		{
			return new Vector(Round(x, xGrid), y);
		}
		public Vector QuantY(float yGrid)
		{
			return new Vector(x, Round(y, yGrid));
		}

		public static Vector operator +(Vector a, Vector b) { return new Vector(a.x + b.x, a.y + b.y); }
		public static Vector operator -(Vector a, Vector b) { return new Vector(a.x - b.x, a.y - b.y); }
		public static Vector operator -(Vector a) { return new Vector(-a.x, -a.y); }
		public static Vector operator *(Vector a, float k) { return new Vector(a.x * k, a.y * k); }
		public static Vector operator *(float k, Vector a) { return new Vector(a.x * k, a.y * k); }
		public static Vector operator /(Vector a, float k) { return new Vector(a.x / k, a.y / k); }
		public static bool operator ==(Vector a, Vector b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector a, Vector b) { return !(a == b); }

		/// <summary>
		/// Conversions to PointF and SizeF, and from the integer and float GDI+ types, lose
		/// nothing, so they are implicit.
		/// </summary>
		public static implicit operator PointF(Vector v) { return new PointF(v.x, v.y); }
		public static implicit operator SizeF(Vector v) { return new SizeF(v.x, v.y); }
		public static implicit operator Vector(PointF p) { return new Vector(p); }
		public static implicit operator Vector(SizeF s) { return new Vector(s); }
		public static implicit operator Vector(Point p) { return new Vector(p); }
		public static implicit operator Vector(Size s) { return new Vector(s); }
		/// <summary>
		/// Explicit because the int cast truncates toward zero, e.g. 2.9 becomes 2 and −2.9 becomes
		/// −2.
		/// </summary>
		public static explicit operator Point(Vector v) { return new Point((int)v.x, (int)v.y); }
		public static explicit operator Size(Vector v) { return new Size((int)v.x, (int)v.y); }

		public override bool Equals(object o)
		{
			return o is Vector && this == (Vector)o;
		}
		public override int GetHashCode()
		{
			// A plain XOR would give (a, b) and (b, a) the same hash; shifting y's hash removes
			// that symmetry.
			return x.GetHashCode() ^ (y.GetHashCode() << 1);
		}
		public override string ToString()
		{
			// Written as "x; y", each number formatted with the current culture.
			return x.ToString() + "; " + y.ToString();
		}
	}
}
