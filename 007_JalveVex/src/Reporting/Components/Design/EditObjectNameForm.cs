/*
 * Dialog that edits the name of an ObjectPointer. The box starts with the current name, and OK
 * accepts only a name that is not blank after trimming. On success EditObject holds a new
 * ObjectPointer with that name and the same Item. Callers must therefore read EditObject back
 * after the dialog closes instead of keeping the old reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalveVex.Reporting.Components.Design
{
	/// <summary>
	/// Edits the name of a data object of the report.
	/// </summary>
	internal class EditObjectNameForm : Form
	{
		private ITypeDescriptorContext context;
		private ObjectPointer editObject;
		private TextBox nameBox = new TextBox();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public EditObjectNameForm(ITypeDescriptorContext context, ObjectPointer editObject)
		{
			this.context = context;
			this.editObject = editObject;
			Text = "Název objektu";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(300, 80);
			nameBox.SetBounds(12, 12, 276, 21);
			nameBox.Text = editObject.Name;
			okButton.Text = "OK";
			okButton.SetBounds(132, 44, 75, 25);
			// OK has no DialogResult of its own, so the form stays open until OkClick accepts the
			// name.
			okButton.Click += new EventHandler(OkClick);
			cancelButton.Text = "Storno";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(213, 44, 75, 25);
			Controls.AddRange(new Control[] { nameBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public ObjectPointer EditObject { get { return editObject; } }

		private void OkClick(object sender, EventArgs e)
		{
			string name = nameBox.Text.Trim();
			if (name.Length == 0)
			{
				MessageBox.Show(this, "Název nesmí být prázdný.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The passed-in pointer is not renamed; it is replaced by a new one.
			editObject = new ObjectPointer(name, editObject.Item);
			DialogResult = DialogResult.OK;
		}
	}
}
