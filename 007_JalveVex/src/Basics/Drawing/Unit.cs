/*
 * A named length unit whose factor K is its length in internal units of 1/300 inch. Six shared
 * instances cover the known units, and FromName looks them up. Converting between units divides by
 * one K and multiplies by another.
 */
using System;
using System.ComponentModel;
using JalveVex.Basics.Drawing.Design;

namespace JalveVex.Basics.Drawing
{
	/// <summary>
	/// A measure unit; K is its length in internal units (1/300 inch).
	/// </summary>
	[TypeConverter(typeof(UnitConverter))]
	public class Unit
	{
		public static readonly Unit InternalUnit = new Unit("Document", 1f);
		public static readonly Unit Inch = new Unit("Inch", 300f);
		/// <summary>
		/// 300 / 25.4 ≈ 11.811 units per millimeter; a centimeter is ten times that.
		/// </summary>
		public static readonly Unit Millimeter = new Unit("Millimeter", 300f / 25.4f);
		public static readonly Unit Centimeter = new Unit("Centimeter", 3000f / 25.4f);
		public static readonly Unit Point = new Unit("Point", 300f / 72f);
		public static readonly Unit Pixel = new Unit("Pixel", 300f / 96f);

		/// <summary>
		/// Only these six are found by FromName; units built with the public constructor are not.
		/// </summary>
		private static readonly Unit[] known = { InternalUnit, Inch, Millimeter, Centimeter, Point, Pixel };

		private string name;
		private float k;

		public Unit(string name, float k)
		{
			this.name = name;
			this.k = k;
		}

		public string Name { get { return name; } }
		public float K { get { return k; } }

		public static Unit FromName(string name)
		{
			foreach (Unit u in known)
				if (string.Compare(u.name, name, true) == 0)
					return u;
			throw new ArgumentException("Unknown unit '" + name + "'");
		}

		public override bool Equals(object obj)
		{
			Unit u = obj as Unit;
			// Equal only when both name and factor match. The hash uses the name alone, which
			// stays consistent with this.
			return u != null && u.name == name && u.k == k;
		}
		public override int GetHashCode()
		{
			return name.GetHashCode();
		}
		public override string ToString()
		{
			return name;
		}
	}
}
