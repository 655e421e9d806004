/*
 * Collects the public instance properties of one type that carry StoredAttribute into a name-keyed
 * table of MetaProperty objects, which FindProperty reads.
 */
using System;
using System.Collections;
using System.Reflection;

namespace JalveVex.Basics.Utils
{
	/// <summary>
	/// The stored properties of a type, by name.
	/// </summary>
	public class MetaType
	{
		private Type type;
		private Hashtable properties = new Hashtable();

		public MetaType(Type type)
		{
			this.type = type;
			foreach (PropertyInfo pi in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				StoredAttribute sa = (StoredAttribute)Attribute.GetCustomAttribute(pi, typeof(StoredAttribute));
				// Indexers are left out, and when several properties share a name (such as one
				// hiding a base property) only the first one reflection returns is kept.
				if (sa != null && pi.GetIndexParameters().Length == 0 && !properties.ContainsKey(pi.Name))
					properties.Add(pi.Name, new MetaProperty(pi, sa));
			}
		}

		public Type Type { get { return type; } }
		public Hashtable Properties { get { return properties; } }

		public MetaProperty FindProperty(string name)
		{
			// An unknown name gives null.
			return (MetaProperty)properties[name];
		}
	}
}
