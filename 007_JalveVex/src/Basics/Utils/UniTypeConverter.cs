/*
 * TypeConverter for property grids and designer code generation. Values convert to text through
 * ToString, with "[None]" for null. They convert to an InstanceDescriptor through a constructor
 * marked with AutoConstructorAttribute. Their properties appear as expandable, sorted
 * sub-properties, and after an edit the object is rebuilt from those property values.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace JalveVex.Basics.Utils
{
	// Implements all necessary tools to make simple type editable
	public class UniTypeConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
		{
			if(type == typeof(InstanceDescriptor))
				return true;
			else if(type == typeof(string))
				return true;
			return base.CanConvertTo(context, type);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				if( value == null )
					return "[None]";
				else
					return value.ToString();
			}
			if (destinationType == typeof(InstanceDescriptor))
			{
				Type type = value.GetType();
				ConstructorInfo constructorInfo = null;
				AutoConstructorAttribute autoConstructor = null;
				foreach(ConstructorInfo ci in type.GetConstructors())
				{
					object [] cas = ci.GetCustomAttributes(typeof(AutoConstructorAttribute), true);
					if(cas.Length > 0)
					{
						autoConstructor = cas[0] as AutoConstructorAttribute;
						constructorInfo = ci;
						break;
					}
				}
				// Without a marked constructor, or when its kind is not Special, no descriptor is
				// produced and null is returned.
				if(constructorInfo == null)
					return null;
				else
				if(autoConstructor.Kind == AutoConstructorKind.Special)
				{
					ParameterInfo []ps = constructorInfo.GetParameters();
					object []args = new object[ps.Length];
					for(int i = 0; i < ps.Length; i++)
					{
						// Every parameter must name, through ConstructorParamAttribute, the
						// property whose current value fills it. For example, a parameter marked
						// with SourceProperty "Width" receives value.Width.
						object []cps = ps[i].GetCustomAttributes(typeof(ConstructorParamAttribute), true);
						if(cps.Length == 0)
							throw new Exception("Param must have ConstructorParamAttribute");
						ConstructorParamAttribute cp = cps[0] as ConstructorParamAttribute;
						args[i] = type.GetProperty(cp.SourceProperty).GetValue(value, null);
					}
					return new InstanceDescriptor(constructorInfo, args);
				}
				else
				{
					return null;
				}
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// The current property value shows the runtime type to create, so the context must
			// carry a PropertyDescriptor and an Instance. A null current value gives null.
			object srcObject = context.PropertyDescriptor.GetValue(context.Instance);
			if(srcObject == null)
				return null;
			Type type = srcObject.GetType();
			object newObject;
			// Classes need a public parameterless constructor; value types are created with
			// Activator.
			if(type.IsClass)
				newObject = type.GetConstructor(new Type[]{}).Invoke(null);
			else
				newObject = Activator.CreateInstance(type);
			PropertyInfo []properties = type.GetProperties();
			// Only writable properties that are present in propertyValues are copied. Every other
			// property keeps the new object's default, not the old object's value.
			foreach(PropertyInfo pi in properties)
			{
				if(pi.CanWrite)
				{
					if(propertyValues.Contains(pi.Name))
						pi.SetValue(newObject, propertyValues[pi.Name], null);
				}
			}
			return newObject;
		}
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( value.GetType(), attributes );
			// Passing no name order makes SortProperties sort alphabetically by property name.
			properties = SortProperties( properties , null );

			return properties;
		}
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
	} // class UniTypeConverter
}
