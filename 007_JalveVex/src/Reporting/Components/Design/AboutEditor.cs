/*
 * Lets a property grid open the about box modally from a property's button; the edited value is
 * always returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace JalveVex.Reporting.Components.Design
{
	/// <summary>
	/// The "..." button of the About property: shows the about box.
	/// </summary>
	public class AboutEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without the editor service, as outside a property grid, the form is shown as an
			// ordinary modal dialog.
			IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			using (AboutForm form = new AboutForm())
			{
				if (edSvc != null)
					edSvc.ShowDialog(form);
				else
					form.ShowDialog();
			}
			return value;
		}
	}
}
