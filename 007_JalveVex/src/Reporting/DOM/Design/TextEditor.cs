/*
 * A drop-down editor for a string property. It shows a multi-line text box under the property and
 * returns the box's text when the drop-down closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JalveVex.Reporting.DOM.Design
{
	/// <summary>
	/// Edits a text of several lines in a drop-down box.
	/// </summary>
	internal class TextEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			// Without the editor service there is nothing to host the drop-down, so the value
			// comes back unchanged.
			if (edSvc == null)
				return value;
			System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
			box.Multiline = true;
			box.AcceptsReturn = true;
			box.ScrollBars = ScrollBars.Vertical;
			box.Size = new Size(250, 120);
			// The "as string" cast turns a null or non-string value into empty text rather than
			// throwing.
			box.Text = value as string;
			// This call blocks until the drop-down closes, so the Text read next already holds the
			// user's edit.
			edSvc.DropDownControl(box);
			return box.Text;
		}
	}
}
