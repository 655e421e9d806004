using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using JalveVex.Reporting.Components.Design;

namespace JalveVex.Reporting.Components
{
	/// <summary>
	/// The data objects of a report by name, in the order they were added.
	/// </summary>
	[TypeConverter(typeof(ObjectPointerCollectionConverter))]
	public class ObjectPointerCollection
	{
		private ListDictionary items = new ListDictionary();

		public ObjectPointerCollection()
		{
		}

		public ObjectPointerCollection(string[] names, object[] objects)
		{
			for (int i = 0; i < names.Length; i++)
				Add(names[i], objects[i]);
		}

		public ICollection Keys { get { return items.Keys; } }
		public int Count { get { return items.Count; } }

		/// <summary>
		/// The object of the name, or null; setting adds or replaces it.
		/// </summary>
		public object this[string name]
		{
			get { return items[name]; }
			set { items[name] = value; }
		}

		public void Add(string name, object item)
		{
			items[name] = item;
		}

		public void Remove(string name)
		{
			items.Remove(name);
		}

		public bool Contains(string name)
		{
			return items.Contains(name);
		}

		public void Clear()
		{
			items.Clear();
		}
	}
}
