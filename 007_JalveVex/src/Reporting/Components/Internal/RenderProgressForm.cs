/*
 * Fixed dialog without a control box, so it cannot be closed from its title bar. Its two labels
 * and its cancel button are internal fields, so other code in the assembly can update the text and
 * handle the button; no handler is attached here.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalveVex.Reporting.Components.Internal
{
	/// <summary>
	/// Progress of a render, with a button that cancels it.
	/// </summary>
	internal class RenderProgressForm : Form
	{
		internal Label progressLabel = new Label();
		internal Label subProgressLabel = new Label();
		internal Button cancelButton = new Button();

		public RenderProgressForm()
		{
			Text = "Generátor sestav";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ControlBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(320, 110);
			progressLabel.SetBounds(12, 12, 296, 20);
			subProgressLabel.SetBounds(12, 36, 296, 20);
			cancelButton.Text = "Storno";
			cancelButton.SetBounds(122, 72, 75, 25);
			Controls.AddRange(new Control[] { progressLabel, subProgressLabel, cancelButton });
		}
	}
}
