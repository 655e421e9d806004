/*
 * Resizable dialog for script text: a multiline, monospace box without word wrap, which the caller
 * fills and reads through the internal textBox field. OK and Cancel close it with the matching
 * DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using JalveVex.Reporting.Designer;

namespace JalveVex.Reporting.DOM.Design
{
	/// <summary>
	/// Edits the text of a script or binding expression.
	/// </summary>
	internal class ScriptEditorForm : Form
	{
		internal System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
		private Button okButton = new Button();
		private Button cancelButton = new Button();
		private IReportDesignerService service;

		public ScriptEditorForm(IReportDesignerService service)
		{
			this.service = service;
			Text = "Skript";
			ClientSize = new Size(560, 380);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			textBox.Multiline = true;
			// AcceptsReturn and AcceptsTab let Enter and Tab go into the script instead of moving
			// focus or pressing a button.
			textBox.AcceptsReturn = true;
			textBox.AcceptsTab = true;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.WordWrap = false;
			textBox.Font = new Font(FontFamily.GenericMonospace, 9f);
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
			// Escape cancels; with no AcceptButton set, Enter only adds a line.
			CancelButton = cancelButton;
		}
	}
}
