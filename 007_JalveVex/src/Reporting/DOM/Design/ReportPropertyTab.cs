/*
 * Property-grid tab that takes the browsable properties of any object and wraps each one in a
 * ReportPropertyDescriptor with the current context. The context overload stores the context
 * before delegating. Descriptors built through the plain overload therefore use the context passed
 * last, or null if none was passed yet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;

namespace JalveVex.Reporting.DOM.Design
{
	/// <summary>
	/// The properties tab of the designer's grid: the browsable properties, each reporting its changes to the designer.
	/// </summary>
	internal class ReportPropertyTab : PropertyTab
	{
		private ITypeDescriptorContext context;

		public override string TabName { get { return "Properties"; } }

		/// <summary>
		/// A blank 16x16 bitmap serves as the tab icon.
		/// </summary>
		public override Bitmap Bitmap { get { return new Bitmap(16, 16); } }

		public override bool CanExtend(object extendee)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
		{
			PropertyDescriptorCollection baseProps = TypeDescriptor.GetProperties(component, new Attribute[] { BrowsableAttribute.Yes });
			PropertyDescriptor[] descriptors = new PropertyDescriptor[baseProps.Count];
			for (int i = 0; i < baseProps.Count; i++)
				descriptors[i] = new ReportPropertyDescriptor(baseProps[i], context);
			return new PropertyDescriptorCollection(descriptors);
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object component, Attribute[] attributes)
		{
			this.context = context;
			return GetProperties(component, attributes);
		}
	}
}
