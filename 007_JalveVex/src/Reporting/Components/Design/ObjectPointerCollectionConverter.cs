/*
 * Type converter that lets a designer show an ObjectPointerCollection as the fixed text "Objects"
 * and serialize it as a call to the collection's constructor that takes parallel arrays of names
 * and objects.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace JalveVex.Reporting.Components.Design
{
	internal	class ObjectPointerCollectionConverter : TypeConverter
	{
		public override bool CanConvertTo(
			ITypeDescriptorContext context, Type type )
		{
			if ( type == typeof( InstanceDescriptor ) )
				return true;
			else if (type==typeof(string) )
				return true;
			return base.CanConvertTo (context, type);
		}

		public override object ConvertTo( ITypeDescriptorContext context, 
			CultureInfo culture, object value, Type destinationType )
		{
			ObjectPointerCollection c = (ObjectPointerCollection)value;
			if( destinationType == typeof( string ) )
				return "Objects";
			else if( destinationType == typeof( InstanceDescriptor ) )
			{
				Type t = typeof( ObjectPointerCollection );
				ConstructorInfo ci =
					t.GetConstructor( new Type[] { typeof (string[]), typeof( object[] ) } );
				// Both arrays are sized from Keys.Count and filled in the same key order, so
				// names[i] is always the key of objects[i].
				string[] names = new string[c.Keys.Count];
				object[] objects = new object[c.Keys.Count];
				int i=0;
				foreach(string name in c.Keys)
				{
					names[i] = name;
					objects[i] = c[name];
					i++;
				}
				InstanceDescriptor id =
					new InstanceDescriptor( ci, new Object[]{names,objects} );
				return id;
			}
			// Any other target type falls back to the base converter.
			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
}
