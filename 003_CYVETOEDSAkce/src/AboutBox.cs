using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// O aplikaci: název, verze, popis a copyright sestavy programu.
    /// </summary>
    public class AboutBox : Form
    {
        private Label lblNazev;
        private Label lblVerze;
        private Label lblCopyright;
        private TextBox txtPopis;
        private Button btnOK;

        public AboutBox()
        {
            InitializeComponent();
            // GetEntryAssembly can return null, for example under a host without a managed entry
            // point, so the executing assembly is the fallback.
            Assembly a = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            string nazev = atribut<AssemblyTitleAttribute>(a, x => x.Title);
            if (String.IsNullOrEmpty(nazev)) nazev = a.GetName().Name;
            Text = "O aplikaci " + nazev;
            lblNazev.Text = nazev;
            lblVerze.Text = "Verze " + a.GetName().Version;
            lblCopyright.Text = atribut<AssemblyCopyrightAttribute>(a, x => x.Copyright);
            txtPopis.Text = atribut<AssemblyDescriptionAttribute>(a, x => x.Description);
        }

        private static string atribut<T>(Assembly a, Func<T, string> hodnota) where T : Attribute
        {
            object[] atributy = a.GetCustomAttributes(typeof(T), false);
            // A missing attribute yields an empty string rather than null, and only the first
            // instance is read.
            return atributy.Length == 0 ? "" : hodnota((T)atributy[0]);
        }

        public string Verze { get { return lblVerze.Text; } }

        private void InitializeComponent()
        {
            lblNazev = new Label();
            lblVerze = new Label();
            lblCopyright = new Label();
            txtPopis = new TextBox();
            btnOK = new Button();
            SuspendLayout();
            lblNazev.Location = new Point(12, 12);
            lblNazev.Size = new Size(360, 20);
            lblNazev.Font = new Font(Font, FontStyle.Bold);
            lblVerze.Location = new Point(12, 36);
            lblVerze.Size = new Size(360, 20);
            lblCopyright.Location = new Point(12, 60);
            lblCopyright.Size = new Size(360, 20);
            txtPopis.Location = new Point(12, 86);
            txtPopis.Size = new Size(360, 90);
            txtPopis.Multiline = true;
            txtPopis.ReadOnly = true;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(297, 186);
            btnOK.Size = new Size(75, 23);
            AcceptButton = btnOK;
            CancelButton = btnOK;
            ClientSize = new Size(384, 221);
            Controls.AddRange(new Control[] { lblNazev, lblVerze, lblCopyright, txtPopis, btnOK });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
