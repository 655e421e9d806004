/*
 * Lets the user pick a file through a dialog or by typing its path, and refuses a path that is
 * empty or does not exist. For an electronic invoice it also requires the file to carry a
 * signature. The chosen path and the signed copy returned by the signing step are then put into
 * the document being filled. Validate, the signature check and PopulateDocument all read the same
 * text box.
 */
using System;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.DMS
{
    /// <summary>
    /// Capture form that files a document from a file on disk (for an electronic invoice, only
    /// a signed one).
    /// </summary>
    public class frmDokumentyEloFile : frmDokumentyElo
    {
        private AvLabel lblSoubor;
        private AvTextBox txtSoubor;
        private AvButton btnVyber;

        public frmDokumentyEloFile()
        {
            InitializeComponent();
        }

        public frmDokumentyEloFile(EloDocFrmParametr edfp)
            : this(edfp, false)
        {
        }

        public frmDokumentyEloFile(EloDocFrmParametr edfp, bool jeToElektronickaFaktura)
            : base(edfp, jeToElektronickaFaktura)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblSoubor = new AvLabel();
            this.txtSoubor = new AvTextBox();
            this.btnVyber = new AvButton();
            this.panelPotomek.SuspendLayout();
            this.SuspendLayout();
            this.lblSoubor.Location = new System.Drawing.Point(8, 8);
            this.lblSoubor.Name = "lblSoubor";
            this.lblSoubor.Size = new System.Drawing.Size(92, 13);
            this.lblSoubor.Text = "Soubor:";
            this.txtSoubor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtSoubor.Location = new System.Drawing.Point(107, 5);
            this.txtSoubor.Name = "txtSoubor";
            this.txtSoubor.Size = new System.Drawing.Size(351, 20);
            this.txtSoubor.TabIndex = 0;
            this.btnVyber.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnVyber.Location = new System.Drawing.Point(462, 4);
            this.btnVyber.Name = "btnVyber";
            this.btnVyber.Size = new System.Drawing.Size(26, 22);
            this.btnVyber.TabIndex = 1;
            this.btnVyber.TriTecky = true;
            this.btnVyber.Click += new EventHandler(this.btnVyber_Click);
            this.panelPotomek.Controls.Add(this.lblSoubor);
            this.panelPotomek.Controls.Add(this.txtSoubor);
            this.panelPotomek.Controls.Add(this.btnVyber);
            this.Name = "frmDokumentyEloFile";
            this.panelPotomek.ResumeLayout(false);
            this.panelPotomek.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// RestoreDirectory puts the working directory back after the dialog; cancelling leaves the
        /// typed path unchanged.
        /// </summary>
        private void btnVyber_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                    txtSoubor.Text = dlg.FileName;
            }
        }

        public string Soubor
        {
            get { return txtSoubor.Text; }
            set { txtSoubor.Text = value; }
        }

        /// <summary>
        /// Empties the path so that each new capture starts without a file.
        /// </summary>
        protected override void StartNewAcquiring()
        {
            txtSoubor.Text = "";
        }

        public override bool Validate()
        {
            if (string.IsNullOrEmpty(txtSoubor.Text) || !File.Exists(txtSoubor.Text))
            {
                AvMessageBox.Show("Soubor nenalezen.", "Chyba");
                return false;
            }
            return true;
        }

        /// <summary>An electronic invoice is filed only when the file carries an electronic signature.</summary>
        protected override bool kontrolaElektronickehoPodpis()
        {
            if (JePodepsany(txtSoubor.Text))
                return true;
            AvMessageBox.Show("Elektronická faktura není elektronicky podepsána.", "Chyba");
            return false;
        }

        /// <summary>A PDF with a signature field, or a PKCS#7 signed file.</summary>
        public static bool JePodepsany(string soubor)
        {
            // The whole file is read into memory. A file starting with %PDF- counts as signed only
            // if its text contains /ByteRange anywhere. Any other file counts as signed only if it
            // decodes as CMS signed data. An empty file is not a PDF and fails to decode, so it
            // yields false. A missing file makes ReadAllBytes throw.
            byte[] data = File.ReadAllBytes(soubor);
            if (Encoding.ASCII.GetString(data, 0, Math.Min(5, data.Length)) == "%PDF-")
                return Encoding.ASCII.GetString(data).Contains("/ByteRange");
            try
            {
                new SignedCms().Decode(data);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override EloDocumentContainer PopulateDocument(EloDocument doc, cDokumentDMS cdoc)
        {
            string fileName = txtSoubor.Text;
            // The signing step receives the path by ref and returns the signed copy, which goes in
            // as the document's signed file; the container keeps only the bare file name.
            string signed = podepsatAOrazitkovatDokument(ref fileName, cdoc);
            doc.InputDocFile(txtSoubor.Text, signed, false);
            doc.Container.Filename = Path.GetFileName(txtSoubor.Text);
            return doc.Container;
        }
    }
}
