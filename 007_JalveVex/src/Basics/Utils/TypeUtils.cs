/*
 * Static reflection and conversion helpers backed by two process-wide Hashtable caches. One cache
 * maps type names to resolved Types. The other maps each Type to a single MetaType. Other helpers
 * convert values between types and find the item properties of list-like data sources.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;

namespace JalveVex.Basics.Utils
{
	/// <summary>
	/// Summary description for TypeUtils.
	/// </summary>
	public class TypeUtils
	{
		private TypeUtils()
		{
		}
		private static Hashtable typesList=new Hashtable();
		private static Hashtable metaTypes=new Hashtable();

		/// <summary>
		/// Type.GetType is tried first. If it fails, each assembly loaded in the current AppDomain
		/// is asked in the order GetAssemblies returns them, and the first match wins.
		/// </summary>
		private static Type FindTypeInternal(string typeName)
		{
			Type t=Type.GetType(typeName);
			if(t==null)
			{
				Assembly[] asms;
				asms=AppDomain.CurrentDomain.GetAssemblies();
						
				foreach(Assembly asm in asms)
				{
					t=asm.GetType(typeName);
					if(t !=null)
						return t;
				}
			}
			return t;
		}

		public static Type FindType(string typeName)
		{
			if(typesList.ContainsKey(typeName))
				return (Type)typesList[typeName];
			 
			Type t=FindTypeInternal(typeName);
			
			// Failed lookups are not cached, so a type whose assembly loads later can still be
			// found on a later call.
			if(t!=null)
				typesList[typeName]=t;

			return t;
		}

		internal static MetaType FindMetaType(Type type)
		{
			if(metaTypes.ContainsKey(type))
				return (MetaType)metaTypes[type];
			 
			MetaType t=new MetaType(type);
			metaTypes[type]=t;

			return t;
		}

		/// <summary>
		/// Returns the value unchanged if it already is, or derives from, the target type.
		/// Otherwise it tries the target's TypeConverter, then Convert.ChangeType for IConvertible
		/// values. Null means no route applied.
		/// </summary>
		public static object CastType(object value, Type destinationType)
		{
			if(value==null)
				return null;
			if(value.GetType()==destinationType || value.GetType().IsSubclassOf(destinationType))
				return value;
			TypeConverter converter=TypeDescriptor.GetConverter(destinationType);
			if(converter!=null && converter.CanConvertFrom(value.GetType()))
				return converter.ConvertFrom(value);
			
			if(value is IConvertible)
			{
				object o=Convert.ChangeType(value,destinationType);
				if(o.GetType().IsSubclassOf(destinationType) || o.GetType()==destinationType)
					return o;
			}
			return null;
		}

		/// <summary>
		/// An IListSource is first resolved to its list. Item properties then come from the array
		/// element type, an ITypedList, the first item of a non-empty IList, or a typed Item
		/// property, in that order. If none applies, the result is empty.
		/// </summary>
		public static PropertyDescriptorCollection GetListItemProperties(object obj)
		{
			object list=null;
			if(obj is IListSource)
				list=((IListSource)obj).GetList();
			else list=obj;
			
			if(list !=null)
			{
				if(typeof(Array).IsAssignableFrom(list.GetType()))
					return TypeDescriptor.GetProperties(list.GetType().GetElementType());
				if(list is ITypedList)
					return ((ITypedList)list).GetItemProperties(null);
				if(list is System.Collections.IList)
				{
					System.Collections.IList l;
					l=(System.Collections.IList)list;
					if(l.Count>0)
						return TypeDescriptor.GetProperties(l[0]);
				} 
				PropertyInfo[] pis=list.GetType().GetProperties();
				foreach(PropertyInfo pi in pis)
				{
					if(pi.Name=="Item" && pi.PropertyType!=typeof(object))
					{
						return TypeDescriptor.GetProperties(pi.PropertyType);
					} 
				}
			}
			return new PropertyDescriptorCollection(null);
		}
	}
}
