/*
 * Converts BorderLine values to and from one line of text, and rebuilds them from edited property
 * values. ConvertTo writes three space-separated parts: the width in the given culture, the style
 * name, and the color in invariant form. ConvertFrom splits on spaces and reads the parts back in
 * the same order, so both calls must use the same culture for the width. CreateInstance builds a
 * BorderLine from the "Style", "Color" and "Width" entries instead of the base class's property
 * copying.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using JalveVex.Basics.Utils;

namespace JalveVex.Basics.Drawing.Design
{
	internal class BorderLineConverter : UniTypeConverter
	{
		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// Each key must be present and hold exactly the cast type; for example, a double under
			// "Width" fails the unboxing cast to float.
			return new BorderLine( (LineStyle)propertyValues["Style"], (Color)propertyValues["Color"], (float)propertyValues["Width"] );
		}
		public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
		{
			if( type == typeof( string ) )
				return true;
			else
				return base.CanConvertTo(context, type);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			BorderLine bl = (BorderLine)value;
			if( destinationType == typeof( string ) )
			{
				TypeConverter cc = TypeDescriptor.GetConverter( typeof( Color ) );
				// The style is written with its enum name, and the color through the Color
				// converter's invariant string.
				return bl.Width.ToString( culture ) + " " + bl.Style.ToString() + " " + cc.ConvertToInvariantString( bl.Color );
			}
			else
			return base.ConvertTo (context, culture, value, destinationType);
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
		{
			if( type == typeof( string ) )
				return true;
			else
				return base.CanConvertTo(context, type);
		}
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if( value is string )
			{
				string str = (string)value;
				string[] parts = str.Split( ' ' );
				// Input with fewer than two parts throws when indexing the array.
				float width = float.Parse( parts[0] , culture );
				TypeConverter sc = TypeDescriptor.GetConverter( typeof( LineStyle ) );
				LineStyle style = (LineStyle)sc.ConvertFromInvariantString( parts[1] );
				TypeConverter cc = TypeDescriptor.GetConverter( typeof( Color ) );
				// The color's own text may contain spaces, for example "255, 0, 0" for an unnamed
				// color. All parts from index 2 are therefore joined without separators, giving
				// "255,0,0", which the Color converter still reads.
				string strColor = string.Empty;
				for( int i = 2; i < parts.Length; i++ )
					strColor += parts[i];
				Color color = (Color)cc.ConvertFromInvariantString( strColor );
				return new BorderLine( style , color , width );
			}
			else
				return base.ConvertFrom(context, culture, value);
		}
	} // BorderLineConverter
} // namespace JalveVex.Basics.Drawing.Design
