/*
 * Converts Vector values to and from text, and to an InstanceDescriptor so designer serialization
 * can emit a constructor call. It also exposes the Vector's own properties as expandable children
 * in a property grid. The text form is two numbers separated by "; ". When the context supplies an
 * IMeasureUnitService, ConvertTo turns internal units into the service's unit and ConvertFrom
 * turns them back, so a round trip needs the same service in both directions. CreateInstance
 * rebuilds a Vector from the X and Y child values the grid collects.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using System.Collections;

namespace JalveVex.Basics.Drawing.Design
{
	/// <summary>
	/// Converter of Vector type
	/// </summary>
	public class VectorConverter : TypeConverter
	{

		public override bool CanConvertTo (ITypeDescriptorContext context, Type type)
		{
			// The InstanceDescriptor target is what lets code generation write the value as a
			// constructor call rather than as a resource.
			if (type == typeof (InstanceDescriptor))
				return true;
			else if (type == typeof(string))
				return true;
			else
				return base.CanConvertTo (context, type);
		}

		public override object ConvertTo (ITypeDescriptorContext context, CultureInfo culture, 
			object value, Type destinationType)
		{
            
			// The cast runs before the destination type is checked, so a non-null value that is
			// not a Vector throws here, even for destinations the base class could handle.
			Vector vector = (Vector)value;

			// With no measurement service the text is in internal units. With one it is converted
			// to the service's unit and rounded to 3 decimals, so it may not parse back to exactly
			// the same value. The numbers use the culture argument, as ConvertFrom reads them.
			if (destinationType == typeof(string))
			{
                IMeasureUnitService measureService = null;
                // Context is null when the converter is used outside a designer, and then no unit
                // conversion happens.
                if (context != null)
                {
                    measureService = (IMeasureUnitService)context.GetService(typeof(IMeasureUnitService));

                }
                if (measureService == null)
                {
                    return vector.X.ToString(culture) + "; " + vector.Y.ToString(culture);
                }
                else
                {
                    Vector newVector = vector.ConvertUnits(Unit.InternalUnit, measureService.MeasureUnit);
                    // Rounding to 3 decimals hides float noise from the unit conversion, for
                    // example 1.23456 becomes 1.235.
                    newVector.X = (float)Math.Round(newVector.X, 3);
                    newVector.Y = (float)Math.Round(newVector.Y, 3);
                    return newVector.X.ToString(culture) + "; " + newVector.Y.ToString(culture);
                }
			}
			else if (destinationType == typeof (InstanceDescriptor))
			{
				// Looks up the (float, float) constructor; paired with the current X and Y,
				// generated code becomes new Vector(x, y).
				ConstructorInfo ctor = typeof (Vector).GetConstructor (
					new Type[]	{ typeof(float), typeof(float) }
					);
				return new InstanceDescriptor (
					ctor, 
					new object[] { vector.X, vector.Y }
					);
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}

		public override bool CanConvertFrom (ITypeDescriptorContext context, Type type)
		{
			if (type == typeof(string))
				return true;
			else
				return base.CanConvertFrom (context, type);
		}

		public override object ConvertFrom (ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string )
			{
                IMeasureUnitService measureService = null;
                if (context != null)
                {
                    measureService = (IMeasureUnitService) context.GetService(typeof(IMeasureUnitService));
                    
                }
                if (measureService == null)
                {
                    // Splitting on both ':' and ';' accepts "3:4" as well as "3; 4", and
                    // float.Parse allows the surrounding spaces. Text with fewer than two parts
                    // throws IndexOutOfRangeException, and any parts after the second are ignored.
                    string[] strs = ((string)value).Split(new char[] { ':', ';' });
                    return new Vector(float.Parse(strs[0], culture), float.Parse(strs[1], culture));
                }
                else
                {
                    string[] strs = ((string)value).Split(new char[] { ':', ';' });
                    Vector vector = new Vector(float.Parse(strs[0], culture), float.Parse(strs[1], culture));
                    // This reverses ConvertTo, reading the numbers in the service's unit and
                    // storing them in internal units.
                    return vector.ConvertUnits(measureService.MeasureUnit, Unit.InternalUnit);
               }
       
			}
			// Non-string input goes to the base converter, which throws NotSupportedException.
			return base.ConvertFrom (context, culture, value);
		}

		public override bool GetCreateInstanceSupported (ITypeDescriptorContext context)
		{
			// Returning true makes the grid build a new Vector through CreateInstance whenever a
			// child value is edited, instead of changing the existing value in place.
			return true;
		}

		public override object CreateInstance (ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// The dictionary must hold boxed floats under "X" and "Y"; a missing key gives null,
			// and the cast then throws.
			return new Vector ((float)propertyValues["X"], (float)propertyValues["Y"]);
		}
        
		public override PropertyDescriptorCollection GetProperties (ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// Returns the Vector type's properties filtered by the grid's attributes, which become
			// the expandable child rows.
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties (typeof (Vector), attributes);
			return props;
		}

		public override bool GetPropertiesSupported (ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
