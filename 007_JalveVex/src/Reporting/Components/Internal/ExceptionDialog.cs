/*
 * Shows a modal window with the messages of a render error and hands back the user's choice as an
 * ExceptionQueryResult. ShowException fills the text box and blocks in ShowDialog. Each button
 * stores its value through Close, and setting DialogResult ends the modal loop, so ShowException
 * then returns the stored value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalveVex.Reporting.Components.Internal
{
	/// <summary>
	/// Asks what to do with an error of a control during a render: stop, skip it or skip all.
	/// </summary>
	internal class ExceptionDialog : Form
	{
		private TextBox messageBox = new TextBox();
		private Button abortButton = new Button();
		private Button ignoreButton = new Button();
		private Button ignoreAllButton = new Button();
		private ExceptionQueryResult result = ExceptionQueryResult.Abort;

		public ExceptionDialog()
		{
			Text = "Chyba při generování sestavy";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(420, 200);
			messageBox.Multiline = true;
			messageBox.ReadOnly = true;
			messageBox.ScrollBars = ScrollBars.Vertical;
			messageBox.SetBounds(12, 12, 396, 140);
			abortButton.Text = "Přerušit";
			abortButton.SetBounds(12, 162, 120, 25);
			ignoreButton.Text = "Pokračovat";
			ignoreButton.SetBounds(150, 162, 120, 25);
			ignoreAllButton.Text = "Pokračovat vždy";
			ignoreAllButton.SetBounds(288, 162, 120, 25);
			abortButton.Click += delegate { Close(ExceptionQueryResult.Abort); };
			ignoreButton.Click += delegate { Close(ExceptionQueryResult.Ignore); };
			ignoreAllButton.Click += delegate { Close(ExceptionQueryResult.IgnoreAll); };
			Controls.AddRange(new Control[] { messageBox, abortButton, ignoreButton, ignoreAllButton });
		}

		private void Close(ExceptionQueryResult value)
		{
			result = value;
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Shows the error (and its inner errors) over the owner; closing the window aborts.
		/// </summary>
		public ExceptionQueryResult ShowException(Exception e, IWin32Window owner)
		{
			string text = string.Empty;
			// Walks the InnerException chain, one message per line. For example, a wrapped error
			// and its cause give two lines.
			for (Exception x = e; x != null; x = x.InnerException)
				text += x.Message + Environment.NewLine;
			messageBox.Text = text;
			// Reset on every call, because the same instance may be shown again. Without it,
			// closing the window by its frame would return the previous choice instead of Abort.
			result = ExceptionQueryResult.Abort;
			ShowDialog(owner);
			return result;
		}
	}
}
