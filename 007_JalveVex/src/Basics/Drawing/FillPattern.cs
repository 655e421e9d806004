/*
 * Abstract base for fill patterns, each of which makes a brush for a rectangle and offers one
 * color to use in its place. A static list keeps pattern types in the order they were added.
 * Register adds the three built-in types once, guarded by a flag.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Xml.Serialization;
using JalveVex.Basics;
using JalveVex.Basics.Drawing.Design;
using JalveVex.Basics.Utils;

namespace JalveVex.Basics.Drawing
{
	[TypeConverter(typeof(JalveVex.Basics.Utils.UniTypeConverter))]
	[Editor(typeof(JalveVex.Basics.Drawing.Design.FillPatternEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[NeedRegister]
	public abstract class FillPattern : JalveVex.Basics.Atom
	{
		public abstract Brush CreateBrush(RectangleF rect);
		public abstract Color GetReplaceColor();

		/// <summary>
		/// Holds Type objects, not instances. RegisterPattern does not check for duplicates.
		/// </summary>
		internal static ArrayList Patterns = new ArrayList();
		public FillPattern()
		{
		}
		public override string ToString()
		{
			// UniTypeConverter shows this text, so a pattern appears under its runtime class name.
			return GetType().Name;	
		}
		
		public static void RegisterPattern( Type patternType )
		{
			Patterns.Add( patternType );
		}
		private static bool isRegistered = false;
		public static void Register()
		{
			if (!isRegistered) 
			{
				RegisterPattern( typeof( SolidFill ) );
				RegisterPattern( typeof( HatchFill ) );
				RegisterPattern( typeof( LinearGradientFill ) );
				isRegistered = true;
			}
		}
	} // class FillPattern
} // namespace JalveVex.Basics.Drawing
