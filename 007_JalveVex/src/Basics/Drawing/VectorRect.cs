/*
 * A mutable float rectangle value type, kept as a location plus a size, with derived edges,
 * corners and centers, unit conversion, grid snapping and set operations. Containment,
 * intersection and union are handed to System.Drawing.RectangleF through the implicit conversion,
 * so their edge behavior follows that type. Equality compares the Location and Size vectors, and
 * both conversions to integer Rectangle truncate each component.
 */
using System;
using System.Drawing;
using System.ComponentModel;


namespace JalveVex.Basics.Drawing
{
	public struct VectorRect
	{
		private float x;
		public float X
		{
			get{return x;}
			set{x = value;}
		}
		private float y;
		public float Y
		{
			get{return y;}
			set{y = value;}
		}
		private float width;
		public float Width
		{
			get{return width;}
			set{width = value;}
		}
		private float height;
		public float Height
		{
			get{return height;}
			set{height = value;}
		}
		public Vector Location
		{
			get{return new Vector(x,y);}
			set{x = value.X; y=value.Y;}
		}
		public Vector Size
		{
			get{return new Vector(width,height);}
			set{width = value.X; height=value.Y;}
		}
		public float Top
		{
			get{return y;}
		}
		public float Bottom
		{
			// Edges are computed as position plus size, so with a negative width or height Right
			// lies left of Left and Bottom above Top; PositiveRectangle normalizes that.
			get{return y+height;}
		}
		public float Left
		{
			get{return x;}
		}
		public float Right
		{
			get{return x+width;}
		}
		public Vector TopLeft
		{
			get{return new Vector(Left,Top);}
		}
		public Vector BottomLeft
		{
			get{return new Vector(Left,Bottom);}
		}
		public Vector TopRight
		{
			get{return new Vector(Right,Top);}
		}
		public Vector BottomRight
		{
			get{return new Vector(Right,Bottom);}
		}
		public float CenterX
		{
			// Example: x = 10 and width = 5 give a center of 12.5.
			get{return x+width/2;}
		}
		public float CenterY
		{
			get{return y+height/2;}
		}
		public Vector TopCenter
		{
			get{return new Vector(CenterX,Top);}
		}
		public Vector BottomCenter
		{
			get{return new Vector(CenterX,Bottom);}
		}
		public Vector LeftCenter
		{
			get{return new Vector(Left,CenterY);}
		}
		public Vector RightCenter
		{
			get{return new Vector(Right,CenterY);}
		}
		public Vector Center
		{
			get{return new Vector(CenterX,CenterY);}
		}
		public VectorRect( float x, float y, float width, float height )
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		public VectorRect(Vector location, Vector size):this(location.X,location.Y,size.X,size.Y)
		{
		}
		public VectorRect(Rectangle rect):this(rect.X,rect.Y,rect.Width,rect.Height)
		{}
		public VectorRect (RectangleF rect):this(rect.X,rect.Y,rect.Width,rect.Height)
		{}
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		public float Area()
		{
			return width*height;
		}
		public VectorRect ConvertUnits(Unit fromUnit, Unit toUnit)
		{
			// Every component is scaled by the ratio of the two units' K values; for example,
			// fromUnit.K = 2 and toUnit.K = 0.5 give k = 4, so a width of 3 becomes 12.
			float k = fromUnit.K/toUnit.K;
			return new VectorRect(
				x*k,
				y*k,
				width*k,
				height*k);
		}
		[System.ComponentModel.Browsable(false)]
		public bool IsEmpty
		{
			// Empty only when both dimensions are exactly zero; a zero width with a nonzero height
			// is not empty, and the location is ignored.
			get{return width==0f && height == 0f;}
		}
		public bool Contains(Vector v)
		{
			return ((RectangleF)this).Contains((PointF)v);
		}

		public VectorRect PositiveRectangle()
		{
			// Example: x = 10 and width = -4 give Left 10 and Right 6, so the result starts at 6
			// with width 4.
			float x = Math.Min(Left, Right);
			float y = Math.Min(Top, Bottom);
			float w = Math.Abs(Width);
			float h = Math.Abs(Height);
			return new VectorRect(x,y,w,h);
		}
		public VectorRect Quant(float xGrid, float yGrid)
		{
			// Location and size are snapped separately by Vector.Quant, so the far edge is the
			// snapped location plus the snapped size.
			return new VectorRect(Location.Quant(xGrid,yGrid),Size.Quant(xGrid,yGrid));
		}
		public VectorRect QuantX(float xGrid)
		{
			return new VectorRect(Location.QuantX(xGrid),Size.QuantX(xGrid));
		}
		public VectorRect QuantY(float yGrid)
		{
			return new VectorRect(Location.QuantY(yGrid),Size.QuantY(yGrid));
		}
		public bool IntersectsWith(VectorRect rect)
		{
			return ((RectangleF)this).IntersectsWith((RectangleF)rect);
		}
		public static VectorRect operator &(VectorRect a, VectorRect b)
		{
			RectangleF r1 = a;
			RectangleF r2 = b;
			// RectangleF.Intersect replaces r1 with the overlap, or with an empty rectangle when
			// the two do not meet.
			r1.Intersect(r2);
			return new VectorRect(r1);
		}
		public static VectorRect operator |(VectorRect a, VectorRect b)
		{
			RectangleF r1 = a;
			RectangleF r2 = b;
			// RectangleF.Union gives the smallest rectangle that holds both, even when they lie
			// far apart.
			return new VectorRect(RectangleF.Union(r1,r2));
		}
		public override bool Equals(object o)
		{
			try
			{
				// Casting null or any non-VectorRect throws, and the catch turns that into false.
				return this == (VectorRect) o;
			}
			catch
			{
				return false;
			}
		}
		public static bool operator ==(VectorRect v1, VectorRect v2)
		{
			return v1.Location == v2.Location && v1.Size == v2.Size;
		}
		public static bool operator !=(VectorRect v1, VectorRect v2)
		{
			// Written as the negation of each vector comparison so that it always agrees with ==.
			return !(v1.Location == v2.Location) || !(v1.Size == v2.Size);
		}
		public override string ToString()
		{
			return "{(" + Location + ";" + Size + "}";
		}
		public static implicit operator VectorRect(Rectangle rect)
		{
			return new VectorRect(rect);
		}
		public static implicit operator VectorRect(RectangleF rect)
		{
			return new VectorRect(rect);
		}
		public static implicit operator RectangleF(VectorRect rect)
		{
			return new RectangleF(rect.X,rect.Y,rect.Width,rect.Height);
		}
		public static explicit operator Rectangle(VectorRect rect)
		{
			// Each component is cast to int, which truncates toward zero: 2.9 becomes 2 and -2.9
			// becomes -2.
			return new Rectangle((int)rect.X,(int)rect.Y,(int)rect.Width,(int)rect.Height);
		}
		public Rectangle Truncate()
		{
			// Same truncating conversion as the explicit Rectangle cast, offered as a method.
			return new Rectangle((int)x,(int)y,(int)width,(int)height);
		}

	}
}
