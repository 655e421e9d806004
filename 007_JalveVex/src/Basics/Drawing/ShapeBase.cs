/*
 * An abstract shape that builds its outline as a GraphicsPath for a given rectangle, plus a static
 * registry of shape types. Register fills Shapes with ten built-in types, once. The class is
 * marked NeedRegister, so assembly initialization calls Register.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVex.Basics.Utils;

namespace JalveVex.Basics.Drawing
{
	/// <summary>
	/// Base of the shapes a Shape control draws; Shapes lists the registered shape types.
	/// </summary>
	[TypeConverter(typeof(UniTypeConverter))]
	[Editor(typeof(JalveVex.Basics.Drawing.Design.ShapeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[NeedRegister]
	public abstract class ShapeBase : Atom
	{
		public static readonly ArrayList Shapes = new ArrayList();
		private static bool isRegistered = false;

		public abstract GraphicsPath CreatePath(RectangleF rect);

		public static void RegisterShape(Type shapeType)
		{
			// There is no duplicate check: registering a type twice lists it twice.
			Shapes.Add(shapeType);
		}

		public static void Register()
		{
			// The flag makes repeated calls add nothing.
			if (!isRegistered)
			{
				RegisterShape(typeof(RectangleShape));
				RegisterShape(typeof(EllipseShape));
				RegisterShape(typeof(RoundRectangleShape));
				RegisterShape(typeof(TriangleShape));
				RegisterShape(typeof(ArrowShape));
				RegisterShape(typeof(RectTriangleShape));
				RegisterShape(typeof(DiamondShape));
				RegisterShape(typeof(LineShape));
				RegisterShape(typeof(ParallelogramShape));
				RegisterShape(typeof(StarShape));
				isRegistered = true;
			}
		}

		public override string ToString()
		{
			// Returns the type name, e.g. "EllipseShape".
			return GetType().Name;
		}
	}
}
