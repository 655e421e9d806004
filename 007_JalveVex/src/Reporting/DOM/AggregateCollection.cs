/*
 * Typed list of Aggregate objects built on CollectionBase, with typed add, insert, search and
 * index access.
 */
using System;
using System.Collections;

namespace JalveVex.Reporting.DOM
{
	[Serializable]
	public class AggregateCollection : CollectionBase
	{
		public Aggregate Add(Aggregate value)
		{
			List.Add(value);
			// Returns the added item so the caller can use it directly.
			return value;
		}
		public void AddRange(Aggregate[] values)
		{
			foreach( Aggregate value in values )
				Add( value );
		}
		public void Remove(Aggregate value)
		{
			List.Remove(value);
		}
		public void Insert(int index, Aggregate value)
		{
			List.Insert(index, value);
		}
		public bool Contains(Aggregate value)
		{
			return List.Contains(value);
		}
		public int IndexOf(Aggregate value)
		{
			return List.IndexOf(value);
		}
		public Aggregate this[int index]
		{
			get
			{
				return List[index] as Aggregate;
			}
			set
			{
				List[index] = value;
			}
		}
		public Aggregate this[string name]
		{
			get
			{
				// Linear scan by Name. With duplicate names the first match wins, and no match
				// gives null.
				foreach( Aggregate item in this )
				{
					if( item.Name == name )
						return item;
				}
				return null;
			}
		}
	}
}
