/*
 * Wraps another PropertyDescriptor so that property edits in the designer can be reported. Every
 * member defers to the wrapped descriptor, with two exceptions: IsBrowsable always returns true,
 * and the set and reset paths capture the old value and pass old and new values to the
 * IReportDesignerService found through the context. The static GetProperties method and
 * GetChildProperties wrap each descriptor they collect, so nested properties report their edits
 * the same way.
 */
using System;
using System.ComponentModel;

namespace JalveVex.Reporting.DOM.Design
{
	internal class ReportPropertyDescriptor : PropertyDescriptor
	{
		PropertyDescriptor underlaingProperty;
		ITypeDescriptorContext context;
		/// <summary>
		/// The base receives an empty attribute array; Attributes is overridden below to return the
		/// wrapped descriptor's attributes instead.
		/// </summary>
		public ReportPropertyDescriptor(PropertyDescriptor underlaingProperty, ITypeDescriptorContext context)
			: base(underlaingProperty.Name, new Attribute[] { })
		{
			this.underlaingProperty = underlaingProperty;
			this.context = context;
		}

		public override string Name
		{
			get
			{
				return underlaingProperty.Name;
			}
		}

		public override bool IsBrowsable
		{
			get
			{
				return true;
			}
		}

		public override string DisplayName
		{
			get
			{
				return underlaingProperty.DisplayName;
			}
		}

		public override string Category
		{
			get
			{
				return underlaingProperty.Category;
			}
		}

		public override Type ComponentType
		{
			get
			{
				return underlaingProperty.ComponentType;
			}
		}

		public override Type PropertyType
		{
			get
			{
				return underlaingProperty.PropertyType;
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return underlaingProperty.IsReadOnly;
			}
		}

		public override bool CanResetValue(object component)
		{
			return underlaingProperty.CanResetValue(component);
		}

		/// <summary>
		/// Does nothing when no context was supplied or when the context cannot provide the
		/// designer service, so the edit still applies without any notification.
		/// </summary>
		void RaisePropertyChanged(object component, object oldValue, object newValue)
		{
			if (context != null)
			{
				Designer.IReportDesignerService rds = (Designer.IReportDesignerService)context.GetService(typeof(Designer.IReportDesignerService));
				if (rds != null)
				{
					rds.ObjectPropertyChanged(component, Name, oldValue, newValue);
				}
			}
		}

		public override void ResetValue(object component)
		{
			// The old value is read before the reset because it cannot be recovered afterwards;
			// the new value is read back because only the wrapped descriptor knows what the reset
			// produces.
			object oldValue = underlaingProperty.GetValue(component);
			underlaingProperty.ResetValue(component);
			object newValue = underlaingProperty.GetValue(component);
			RaisePropertyChanged(component, oldValue, newValue);
		}

		public override object GetValue(object component)
		{
			return underlaingProperty.GetValue(component);
		}

		public override void SetValue(object component, object value)
		{
			object oldValue = underlaingProperty.GetValue(component);
			underlaingProperty.SetValue(component, value);
			// The requested value is reported as the new value without reading it back from the
			// component.
			RaisePropertyChanged(component, oldValue, value);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return underlaingProperty.ShouldSerializeValue(component);
		}

		public override object GetEditor(Type editorBaseType)
		{
			return underlaingProperty.GetEditor(editorBaseType);
		}

		public override AttributeCollection Attributes
		{
			get
			{
				return underlaingProperty.Attributes;
			}
		}

		public override TypeConverter Converter
		{
			get
			{
				return underlaingProperty.Converter;
			}
		}

		public override string Description
		{
			get
			{
				return underlaingProperty.Description;
			}
		}

		private static PropertyDescriptorCollection GetPropertiesInternal(PropertyDescriptorCollection basic, ITypeDescriptorContext context)
		{
			// The result array keeps the source order and holds exactly one wrapper per source
			// descriptor.
			PropertyDescriptor[] res = new PropertyDescriptor[basic.Count];
			int i = 0;
			foreach (PropertyDescriptor pd in basic)
			{
				res[i] = new ReportPropertyDescriptor(pd, context);
				i++;
			}
			return new PropertyDescriptorCollection(res);
		}

		public static PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes, ITypeDescriptorContext context)
		{
			// The attributes argument is not used; only descriptors marked browsable are
			// collected.
			PropertyDescriptorCollection basic = TypeDescriptor.GetProperties(component, new Attribute[] { BrowsableAttribute.Yes });
			return GetPropertiesInternal(basic, context);
		}

		public override PropertyDescriptorCollection GetChildProperties(object component, Attribute[] attributes)
		{
			PropertyDescriptorCollection basic = underlaingProperty.GetChildProperties(component, new Attribute[] { BrowsableAttribute.Yes });
			return GetPropertiesInternal(basic, context);
		}
	}
}
