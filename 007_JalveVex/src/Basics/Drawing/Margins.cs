/*
 * Holds four margins in internal units, stored as attribute values. It offers an emptiness test,
 * copying and a text form.
 */
using System.ComponentModel;
using JalveVex.Basics.Utils;

namespace JalveVex.Basics.Drawing
{
	/// <summary>
	/// Margins of a page or a box, in internal units.
	/// </summary>
	[TypeConverter(typeof(UniTypeConverter))]
	public class Margins : Atom
	{
		private float left, right, top, bottom;

		public Margins()
		{
		}

		public Margins(float left, float right, float top, float bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		[Stored(StoredModes.Value)]
		public float Left { get { return left; } set { left = value; } }
		[Stored(StoredModes.Value)]
		public float Right { get { return right; } set { right = value; } }
		[Stored(StoredModes.Value)]
		public float Top { get { return top; } set { top = value; } }
		[Stored(StoredModes.Value)]
		public float Bottom { get { return bottom; } set { bottom = value; } }

		[Browsable(false)]
		public bool IsEmpty
		{
			// True only when all four sides are exactly zero.
			get { return left == 0 && right == 0 && top == 0 && bottom == 0; }
		}

		public override object Clone()
		{
			return new Margins(left, right, top, bottom);
		}

		public override string ToString()
		{
			// The order is left, right, top, bottom, e.g. "10; 10; 20; 20".
			return left + "; " + right + "; " + top + "; " + bottom;
		}
	}
}
