using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.Text.UI
{
    /// <summary>Small window that shows what the PDF conversion is doing.</summary>
    public class InfoWindow : Form
    {
        private readonly Label lblZprava = new Label();

        public InfoWindow()
        {
            Text = "Informace";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(420, 60);
            ShowInTaskbar = false;
            lblZprava.Dock = DockStyle.Fill;
            lblZprava.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblZprava);
        }

        public string Message
        {
            get { return lblZprava.Text; }
        }

        /// <summary>Shows the message at once, even while the caller keeps the UI thread busy.</summary>
        public void SetMessage(string zprava)
        {
            lblZprava.Text = zprava;
            if (Visible)
                Refresh();
        }
    }
}
