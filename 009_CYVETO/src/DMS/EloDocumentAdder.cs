using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using SharedClasses;

namespace CYVETO.DMS
{
    /// <summary>
    /// Bázová třída pro UserControls, které poskytují
    /// mechanismus pro vkládání dokumentů.
    /// </summary>
    public class EloDocumentAdder : CYVETO.WinControls.Basic.AvUserControl
    {
        private System.ComponentModel.IContainer components = null;


        #region Clean up
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EloDocumentAdder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "EloDocumentAdder";
            this.Size = new System.Drawing.Size(50, 50);
            this.ResumeLayout(false);
        }
        #endregion

        public EloDocumentAdder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Metoda, která zobrazí dialog pro přidání dokumentu.
        /// </summary>
        /// <param name="newAndPopulatedCont">Buď dosud neuložený obal dokumentu (není 
        /// součástí databáze), nebo null. Pokud je null, pak je vytvořen nový obal.</param>
        /// <param name="entity">Entita, k níž náleží dokument - v závislosti na této
        /// entitě se nastaví kategorie dokumentu.</param>
        public void ZobrazDialogProVlozeniDokumentu(ref PrimaryDocContainer newAndPopulatedCont, IObjectDMS entity)
        {
            ZobrazDialogProVlozeniDokumentu(ref newAndPopulatedCont, entity, false);
        }

        /// <summary>
        /// Metoda, která zobrazí dialog pro přidání dokumentu.
        /// </summary>
        /// <param name="newAndPopulatedCont">Buď dosud neuložený obal dokumentu (není 
        /// součástí databáze), nebo null. Pokud je null, pak je vytvořen nový obal.</param>
        /// <param name="entity">Entita, k níž náleží dokument - v závislosti na této
        /// entitě se nastaví kategorie dokumentu.</param>
        public void ZobrazDialogProVlozeniDokumentu(ref PrimaryDocContainer newAndPopulatedCont, IObjectDMS entity, bool zaraditDoElVypravnyVisible)
        {
            // Subclasses supply the choice; the base class always returns None, so on it this
            // method does nothing.
            EloDocumentAdderType adderType = this.ChosenAdderType;
            if (adderType == EloDocumentAdderType.None)
                return;


            // param is created before the form so the container and record it holds after the
            // dialog can be read back.
            EloDocFrmParametr param = EloDocFrmParametr.CreatePrimary(newAndPopulatedCont);
            frmDokumentyElo frm = null;
            // Scanner, File, ElektronickaFaktura, Mail and Printer are handled here; any other
            // value leaves frm null and nothing is shown.
            switch (adderType)
            {
                case EloDocumentAdderType.Scanner:
                    frm = new frmDokumentyEloScanner(param);
                    break;
                case EloDocumentAdderType.File:
                    frm = new frmDokumentyEloFile(param);
                    // Only the file-based forms honour the dispatch-office flag; other sources
                    // ignore zaraditDoElVypravnyVisible.
                    frm.ZaraditDoElVypravnyVisible = zaraditDoElVypravnyVisible;
                    break;
                case EloDocumentAdderType.ElektronickaFaktura:
                    frm = new frmDokumentyEloFile(param, true);
                    frm.ZaraditDoElVypravnyVisible = zaraditDoElVypravnyVisible;
                    // Electronic invoices use the file form, additionally checking the electronic
                    // signature.
                    frm.KontrolovatElektronickyPodpis = true;
                    break;
                case EloDocumentAdderType.Mail:
                    frm = new frmDokumentyEloMail(param);
                    break;
                case EloDocumentAdderType.Printer:
                    frm = new frmDokumentyEloPrinter(param);
                    break;
            }

            if (frm != null)
            {
                // Must be set before ShowAsDialog, as the form derives the default document
                // category from it.
                frm.entity = entity; // výchozí kategorie dokumentu
                frm.ShowAsDialog();

                // The caller's reference is replaced by whatever the dialog left in param, which
                // may be null.
                newAndPopulatedCont = param.primaryContainer;
                if (newAndPopulatedCont != null)
                {
                    // Only file documents link the record ID back to the entity here; entity must
                    // be non-null on this path.
                    if (newAndPopulatedCont.DocSource == EloDocSource.File)
                    {
                        entity.CDokumentDMS_ID = (DBGuid)param.primaryRecord.ID;
                    }
                }
            }
        }

        /// <summary>
        /// The base class has no radio buttons; these virtual properties report false and ignore
        /// assignments unless overridden.
        /// </summary>
        [Browsable(true)]
        public virtual bool RadioMailVisible
        {
            get { return false; }
            set { }
        }

        [Browsable(true)]
        public virtual bool RadioPrinterVisible
        {
            get { return false; }
            set { }
        }

        [Browsable(true)]
        public virtual bool RadioElektronickaFakturaVisible
        {
            get { return false; }
            set { }
        }

        [Browsable(true)]
        public virtual EloDocumentAdderType ChosenAdderType
        {
            get { return EloDocumentAdderType.None; }
            set { }
        }

        public event EventHandler ChosenAdderTypeChanged;
        /// <summary>
        /// Subclasses raise this whenever the effective adder type may have changed.
        /// </summary>
        protected void OnChosenAdderTypeChanged()
        {
            if (ChosenAdderTypeChanged != null)
            {
                ChosenAdderTypeChanged(this, EventArgs.Empty);
            }
        }
    }
}
