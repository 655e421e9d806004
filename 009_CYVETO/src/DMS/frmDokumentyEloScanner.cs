/*
 * A Windows Forms document form that acquires a new ELO document from a scanner. The embedded
 * ScannerComponent.Manager scans, and its DocumentScanned event places each scanned image editor
 * in a filling panel. Its start and stop activity events disable and re-enable the save button
 * while work runs. Scanner settings are read from the user configuration when the form is built
 * with a parameter, and they are written back only after Validate accepts a scan. On save,
 * PopulateDocument hands the joined TIFF of the active scan to the document and names it after the
 * current time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CYVETO.LanbeVan.SpisovaSluzba;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using ScannerComponent;

namespace CYVETO.DMS
{
    using System.IO;

    public class frmDokumentyEloScanner : frmDokumentyElo
    {
        /// <summary>
        /// Key of a wait window; when set, it is closed and focus returns to the form as soon as
        /// scanner background activity stops.
        /// </summary>
        string vokno = null;
        private ScannerComponent.Manager scannerManager;
        private CYVETO.WinControls.Basic.AvPanel panelProImageEditor;
        private CYVETO.WinControls.Basic.AvLabel lblSkenovani;
        private CYVETO.WinControls.Basic.AvCheckBox chckSkenuji;
        private System.ComponentModel.IContainer components = null;

        #region Konstruktory
        public frmDokumentyEloScanner(EloDocFrmParametr epad)
            : base(epad)
        {
            InitializeComponent();
            LoadNastaveni();
        }

        /// <summary>
        /// Does not call LoadNastaveni, so the scanner keeps the designer's default settings.
        /// </summary>
        public frmDokumentyEloScanner()
        {
            InitializeComponent();
        }
        #endregion Konstruktory

        /// <summary>
        /// Each setting is read under DMS\NastaveniScanneru with the manager's current value as
        /// default, so a missing or unparsable entry leaves it unchanged; Size passes through short
        /// before the enum cast.
        /// </summary>
        private void LoadNastaveni()
        {
            scannerManager.HideUI = LoadBoolZNastaveni("DMS\\NastaveniScanneru\\HideUI", scannerManager.HideUI);
            scannerManager.TrySelectPreferredSource(AvClientUserConfigSingl.GetProperty("DMS\\NastaveniScanneru\\Source", scannerManager.GetLastSelectedSource()));
            ScannerComponent.ScannerSetting setting = scannerManager.Setting;
            setting.color = (ColorModes)LoadIntZNastaveni("DMS\\NastaveniScanneru\\Color", (int)setting.color);
            setting.resolution = LoadIntZNastaveni("DMS\\NastaveniScanneru\\Resolution", setting.resolution);
            setting.size = (openTwain.Enumerations.SupportedSizes)(short)LoadIntZNastaveni("DMS\\NastaveniScanneru\\Size", (int)setting.size);
            setting.useFeeder = LoadBoolZNastaveni("DMS\\NastaveniScanneru\\UseFeeder", setting.useFeeder);
            setting.useDuplex = LoadBoolZNastaveni("DMS\\NastaveniScanneru\\UseDuplex", setting.useDuplex);
        }

        /// <summary>
        /// Returns defaultValue when the stored text is not a boolean; Boolean.TryParse ignores
        /// case, so the "True" or "False" written by SaveNastaveni reads back correctly.
        /// </summary>
        private static bool LoadBoolZNastaveni(string name, bool defaultValue)
        {
            string str = AvClientUserConfigSingl.GetProperty(name, defaultValue.ToString());
            bool retval;
            if (Boolean.TryParse(str, out retval))
            {
                return retval;
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Same fallback for integers, e.g. an empty or "abc" entry yields defaultValue.
        /// </summary>
        private static int LoadIntZNastaveni(string name, int defaultValue)
        {
            string str = AvClientUserConfigSingl.GetProperty(name, defaultValue.ToString());
            int retval;

            if (Int32.TryParse(str, out retval))
            {
                return retval;
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Mirrors LoadNastaveni with the same keys; enums are stored as their integer values so
        /// LoadIntZNastaveni can read them back.
        /// </summary>
        private void SaveNastaveni()
        {
            AvClientUserConfigSingl.SetProperty("DMS\\NastaveniScanneru\\HideUI", Convert.ToString(scannerManager.HideUI));
            AvClientUserConfigSingl.SetProperty("DMS\\NastaveniScanneru\\Source", scannerManager.GetLastSelectedSource());
            ScannerComponent.ScannerSetting setting = scannerManager.Setting;
            AvClientUserConfigSingl.SetProperty("DMS\\NastaveniScanneru\\Color", ((int)setting.color).ToString());
            AvClientUserConfigSingl.SetProperty("DMS\\NastaveniScanneru\\Resolution", setting.resolution.ToString());
            AvClientUserConfigSingl.SetProperty("DMS\\NastaveniScanneru\\Size", ((int)setting.size).ToString());
            AvClientUserConfigSingl.SetProperty("DMS\\NastaveniScanneru\\UseFeeder", setting.useFeeder.ToString());
            AvClientUserConfigSingl.SetProperty("DMS\\NastaveniScanneru\\UseDuplex", setting.useDuplex.ToString());
        }

        /// <summary>
        /// Disposes the previously scanned image editor, if any, before a new acquisition.
        /// </summary>
        protected override void StartNewAcquiring()
        {
            ScannerComponent.ImageEditor imgEditor = scannerManager.ActiveScannedImage;
            if (imgEditor != null) imgEditor.Dispose();
        }


        #region Validace dialogu

        /// <summary>
        /// Validace zadaných hodnot.
        /// </summary>
        public override bool Validate()
        {
            // A scan counts only if an active editor exists, has a joined TIFF path, and that file
            // is still on disk; settings are saved only when all three hold.
            ScannerComponent.ImageEditor imgEditor = scannerManager.ActiveScannedImage;
            if (imgEditor == null || imgEditor.joinedTiffPath == null)
            {
                AvMessageBox.Show("Nebyl naskenován dokument", "Chyba");
                return false;
            }
            else if (!System.IO.File.Exists(imgEditor.joinedTiffPath))
            {
                AvMessageBox.Show("Naskenovaný dokument nenalezen.", "Chyba");
                return false;
            }

            SaveNastaveni();
            return true;
        }
        #endregion Validace dialogu

        /// <summary>
        /// Relies on Validate having passed, since imgEditor is dereferenced without a null check.
        /// </summary>
        protected override EloDocumentContainer PopulateDocument(EloDocument doc, cDokumentDMS cdoc)

        {
            ScannerComponent.ImageEditor imgEditor = scannerManager.ActiveScannedImage;
            string fileName = imgEditor.joinedTiffPath;
            // The returned path goes to InputDocFile as the second file, next to the original
            // scanned TIFF path.
            string signed=podepsatAOrazitkovatDokument(ref fileName, cdoc);
            doc.InputDocFile(imgEditor.joinedTiffPath, signed, true);
            // The stored name is "S" plus the current local time as fourteen digits, from year to
            // second, and .tif, whatever the scanned file was called.
            doc.Container.Filename = "S" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".tif";
            // The editor is disposed once its file has been handed to the document.
            imgEditor.Dispose();
            return doc.Container;
        }

        #region view events
        private void scannerManager_DocumentScanned(ScannerComponent.ImageEditor justScanned)
        {
            // Docked to fill, so the scanned image takes the panel area below the scanner manager,
            // which is docked to the top.
            panelProImageEditor.Controls.Add(justScanned);
            justScanned.Dock = DockStyle.Fill;
        }

        private void scannerManager_StopBackgroundActivity()
        {
            // Saving is re-enabled when scanning finishes.
            this.btnUloz.Enabled = true;
            if (this.vokno != null)
            {
                CekaciOkno.ShodOkno(vokno);
                this.Focus();
            }
        }

        private void scannerManager_StartBackgroundActivity()
        {
            // Saving stays disabled while the scanner is working, so a scan in progress cannot be
            // saved.
            this.btnUloz.Enabled = false;
        }

        #endregion view events

        /// <summary>
        /// After the base shows the form, moves the host form (or this control, if it has no parent
        /// form) to the top and stretches it to the full working-area height of its screen, keeping
        /// its width.
        /// </summary>
        public override void ShowAsForm(PraAgenda agenda)
        {
            base.ShowAsForm(agenda);

            Control ctrl = this.ParentForm;
            if (ctrl == null)
            {
                ctrl = this;
            }

            Screen screen = Screen.FromControl(ctrl);

            ctrl.Top = 0;
            ctrl.Size = new Size(ctrl.Size.Width, screen.WorkingArea.Height);
        }

        #region IDisposable Members
        /// <summary>
        /// Closing without saving also disposes the active editor.
        /// </summary>
        private void frmDokumentyEloScanner_ClosingForm(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ScannerComponent.ImageEditor imgEditor = scannerManager.ActiveScannedImage;
            if (imgEditor != null) imgEditor.Dispose();
        }
        #endregion IDisposable Members

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components before the base cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ScannerComponent.ScannerSetting scannerSetting1 = new ScannerComponent.ScannerSetting();
            this.panelProImageEditor = new CYVETO.WinControls.Basic.AvPanel();
            this.scannerManager = new ScannerComponent.Manager();
            this.lblSkenovani = new CYVETO.WinControls.Basic.AvLabel();
            this.chckSkenuji = new CYVETO.WinControls.Basic.AvCheckBox();
            this.panelPotomek.SuspendLayout();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPotomek
            // 
            this.panelPotomek.Controls.Add(this.chckSkenuji);
            this.panelPotomek.Controls.Add(this.lblSkenovani);
            this.panelPotomek.Controls.Add(this.panelProImageEditor);
            this.panelPotomek.Controls.Add(this.scannerManager);
            this.panelPotomek.Size = new System.Drawing.Size(800, 482);
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(300, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(425, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 560);
            this.DolniPanel.Size = new System.Drawing.Size(800, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Size = new System.Drawing.Size(800, 560);
            this.HorniPanel.TabIndex = 0;
            // 
            // panelProImageEditor
            // 
            this.panelProImageEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProImageEditor.Location = new System.Drawing.Point(0, 57);
            this.panelProImageEditor.Name = "panelProImageEditor";
            this.panelProImageEditor.Size = new System.Drawing.Size(800, 425);
            this.panelProImageEditor.TabIndex = 1;
            // 
            // scannerManager
            // 
            this.scannerManager.AutoSize = true;
            this.scannerManager.Dock = System.Windows.Forms.DockStyle.Top;
            this.scannerManager.HideUI = false;
            this.scannerManager.Location = new System.Drawing.Point(0, 0);
            this.scannerManager.Name = "scannerManager";
            this.scannerManager.Setting = scannerSetting1;
            this.scannerManager.Size = new System.Drawing.Size(800, 57);
            this.scannerManager.TabIndex = 0;
            this.scannerManager.StopBackgroundActivity += new ScannerComponent.ActivityChange(this.scannerManager_StopBackgroundActivity);
            this.scannerManager.StartBackgroundActivity += new ScannerComponent.ActivityChange(this.scannerManager_StartBackgroundActivity);
            this.scannerManager.DocumentScanned += new ScannerComponent.DocumentScanned(this.scannerManager_DocumentScanned);
            // 
            // lblSkenovani
            // 
            this.lblSkenovani.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSkenovani.GuidProText = "frmPartnerJednorazovy.lblNazev";
            this.lblSkenovani.Location = new System.Drawing.Point(532, 34);
            this.lblSkenovani.Name = "lblSkenovani";
            this.lblSkenovani.Size = new System.Drawing.Size(136, 13);
            this.lblSkenovani.TabIndex = 90;
            this.lblSkenovani.Text = "Probíhá skenování ....";
            this.lblSkenovani.Visible = false;
            // 
            // chckSkenuji
            // 
            this.chckSkenuji.Checked = true;
            this.chckSkenuji.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckSkenuji.Enabled = false;
            this.chckSkenuji.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckSkenuji.GuidProText = null;
            this.chckSkenuji.Location = new System.Drawing.Point(461, 33);
            this.chckSkenuji.Name = "chckSkenuji";
            this.chckSkenuji.Size = new System.Drawing.Size(78, 18);
            this.chckSkenuji.TabIndex = 14;
            this.chckSkenuji.Text = "Skenuji";
            this.chckSkenuji.Visible = false;
            // 
            // frmDokumentyEloScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "frmDokumentyEloScanner";
            this.Size = new System.Drawing.Size(800, 600);
            this.ClosingForm += new System.ComponentModel.CancelEventHandler(this.frmDokumentyEloScanner_ClosingForm);
            this.panelPotomek.ResumeLayout(false);
            this.panelPotomek.PerformLayout();
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

    }
}
