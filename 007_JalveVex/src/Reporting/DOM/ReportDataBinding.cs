/*
 * Holds a property name and an expression as two strings, both stored by value and starting as the
 * empty string so that they match their DefaultValue attributes.
 */
using System;
using JalveVex.Basics;
using System.ComponentModel;

namespace JalveVex.Reporting.DOM
{
	/// <summary>
	/// Obsolete
	/// </summary>
	public class ReportDataBinding : Atom
	{
		[DefaultValue("")]
		[Stored(StoredModes.Value)]
		public string PropertyName
		{
			get
			{
				return propertyName;
			}
			set
			{
				propertyName = value;
			}
		}

		[DefaultValue("")]
		[Stored(StoredModes.Value)]
		public string Expression
		{
			get
			{
				return expression;
			}
			set
			{
				expression = value;
			}
		}
		private string propertyName = string.Empty;
		private string expression = string.Empty;
	}
}
