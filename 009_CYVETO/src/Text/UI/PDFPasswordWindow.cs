/*
 * Modal dialog that collects two PDF passwords into public text boxes, which the caller reads
 * after the dialog closes, and records in WasOK whether the user confirmed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.Text.UI
{
    /// <summary>Asks for the owner password (textBox1) and the user password (textBox2) of the PDF.</summary>
    public class PDFPasswordWindow : Form
    {
        public TextBox textBox1 = new TextBox();
        public TextBox textBox2 = new TextBox();
        /// <summary>
        /// Set only by the OK button's Click handler. Enter reaches that button through
        /// AcceptButton. Escape, Zrušit or closing the window leave it false.
        /// </summary>
        public bool WasOK;

        public PDFPasswordWindow()
        {
            Text = "Zabezpečení PDF heslem";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(330, 110);
            Label lbl1 = new Label { Text = "Heslo vlastníka:", Location = new Point(8, 12), AutoSize = true };
            Label lbl2 = new Label { Text = "Heslo uživatele:", Location = new Point(8, 42), AutoSize = true };
            textBox1.Location = new Point(120, 9);
            textBox1.Width = 200;
            // Both boxes mask what is typed with the system password character.
            textBox1.UseSystemPasswordChar = true;
            textBox2.Location = new Point(120, 39);
            textBox2.Width = 200;
            textBox2.UseSystemPasswordChar = true;
            // When the form runs modally, each button's DialogResult closes it.
            Button btnOk = new Button { Text = "OK", Location = new Point(164, 75), DialogResult = DialogResult.OK };
            Button btnZrus = new Button { Text = "Zrušit", Location = new Point(245, 75), DialogResult = DialogResult.Cancel };
            btnOk.Click += delegate { WasOK = true; };
            AcceptButton = btnOk;
            CancelButton = btnZrus;
            Controls.AddRange(new Control[] { lbl1, lbl2, textBox1, textBox2, btnOk, btnZrus });
        }
    }
}
