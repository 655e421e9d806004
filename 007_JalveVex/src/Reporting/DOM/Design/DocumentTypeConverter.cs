using System;
using System.ComponentModel;
using System.Globalization;

namespace JalveVex.Reporting.DOM.Design
{
	/// <summary>
	/// Shows a document in a property grid by its name, with its properties expandable.
	/// </summary>
	internal class DocumentTypeConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is Document)
				return ((Document)value).Name == string.Empty ? "Document" : ((Document)value).Name;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
