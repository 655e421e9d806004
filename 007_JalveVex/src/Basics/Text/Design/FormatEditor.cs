/*
 * Modal designer editor for TextFormat values. It opens FormatForm on the current value and
 * returns the form's TextFormat on OK, or the original value otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JalveVex.Basics.Text.Design
{
	/// <summary>
	/// Property editor of TextFormat values: opens FormatForm.
	/// </summary>
	public class FormatEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Uses the designer's editor service when one is available, otherwise a plain modal
			// dialog.
			IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			// A value that is not a TextFormat is passed to the form as null.
			FormatForm form = new FormatForm(value as TextFormat);
			DialogResult result = edSvc != null ? edSvc.ShowDialog(form) : form.ShowDialog();
			return result == DialogResult.OK ? form.TextFormat : value;
		}
	}
}
