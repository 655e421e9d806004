/*
 * Builds a dialog that lists certificates for signing and returns the user's choice. On Load it
 * gathers certificates that have a private key from the current user's personal store, plus .cer
 * and .crt files from BaseDirectory, and shows the subject, issuer and expiry date of each. When
 * the dialog closes with OK, the selected rows are read back from the list items' Tag values into
 * SelectedCertificates; on any other result that property stays null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// Vyber certifikatu pro podpis: certifikaty s privatnim klicem z osobniho uloziste uzivatele a soubory
    /// certifikatu (.cer, .crt) v adresari BaseDirectory. Po OK vraci vybrane v SelectedCertificates, jinak null.
    /// </summary>
    public class CertificateStoreForm : Form
    {
        private readonly ListView seznam = new ListView();
        private readonly List<X509Certificate2> certifikaty = new List<X509Certificate2>();
        private X509Certificate2[] selectedCertificates;

        public string BaseDirectory { get; set; }

        public X509Certificate2[] SelectedCertificates
        {
            get { return selectedCertificates; }
        }

        public CertificateStoreForm()
        {
            Text = "Výběr certifikátu";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(560, 360);
            seznam.View = View.Details;
            seznam.FullRowSelect = true;
            seznam.Dock = DockStyle.Fill;
            seznam.Columns.Add("Vydán pro", 220);
            seznam.Columns.Add("Vydal", 200);
            seznam.Columns.Add("Platí do", 100);
            // Both buttons are docked right; zrus is added later, so it is docked first and sits
            // at the far right, with OK to its left.
            Button ok = new Button { Text = "OK", Dock = DockStyle.Right, DialogResult = DialogResult.OK };
            Button zrus = new Button { Text = "Zrušit", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            Panel dolni = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            dolni.Controls.Add(ok);
            dolni.Controls.Add(zrus);
            // The list is added before the bottom panel, so the panel is docked first and the list
            // fills the space left above it.
            Controls.Add(seznam);
            Controls.Add(dolni);
            AcceptButton = ok;
            CancelButton = zrus;
            // The list is filled on Load, so BaseDirectory must be set before the form is shown.
            Load += delegate { nacti(); };
            FormClosing += delegate
            {
                // Cancel or any other result skips collecting, leaving SelectedCertificates null.
                if (DialogResult != DialogResult.OK) return;
                List<X509Certificate2> vybrane = new List<X509Certificate2>();
                foreach (ListViewItem i in seznam.SelectedItems)
                    vybrane.Add((X509Certificate2)i.Tag);
                selectedCertificates = vybrane.ToArray();
            };
        }

        private void nacti()
        {
            // Any error while opening or reading the store is swallowed, so only file certificates
            // are listed in that case.
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                foreach (X509Certificate2 c in store.Certificates)
                    if (c.HasPrivateKey) certifikaty.Add(c);
            }
            catch (Exception)
            {
            }
            finally
            {
                store.Close();
            }
            if (!string.IsNullOrEmpty(BaseDirectory) && Directory.Exists(BaseDirectory))
                foreach (string f in Directory.GetFiles(BaseDirectory))
                    if (f.EndsWith(".cer", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".crt", StringComparison.OrdinalIgnoreCase))
                        certifikaty.Add(new X509Certificate2(f));
            foreach (X509Certificate2 c in certifikaty)
                seznam.Items.Add(new ListViewItem(new string[] { c.GetNameInfo(X509NameType.SimpleName, false), c.GetNameInfo(X509NameType.SimpleName, true), c.NotAfter.ToShortDateString() }) { Tag = c });
        }
    }
}
