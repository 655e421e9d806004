/*
 * Adds a Bindings tab to the property grid for report controls. The tab lists each property marked
 * ReportBindableAttribute.Yes as an editable string that holds that property's binding expression.
 * BindingsPropertyTab wraps each bindable descriptor in a BindingsPropertyDescriptor and passes it
 * the type descriptor context stored by the latest context-aware GetProperties call. The
 * descriptor reads and writes the control's DataBindings entries, keyed by property name. A
 * non-blank value creates or updates an entry, a blank one removes it, and each write is reported
 * to the report designer service when the context supplies one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;

namespace JalveVex.Reporting.DOM.Design
{
	internal class BindingsPropertyTab : PropertyTab
	{
		/// <summary>
		/// Captured by the context-aware GetProperties overload; it stays null until that overload
		/// runs, so descriptors built before then get no designer notification.
		/// </summary>
		private ITypeDescriptorContext context = null;

		public BindingsPropertyTab()
		{
		}

		public override string TabName
		{
			get
			{
				return "Bindings";
			}
		}

		/// <summary>
		/// Returns null when the manifest resource is absent; the stream is closed as soon as the
		/// bitmap has been read.
		/// </summary>
		private static Bitmap LoadBitmap() 
		{
			System.IO.Stream stream;
			Assembly myAssembly = typeof(BindingsPropertyTab).Assembly;
			Bitmap bitmap = null;

			stream = myAssembly.GetManifestResourceStream("JalviRia.JalveVex.Reporting.DOM.Design.BindingsPropertyTab.bmp");
			if(stream != null)
			{
				bitmap = new Bitmap(stream);
				stream.Close();
			}
			return bitmap;
		}

		/// <summary>
		/// Draws the loaded image unscaled at the top-left of a new 16x16 bitmap, so a larger image
		/// is cropped to 16x16.
		/// </summary>
		public override Bitmap Bitmap
		{
			get
			{
				Bitmap bmpUnscaled = LoadBitmap();

				Bitmap bmp = new Bitmap(16, 16);
				Graphics g = Graphics.FromImage(bmp);
				g.DrawImage( bmpUnscaled, 0, 0);
				g.Dispose();
				return bmp;
			}
		}

		public override bool CanExtend(object extendee)
		{
			return extendee is ReportControl;
		}

		/// <summary>
		/// Only properties carrying ReportBindableAttribute.Yes are kept; the attributes argument
		/// is not used for filtering. Each kept property is shown as a string-typed binding row.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
		{
			ReportControl control = (ReportControl)component;
			PropertyDescriptorCollection baseProps = TypeDescriptor.GetProperties(component, new Attribute[] {ReportBindableAttribute.Yes});
			PropertyDescriptor[] descriptors = new PropertyDescriptor[baseProps.Count];
			int i= 0;
			foreach (PropertyDescriptor descriptor in baseProps)
			{
				descriptors[i] = new BindingsPropertyDescriptor(descriptor, context);
				++i;
			}

			PropertyDescriptorCollection descriptorCollection = new PropertyDescriptorCollection(descriptors);
			return descriptorCollection;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object component, Attribute[] attributes)
		{
			// The context is stored before delegating, so the descriptors created by the call
			// below receive it.
			this.context = context;
			return GetProperties(component, attributes);
		}

	}

	internal class BindingsPropertyDescriptor : PropertyDescriptor
	{
		private PropertyDescriptor underlaingProperty;
		private ITypeDescriptorContext context;

		/// <summary>
		/// Passes an empty attribute array so the wrapper keeps none of the underlying property's
		/// attributes; name, display name and category are forwarded explicitly instead.
		/// </summary>
		public BindingsPropertyDescriptor(PropertyDescriptor underlaingProperty, ITypeDescriptorContext context) : base(underlaingProperty.Name, new Attribute[] {})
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
				return typeof(ReportControl);
			}
		}

		/// <summary>
		/// Rows are string-typed because they hold binding expressions, whatever the type of the
		/// bound property.
		/// </summary>
		public override Type PropertyType
		{
			get
			{
				return typeof(string);
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returning false makes the designer grid's context menu disable Reset for these rows,
		/// even though ResetValue would remove the binding.
		/// </summary>
		public override bool CanResetValue(object component)
		{
			return false;
		}

		/// <summary>
		/// Returns the first binding whose PropertyName equals this descriptor's name, or null when
		/// the control has none.
		/// </summary>
		private ReportDataBinding FindBinding(object component)
		{
			ReportControl control = (ReportControl)component;
			ReportDataBindingCollection bindings = control.DataBindings;
			foreach (ReportDataBinding binding in bindings)
			{
				if(binding.PropertyName == Name)
					return binding;
			}
			return null;
		}

		/// <summary>
		/// Creates and attaches a binding for this property when none exists, so callers always get
		/// a live entry.
		/// </summary>
		private ReportDataBinding GetBinding(object component)
		{
			ReportDataBinding binding = FindBinding(component);
			if(binding != null)
				return binding;
			ReportControl control = (ReportControl)component;
			ReportDataBindingCollection bindings = control.DataBindings;
			binding = bindings.Add(new ReportDataBinding());
			binding.PropertyName = Name;
			return binding;
		}

		private void ClearDataBinding(object component)
		{
			ReportDataBinding binding = FindBinding(component);
			if(binding != null)
			{
				ReportControl control = (ReportControl)component;
				ReportDataBindingCollection bindings = control.DataBindings;
				bindings.Remove(binding);
			}
		}

		public override void ResetValue(object component)
		{
			ClearDataBinding(component);
		}

		public override object GetValue(object component)
		{
			ReportDataBinding binding = FindBinding(component);
			if(binding == null)
				return string.Empty;
			return binding.Expression;
		}

		public override void SetValue(object component, object value)
		{
			// GetBinding may create an entry here just to read the old expression; a blank new
			// value then removes that entry again, leaving no binding.
			string oldExpr = GetBinding(component).Expression;
			string newExpr = (string)value;
			if(newExpr.Trim() == string.Empty)
				ClearDataBinding(component);
			else
				GetBinding(component).Expression = newExpr;

			if (context != null)
			{
				Designer.IReportDesignerService designerService = 
					(Designer.IReportDesignerService)context.GetService(typeof(Designer.IReportDesignerService));
				if (designerService != null)
				{
					designerService.ObjectBindingChanged(component, Name, oldExpr, newExpr);
				}
			}
		}

		/// <summary>
		/// Every row reports a serializable value, whether or not a binding exists.
		/// </summary>
		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}

		/// <summary>
		/// The script editor is returned for any requested editor base type.
		/// </summary>
		public override object GetEditor(Type editorBaseType)
		{
			return new ScriptEditor();
		}

	}
}
