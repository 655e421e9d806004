using System;
using System.Collections;
 
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Summary description for ReportCollection.
	/// </summary>
	[Serializable]
	public class PageCollection : CollectionBase
	{
		private ReportComponent parent;

		public PageCollection()
		{
		}
		
		/// <summary>
		/// Class constructor
		/// </summary>
		internal PageCollection(ReportComponent parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Add new page to the document.
		/// </summary>
		/// <param name="value">new page</param>
		/// <returns>new page</returns>
		public Page Add(Page value) 
		{
		// A collection created without a parent leaves each page's Parent unchanged.
		if(parent != null) value.Parent = parent;
		List.Add(value);
			return value;
		}
		
		/// <summary>
		/// Add a set of pages
		/// </summary>
		/// <param name="values">array of pages</param>
		public void AddRange(Page[] values) 
		{
			foreach(Page p in values) Add(p);
		}
		
		/// <summary>
		/// Remove a page from the document
		/// </summary>
		/// <param name="value">the page</param>
		public void Remove(Page value)
		{
			// Parent is cleared only if it still points at this collection's owner, so a page
			// already moved elsewhere keeps its new parent.
			if(parent == value.Parent) value.Parent = null;
			List.Remove(value);
		}
		
		/// <summary>
		/// Insert a page in a set on [index] position.
		/// </summary>
		/// <param name="index">position</param>
		/// <param name="value">page</param>
		public void Insert( int index, Page value ) 
		{
			if(parent != null) value.Parent = parent;
			List.Insert( index, value );
		}
		
		/// <summary>
		/// Check if there are equal pages in the collection.
		/// </summary>
		/// <param name="value">page for checking</param>
		/// <returns>True - page is in the collection, else - false</returns>
		public bool Contains(Page value) 
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Page indexer.
		/// </summary>
		public Page this[int index] 
		{
			get 
			{
				return List[index] as Page;
			}
		}

		/// <summary>
		/// Get index of the page
		/// </summary>
		/// <param name="value">the page</param>
		/// <returns>index of the page in the collection</returns>
		public int IndexOf(Page value) 
		{
			return List.IndexOf(value);
		}
	}
}
