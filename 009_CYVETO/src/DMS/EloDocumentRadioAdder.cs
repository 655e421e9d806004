/*
 * Lets the user tick a checkbox to attach a document on save and pick how to add it with one of
 * four radios: file, scan, tray or barcode. The pick is exposed through the base ChosenAdderType,
 * which the inherited ZobrazDialogProVlozeniDokumentu reads to choose the dialog, returning at
 * once on None. The checkbox drives both nastavRadioEnable, which enables or disables every radio
 * to match it, and the getter, which reports None whenever the box is unticked. Toggling the box
 * or checking a radio raises ChosenAdderTypeChanged through the base OnChosenAdderTypeChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using SharedClasses;
using CYVETO.WinControls.Basic;

namespace CYVETO.DMS
{
    /// <summary>
    /// Uživatelský prvek (usercontrol), který usnadňuje práci s poli pro nahrávání dokumentů
    /// v hlavních seznamech, kde je radioskupina pro výběr, jak se má dokument přidávat
    /// (ze souboru, ze skenu, ze zásobníku, čárovým kódem).
    /// </summary>
    public class EloDocumentRadioAdder : EloDocumentAdder
    {
        #region Component Designer generated code

        private AvGroupBox group;
        private AvCheckBox checkBox;
        private AvRadioButton radioFile;
        private AvRadioButton radioScanner;
        private AvRadioButton radioMail;
        private AvRadioButton radioPrinter;

        #endregion
        #region Clean up
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        public EloDocumentRadioAdder()
        {
            InitializeComponent();
            // InitializeComponent leaves the checkbox unticked and fires no CheckedChanged, so
            // this call is what disables the radios at start.
            nastavRadioEnable();
        }

        /// <summary>
        /// These overrides replace the base stubs, which always report false and ignore the value;
        /// the designer starts radioMail visible and radioPrinter hidden.
        /// </summary>
        [Browsable(true)]
        public override bool RadioMailVisible
        {
            get { return radioMail.Visible; }
            set { radioMail.Visible = value; }
        }

        [Browsable(true)]
        public override bool RadioPrinterVisible
        {
            get { return radioPrinter.Visible; }
            set { radioPrinter.Visible = value; }
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Raised on both ticking and unticking, since either one can switch the result between
            // None and the selected radio's type.
            nastavRadioEnable();
            OnChosenAdderTypeChanged();
        }

        private void nastavRadioEnable()
        {
            bool check = checkBox.Checked;
            radioPrinter.Enabled = check;
            radioMail.Enabled = check;
            radioScanner.Enabled = check;
            radioFile.Enabled = check;       
        }

        /// <summary>
        /// Uživatelsky vybraný způsob přidání dokumentu.
        /// Pokud je checkBox nezaškrtnutý, pak je vráceno None.
        /// </summary>
        public override EloDocumentAdderType ChosenAdderType
        {
            get
            {
                // Tested in the order Scanner, File, Mail, Printer, and the first checked radio
                // wins. Example: box ticked and radioMail selected gives Mail; box ticked with no
                // radio selected yet falls through to None.
                if (checkBox.Checked)
                {
                    if (radioScanner.Checked)
                        return EloDocumentAdderType.Scanner;
                    else if (radioFile.Checked)
                        return EloDocumentAdderType.File;
                    else if (radioMail.Checked)
                        return EloDocumentAdderType.Mail;
                    else if (radioPrinter.Checked)
                        return EloDocumentAdderType.Printer;
                }

                return EloDocumentAdderType.None;
            }
            set
            {
                // A radio value checks that radio but leaves the checkbox alone, so the getter
                // still gives None until the box is ticked. None unticks the box but keeps the
                // radio, so ticking again restores the earlier choice. ElektronickaFaktura matches
                // no case and changes nothing.
                switch (value)
                {
                    case EloDocumentAdderType.Scanner:
                        radioScanner.Checked = true;
                        break;
                    case EloDocumentAdderType.File:
                        radioFile.Checked = true;
                        break;
                    case EloDocumentAdderType.Mail:
                        radioMail.Checked = true;
                        break;
                    case EloDocumentAdderType.Printer:
                        radioPrinter.Checked = true;
                        break;
                    case EloDocumentAdderType.None: // pokud predavam None, nezajima me radio, ale checkbox
                        checkBox.Checked = false;
                        break;
                }                               
            }
        }

        /// <summary>
        /// CheckedChanged also fires when a radio loses its check, so filtering on Checked reports
        /// each new selection once, from the radio that gained it.
        /// </summary>
        private void radioFile_CheckedChanged(object sender, EventArgs e)
        {
            if (radioFile.Checked)
                OnChosenAdderTypeChanged();
        }

        private void radioMail_CheckedChanged(object sender, EventArgs e)
        {
            if (radioMail.Checked)
                OnChosenAdderTypeChanged();
        }

        private void radioScanner_CheckedChanged(object sender, EventArgs e)
        {
            if (radioScanner.Checked)
                OnChosenAdderTypeChanged();
        }

        private void radioPrinter_CheckedChanged(object sender, EventArgs e)
        {
            if (radioPrinter.Checked)
                OnChosenAdderTypeChanged();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.group = new CYVETO.WinControls.Basic.AvGroupBox();
            this.radioPrinter = new CYVETO.WinControls.Basic.AvRadioButton();
            this.radioMail = new CYVETO.WinControls.Basic.AvRadioButton();
            this.radioScanner = new CYVETO.WinControls.Basic.AvRadioButton();
            this.radioFile = new CYVETO.WinControls.Basic.AvRadioButton();
            this.checkBox = new CYVETO.WinControls.Basic.AvCheckBox();
            this.group.SuspendLayout();
            this.SuspendLayout();
            // 
            // group
            // 
            this.group.AutoSize = true;
            this.group.Controls.Add(this.radioPrinter);
            this.group.Controls.Add(this.radioMail);
            this.group.Controls.Add(this.radioScanner);
            this.group.Controls.Add(this.radioFile);
            this.group.Controls.Add(this.checkBox);
            this.group.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group.Location = new System.Drawing.Point(0, 0);
            this.group.Name = "group";
            this.group.Size = new System.Drawing.Size(270, 70);
            this.group.TabIndex = 0;
            this.group.TabStop = false;
            // 
            // radioPrinter
            // 
			this.radioPrinter.AutoSize = true;
			this.radioPrinter.Location = new System.Drawing.Point(120, 46);
            this.radioPrinter.Name = "radioPrinter";
            this.radioPrinter.Size = new System.Drawing.Size(101, 17);
            this.radioPrinter.TabIndex = 4;
            this.radioPrinter.TabStop = true;
            this.radioPrinter.Text = "Čárovým kódem";
            this.radioPrinter.UseVisualStyleBackColor = true;
            this.radioPrinter.Visible = false;
            this.radioPrinter.CheckedChanged += new System.EventHandler(this.radioPrinter_CheckedChanged);
            // 
            // radioMail
            // 
			this.radioMail.AutoSize = true;
            this.radioMail.Location = new System.Drawing.Point(120, 23);
            this.radioMail.Name = "radioMail";
			this.radioMail.Size = new System.Drawing.Size(91, 17);			
            this.radioMail.TabIndex = 3;
            this.radioMail.TabStop = true;
            this.radioMail.Text = "Ze zásobníku";
            this.radioMail.UseVisualStyleBackColor = true;
            this.radioMail.CheckedChanged += new System.EventHandler(this.radioMail_CheckedChanged);
            // 
            // radioScanner
            // 
			this.radioScanner.AutoSize = true;
			this.radioScanner.Name = "radioScanner";
			this.radioScanner.Location = new System.Drawing.Point(6, 46);
			this.radioScanner.Size = new System.Drawing.Size(86, 17);
			this.radioScanner.TabIndex = 2;
			this.radioScanner.TabStop = true;
			this.radioScanner.Text = "Skenováním";
			this.radioScanner.UseVisualStyleBackColor = true;
			this.radioScanner.CheckedChanged += new System.EventHandler(this.radioScanner_CheckedChanged);
            // 
            // radioFile
			// 
			this.radioFile.AutoSize = true;
			this.radioFile.Location = new System.Drawing.Point(6, 23);
            this.radioFile.Name = "radioFile";
			this.radioFile.Size = new System.Drawing.Size(79, 17);
			this.radioFile.TabIndex = 1;
			this.radioFile.TabStop = true;
			this.radioFile.Text = "Ze souboru";
			this.radioFile.UseVisualStyleBackColor = true;
			this.radioFile.CheckedChanged += new System.EventHandler(this.radioFile_CheckedChanged);
            // 
            // checkBox
            // 
			this.checkBox.AutoSize = true;
			this.checkBox.GuidProText = null;
			this.checkBox.Location = new System.Drawing.Point(18, 0);
            this.checkBox.Name = "checkBox";
			this.checkBox.Size = new System.Drawing.Size(168, 17);
			this.checkBox.TabIndex = 0;
			this.checkBox.Text = "Při ukládání připojit dokument";
			this.checkBox.UseVisualStyleBackColor = true;
			this.checkBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // EloDocumentRadioAdder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.group);
            this.Name = "EloDocumentRadioAdder";
            this.Size = new System.Drawing.Size(270, 70);
            this.group.ResumeLayout(false);
            this.group.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
