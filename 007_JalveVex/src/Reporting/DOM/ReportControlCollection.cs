/*
 * Keeps a typed list of report controls. When the collection belongs to a parent component, it
 * keeps each control's Parent in step with membership: adding or inserting assigns the parent, and
 * removing clears it.
 */
using System;
using System.Collections;

namespace JalveVex.Reporting.DOM
{
	[Serializable]
	public class ReportControlCollection : CollectionBase
	{
		ReportComponent parent = null;
		/// <summary>
		/// Without a parent, Add and Insert leave each control's Parent untouched.
		/// </summary>
		public ReportControlCollection()
		{
		}
		internal ReportControlCollection(ReportComponent parent)
		{
			this.parent = parent;
		}

		#region ICollection
		public ReportControl Add(ReportControl value)
		{
			if (parent != null) value.Parent = parent;
			List.Add(value);
			return value;
		}

		public void AddRange(ReportControl[] values)
		{
			foreach (ReportControl val in values)
				Add(val);
		}

		public void Remove(ReportControl value)
		{
			// Parent is cleared only when it still points to this collection's owner, so a control
			// already moved elsewhere keeps its new parent.
			if ((object)parent == (object)value.Parent)
				value.Parent = null;
			List.Remove(value);
		}

		public void Insert(int index, ReportControl value)
		{
			if (parent != null) value.Parent = parent;
			List.Insert(index, value);
		}

		public bool Contains(ReportControl value)
		{
			return List.Contains(value);
		}

		public ReportControl this[int index] 
		{ 
			// Returns null rather than throwing when the stored item is not a ReportControl.
			get { return List[index] as ReportControl; }
		}

		public int IndexOf(ReportControl value)
		{
			return List.IndexOf(value);
		}

		#endregion
	}
}
