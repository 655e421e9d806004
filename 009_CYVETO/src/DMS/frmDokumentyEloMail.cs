/*
 * Shows the files waiting in a mailbox folder and files the one the user selects, together with
 * its signed copy, and marks the container as coming from mail. The folder path is read once in
 * the constructor from a stored parameter, and the list is refilled on each new capture.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.DMS
{
    /// <summary>
    /// Capture form that files a document from the mailbox of the e-filing office: the folder
    /// where received mail is kept (parameter MAILAdresar of module "EL").
    /// </summary>
    public class frmDokumentyEloMail : frmDokumentyElo
    {
        private ListBox lstZasobnik;
        private string adresar;

        public frmDokumentyEloMail()
        {
            InitializeComponent();
        }

        public frmDokumentyEloMail(EloDocFrmParametr edfp)
            : base(edfp)
        {
            InitializeComponent();
            // The folder is looked up by module EL and organisation OO under the key MAILAdresar;
            // it is not read again while the form exists.
            cParametr par = new cParametr(Session.Current.ID);
            par.Modul = "EL";
            par.Organizace = "OO";
            par = (cParametr)par.ClientLoad("MAILAdresar");
            adresar = par.Hodnota.ToString();
            NactiZasobnik();
        }

        private void InitializeComponent()
        {
            this.lstZasobnik = new ListBox();
            this.panelPotomek.SuspendLayout();
            this.SuspendLayout();
            this.lstZasobnik.Dock = DockStyle.Fill;
            this.lstZasobnik.Name = "lstZasobnik";
            this.lstZasobnik.TabIndex = 0;
            this.panelPotomek.Controls.Add(this.lstZasobnik);
            this.Name = "frmDokumentyEloMail";
            this.panelPotomek.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>Lists the files waiting in the mailbox folder.</summary>
        private void NactiZasobnik()
        {
            lstZasobnik.Items.Clear();
            // An unset or missing folder leaves the list empty instead of throwing; subfolders are
            // not listed.
            if (!string.IsNullOrEmpty(adresar) && Directory.Exists(adresar))
                foreach (string soubor in Directory.GetFiles(adresar))
                    lstZasobnik.Items.Add(Path.GetFileName(soubor));
        }

        protected override void StartNewAcquiring()
        {
            NactiZasobnik();
        }

        public override bool Validate()
        {
            if (lstZasobnik.SelectedItem == null)
            {
                AvMessageBox.Show("Nebyl vybrán dokument ze zásobníku.", "Chyba");
                return false;
            }
            return true;
        }

        protected override EloDocumentContainer PopulateDocument(EloDocument doc, cDokumentDMS cdoc)
        {
            // Only file names are listed, so the full path is rebuilt from the folder. This needs
            // a selected item, which Validate requires.
            string soubor = Path.Combine(adresar, lstZasobnik.SelectedItem.ToString());
            string fileName = soubor;
            string signed = podepsatAOrazitkovatDokument(ref fileName, cdoc);
            doc.InputDocFile(soubor, signed, false);
            doc.Container.Filename = Path.GetFileName(soubor);
            doc.Container.DocSource = EloDocSource.Mail;
            return doc.Container;
        }
    }
}
