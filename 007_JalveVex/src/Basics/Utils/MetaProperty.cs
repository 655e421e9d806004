/*
 * Wraps one public property carrying a StoredAttribute so a serializer can read it, write it and
 * decide whether to emit its value. The constructor looks up three things once: the
 * DefaultValueAttribute, a public parameterless ShouldSerialize<Name> method on the declaring
 * type, and the TypeConverter of the property type. NeedSerialize then combines the Save flag, the
 * default and that method.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace JalveVex.Basics.Utils
{
	/// <summary>
	/// A property marked with StoredAttribute, as the serializer reads and writes it.
	/// </summary>
	public class MetaProperty
	{
		private PropertyInfo info;
		private StoredAttribute stored;
		private DefaultValueAttribute defaultValue;
		private MethodInfo shouldSerialize;
		private TypeConverter converter;

		public MetaProperty(PropertyInfo info, StoredAttribute stored)
		{
			this.info = info;
			this.stored = stored;
			defaultValue = (DefaultValueAttribute)Attribute.GetCustomAttribute(info, typeof(DefaultValueAttribute));
			// Only a public instance method with no parameters matches; if there is none, the
			// field stays null and NeedSerialize skips that check.
			shouldSerialize = info.DeclaringType.GetMethod("ShouldSerialize" + info.Name, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
			converter = TypeDescriptor.GetConverter(info.PropertyType);
		}

		public string Name { get { return info.Name; } }
		public StoredModes StoredMode { get { return stored.StoredMode; } }
		public StoredTypes StoredType { get { return stored.StoredType; } }
		public TypeConverter Converter { get { return converter; } }
		public PropertyInfo Info { get { return info; } }

		public object GetValue(object o)
		{
			return info.GetValue(o, null);
		}

		public void SetValue(object o, object value)
		{
			// A read-only property is left unchanged, with no error.
			if (info.CanWrite)
				info.SetValue(o, value, null);
		}

		/// <summary>
		/// A value is written unless it equals the DefaultValue or ShouldSerialize refuses it.
		/// </summary>
		public bool NeedSerialize(object o, object value)
		{
			if ((stored.StoredType & StoredTypes.Save) == 0)
				return false;
			if (defaultValue != null && object.Equals(defaultValue.Value, value))
				return false;
			// A ShouldSerialize method that returns anything but bool is ignored, and the value is
			// then written.
			if (shouldSerialize != null && shouldSerialize.ReturnType == typeof(bool))
				return (bool)shouldSerialize.Invoke(o, null);
			return true;
		}
	}
}
