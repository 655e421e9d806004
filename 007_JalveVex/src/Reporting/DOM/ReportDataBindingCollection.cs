/*
 * Keeps a typed list of data bindings and finds the binding for a given property name.
 */
using System;
using System.Collections;

namespace JalveVex.Reporting.DOM
{
	[Serializable]
	public class ReportDataBindingCollection : CollectionBase
	{
		#region ICollection
		public ReportDataBinding Add(ReportDataBinding value)
		{
			List.Add(value);
			return value;
		}

		public void AddRange(ReportDataBinding[] values)
		{
			foreach (ReportDataBinding val in values)
				Add(val);
		}

		public void Remove(ReportDataBinding value)
		{
			List.Remove(value);
		}

		public void Insert(int index, ReportDataBinding value)
		{
			List.Insert(index, value);
		}

		public bool Contains(ReportDataBinding value)
		{
			return List.Contains(value);
		}

		public ReportDataBinding this[int index] 
		{ 
			get { return List[index] as ReportDataBinding; }
		}

		public int IndexOf(ReportDataBinding value)
		{
			return List.IndexOf(value);
		}

		#endregion

		/// <summary>
		/// Scans linearly with ordinal string comparison and returns the first binding whose
		/// PropertyName matches. With duplicate names, later bindings are never found; when nothing
		/// matches, it returns null.
		/// </summary>
		public ReportDataBinding FindBinding(string propName)
		{
			foreach (ReportDataBinding binding in this)
			{
				if (binding.PropertyName == propName)
					return binding;
			}
			return null;
		}
	}
}
