/*
 * Builds a fixed, centered about dialog that shows the assembly name, its version and the licensed
 * edition read from Register.Version. In the trial edition the edition line says so in red. The
 * single OK button is both the accept and the cancel button, so Enter and Escape both close the
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JalveVex.Reporting.Components.Design
{
	/// <summary>
	/// About box of the library; in the trial edition it is the notice shown before the designer opens.
	/// </summary>
	public class AboutForm : Form
	{
		public const string Copyright = "JalveVex Reporting library";

		private Label titleLabel = new Label();
		private Label editionLabel = new Label();
		private Button okButton = new Button();

		public AboutForm()
		{
			Text = "O programu";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 150);

			// The version is read from the assembly's metadata, so it follows the build rather
			// than a constant.
			titleLabel.Text = Copyright + " " + typeof(AboutForm).Assembly.GetName().Version;
			titleLabel.Font = new Font("Arial", 11, FontStyle.Bold);
			titleLabel.SetBounds(12, 12, 336, 24);

			editionLabel.Text = Register.Version == JalveVex.Reporting.ProductVersion.Trial
				? "Zkušební verze (Trial) - neregistrováno. Stránky nesou vodoznak."
				: "Edice: " + Register.Version;
			editionLabel.SetBounds(12, 44, 336, 48);
			if (Register.Version == JalveVex.Reporting.ProductVersion.Trial)
				editionLabel.ForeColor = Color.Red;

			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(142, 108, 75, 25);

			Controls.AddRange(new Control[] { titleLabel, editionLabel, okButton });
			AcceptButton = okButton;
			CancelButton = okButton;
		}
	}
}
