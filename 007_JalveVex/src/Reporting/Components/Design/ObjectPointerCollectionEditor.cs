/*
 * A property-grid editor that edits an ObjectPointerCollection in a modal dialog. The dialog is
 * shown only when a context with an instance, a provider and an editor service are all available.
 * Otherwise the value is returned untouched.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using JalveVex.Reporting.Components.Design;

namespace JalveVex.Reporting.Components.Design
{
	/// <summary>
	/// Collection editor for ObjectPointerCollection
	/// </summary>
	internal class ObjectPointerCollectionEditor:UITypeEditor	
	{
		private IWindowsFormsEditorService edSvc = null;
		public override object EditValue(ITypeDescriptorContext context,IServiceProvider provider,object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if(edSvc != null)
				{
					using (ObjectPointerCollectionEditorForm form = new ObjectPointerCollectionEditorForm(context,(ObjectPointerCollection)value))
					{
						edSvc.ShowDialog(form);
						value=form.Objects;
						// The value is replaced by the form's Objects, and a change is reported
						// however the dialog was closed, since no dialog result is checked.
						context.OnComponentChanged();
					}
					return value;
				}
			}
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}
		
	}
}
