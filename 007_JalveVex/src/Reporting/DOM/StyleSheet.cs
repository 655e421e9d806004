/*
 * Defines a style sheet with a title, a description and a list of styles, and a typed collection
 * that holds Style objects. The Styles property only has a getter and returns the collection
 * created with the sheet, so callers add to and remove from that one list rather than replacing
 * it. The collection finds a style by position or by name. The Stored and DefaultValue attributes
 * mark which members are saved, and whether each is saved as an entity or as a value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Collections;
using JalveVex.Basics;
using JalveVex.Basics.Drawing;

namespace JalveVex.Reporting.DOM
{
	[Editor(typeof(JalveVex.Reporting.DOM.Design.StyleSheetEditor), typeof(UITypeEditor))]
	public class StyleSheet : Atom
	{
		public const string StyleSheetExt = "rss";

		private StyleCollection styles = new StyleCollection();
		private string title = string.Empty;
		private string description = string.Empty;

		public StyleSheet()
		{
		}

		[Stored(StoredModes.Entity)]
		public StyleCollection Styles
		{
			get
			{
				return styles;
			}
		}

		[DefaultValue("")]
		[Stored(StoredModes.Value)]
		public string Title
		{
			get
			{
				return title;
			}

			set
			{
				title = value;
			}
		}

		[Stored(StoredModes.Value)]
		[DefaultValue("")]
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		/// <summary>
		/// Shows the sheet by its Title, which is an empty string until a title is set.
		/// </summary>
		public override string ToString()
		{
			return Title;
		}
	}

	public class StyleCollection : System.Collections.CollectionBase
	{
		public Style Add(Style value)
		{
			List.Add(value);
			return value;
		}

		public void AddRange(Style[] values)
		{
			foreach (Style style in values)
				Add(style);
		}

		public void Remove(Style value)
		{
			List.Remove(value);
		}

		public void Insert(int index, Style value)
		{
			List.Insert(index, value);
		}

		public bool Contains(Style value)
		{
			return List.Contains(value);
		}

		public Style this[int index]
		{
			// The as cast yields null for an entry that is not a Style, instead of throwing.
			get {return List[index] as Style;}
		}

		public Style this[string name]
		{
			get 
			{
				// Linear search that returns the first style whose Name equals the argument, or
				// null if none matches; if two styles share a name, the later one is never
				// returned.
				foreach(Style style in List)
				{
					if (style.Name == name)
						return style;
				}
				return null;
			}
		}

		public int IndexOf(Style value)
		{
			return List.IndexOf(value);
		}
	}
}
