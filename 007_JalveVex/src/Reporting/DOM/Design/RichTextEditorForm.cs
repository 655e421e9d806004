/*
 * Resizable dialog for rich text whose box is an internal field, so the caller loads its content
 * before ShowDialog and reads it afterwards. The box stretches with the form while the buttons
 * stay at the bottom right. Escape is bound to Cancel, but no AcceptButton is set, so Enter goes
 * to the text box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalveVex.Reporting.DOM.Design
{
	/// <summary>
	/// Edits formatted (RTF) text.
	/// </summary>
	internal class RichTextEditorForm : Form
	{
		internal RichTextBox textBox = new RichTextBox();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public RichTextEditorForm()
		{
			Text = "Formátovaný text";
			ClientSize = new Size(560, 380);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			textBox.SetBounds(8, 8, 544, 330);
			textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(396, 346, 75, 25);
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.Text = "Storno";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(477, 346, 75, 25);
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { textBox, okButton, cancelButton });
			CancelButton = cancelButton;
		}
	}
}
