/*
 * A dialog that fills a multi-select list from the current user's personal certificate store each
 * time it loads, keeping only certificates that have a private key. The certifikaty list runs
 * parallel to the list box items, so an item index maps to the same certificate. On close, the
 * selected indices become SelectedCertificates, which is empty unless the dialog ended with OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace CYVETO.Text.UI
{
    /// <summary>
    /// Lets the user pick certificates with a private key from the personal store of the current
    /// user; SelectedCertificates holds the choice (empty when cancelled).
    /// </summary>
    public class CertificateStoreForm : Form
    {
        private readonly ListBox lstCertifikaty = new ListBox();
        /// <summary>
        /// Holds the same order and count as lstCertifikaty.Items; both are cleared and filled
        /// together.
        /// </summary>
        private readonly List<X509Certificate2> certifikaty = new List<X509Certificate2>();

        /// <summary>
        /// Starts as an empty array, not null, and is replaced on every close.
        /// </summary>
        public X509Certificate2[] SelectedCertificates = new X509Certificate2[0];

        public CertificateStoreForm()
        {
            Text = "Výběr certifikátu";
            ClientSize = new Size(460, 260);
            lstCertifikaty.Dock = DockStyle.Top;
            lstCertifikaty.Height = 220;
            // MultiExtended lets the user pick several certificates with Shift and Ctrl.
            lstCertifikaty.SelectionMode = SelectionMode.MultiExtended;
            Button btnOk = new Button { Text = "OK", Location = new Point(294, 228), DialogResult = DialogResult.OK };
            Button btnZrus = new Button { Text = "Zrušit", Location = new Point(375, 228), DialogResult = DialogResult.Cancel };
            AcceptButton = btnOk;
            CancelButton = btnZrus;
            Controls.AddRange(new Control[] { lstCertifikaty, btnOk, btnZrus });
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Clearing both lists first keeps their indices aligned if the form loads again.
            certifikaty.Clear();
            lstCertifikaty.Items.Clear();
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            // Read-only access is enough, because the store is only enumerated. Close in the
            // finally block runs even if enumeration throws.
            store.Open(OpenFlags.ReadOnly);
            try
            {
                foreach (X509Certificate2 cert in store.Certificates)
                    if (cert.HasPrivateKey)
                    {
                        certifikaty.Add(cert);
                        // The item text is the subject's simple name followed by the NotAfter date
                        // in the current culture's short date format.
                        lstCertifikaty.Items.Add(cert.GetNameInfo(X509NameType.SimpleName, false) + " (" + cert.NotAfter.ToShortDateString() + ")");
                    }
            }
            finally
            {
                store.Close();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            List<X509Certificate2> vybrane = new List<X509Certificate2>();
            // Any result other than OK, including closing through the window button, yields an
            // empty array.
            if (DialogResult == DialogResult.OK)
                foreach (int i in lstCertifikaty.SelectedIndices)
                    vybrane.Add(certifikaty[i]);
            SelectedCertificates = vybrane.ToArray();
            base.OnFormClosed(e);
        }
    }
}
