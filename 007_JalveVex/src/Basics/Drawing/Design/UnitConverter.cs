/*
 * Lets the property grid and the designer serializer handle Unit values. Strings convert both
 * ways: outward through Unit.ToString, inward through Unit.FromName on the trimmed text. For
 * generated code, ConvertTo builds an InstanceDescriptor around Unit's (string, float)
 * constructor, fed with Name and K. CreateInstance rebuilds a Unit from the same two values. Inch,
 * Millimeter and Centimeter are offered as a non-exclusive list of standard values.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

namespace JalveVex.Basics.Drawing.Design
{
	/// <summary>
	/// TypeConverter to convert Unit values
	/// </summary>
	class UnitConverter : TypeConverter
	{
		/// <summary>
		/// Returns whether this converter can convert the object to the specified type.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
		{
			// InstanceDescriptor support lets code serialization describe a Unit as a constructor
			// call rather than as a string.
			if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return true;
			else if (type == typeof(string))
				return true;
			else
				return base.CanConvertTo(context, type);
		}

		/// <summary>
		/// Returns whether a value of the given type can be converted to an Unit value.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type type)
		{
			if (type == typeof(string))
				return true;
			else
				return base.CanConvertTo(context, type);
		}

		/// <summary>
		/// Converts the value to the specified type
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// The cast runs before the destination type is checked, so value must be a Unit for
			// every branch, including the fallback to the base converter.
			Unit convVal = (Unit)value;

			if (destinationType == typeof(string))
			{
				return convVal.ToString();
			}
			else
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				// The descriptor's argument order must match this constructor signature: Name
				// first, then K as a float.
				System.Reflection.ConstructorInfo ci = typeof(Unit).GetConstructor(new Type[] { typeof(string), typeof(float) });
				System.ComponentModel.Design.Serialization.InstanceDescriptor id =
					new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { convVal.Name, convVal.K });
				return id;
			}
			else
				return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				string strValue = (string)value;
				// Surrounding spaces are removed before the lookup, so padded text is looked up by
				// its bare name.
				return Unit.FromName(strValue.Trim());
			}
			else
				return base.ConvertFrom(context, culture, value);
		}

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
		{
			// The dictionary must hold "Name" as a string and "K" as a float; a missing key or
			// another boxed type makes the casts throw.
			return new Unit((string)propertyValues["Name"], (float)propertyValues["K"]);
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// Returns the properties of the Unit type itself, filtered by the given attributes,
			// whatever value is passed in.
			PropertyDescriptorCollection pdc =
				TypeDescriptor.GetProperties(typeof(Unit), attributes);
			return pdc;
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Not exclusive, so the grid lists the standard units but still accepts any other name
			// typed in.
			return false;
		}

		/// <summary>
		/// Gets a collection of standard values
		/// </summary>
		/// <returns></returns>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// The three units appear in this order in the drop-down list.
			Unit[] units = new Unit[] { Unit.Inch, Unit.Millimeter, Unit.Centimeter };
			return new TypeConverter.StandardValuesCollection(units);
		}
	}
}
