/*
 * Modal designer editor for a Border value. It clones the value and lets the user edit the copy in
 * a PropertyGrid inside a small OK/Cancel form. The copy is returned only on OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JalveVex.Basics.Drawing.Design
{
	/// <summary>
	/// Property editor of a Border: edits a copy of its four lines in a small property grid.
	/// </summary>
	public class BorderEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Editing a clone keeps Cancel from changing the original. A null value starts from a
			// new Border.
			Border border = value == null ? new Border() : (Border)((Border)value).Clone();
			Form form = new Form();
			form.Text = "Border";
			form.ClientSize = new Size(300, 260);
			form.StartPosition = FormStartPosition.CenterScreen;
			PropertyGrid grid = new PropertyGrid();
			grid.SetBounds(0, 0, 300, 220);
			grid.SelectedObject = border;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(130, 228, 75, 23);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(215, 228, 75, 23);
			form.Controls.AddRange(new Control[] { grid, ok, cancel });
			form.AcceptButton = ok;
			form.CancelButton = cancel;
			// Inside a designer the dialog is shown through the editor service; without one it
			// falls back to Form.ShowDialog.
			IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			DialogResult result = edSvc != null ? edSvc.ShowDialog(form) : form.ShowDialog();
			// Any result other than OK, such as closing the window, returns the untouched original
			// value.
			return result == DialogResult.OK ? border : value;
		}
	}
}
