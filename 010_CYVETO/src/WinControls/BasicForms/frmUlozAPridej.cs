/*
 * A form built on a user control that puts a save button and a back button into the lower panel
 * and turns them into the accept and cancel buttons of the form built in sestavForm. The save
 * button's option is read when the form is built and written back on ClosingForm, both times keyed
 * by this.Name. For a developer user type it attaches a context menu for editing labels. Choosing
 * edit forces read-only and calls Texty.ReadPopisek, and saving or going back calls
 * Texty.SavePopisek and restores the earlier editability.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Utils;
using CYVETO.Sys;

namespace CYVETO.WinControls.BasicForms
{
    /// <summary>
    /// Nová standardní podoba Form, využívající User Control
    /// </summary>
    public class frmUlozAPridej : AvFormBasedOnUserControl
    {
        public CYVETO.WinControls.Custom.BtnSpecialForFrmUlozAPridej btnUloz;
        public CYVETO.WinControls.Custom.AvButtonPodForm btnZrus;

        public System.Windows.Forms.ToolTip toolTip;
        private System.ComponentModel.IContainer components;
        private AvContextMenu menuPopisek;
        private AvMenuItem mnuUprav;
        private AvMenuItem mnuUloz;
        private AvMenuItem mnuZpet;
        private AvMenuItem mnuSeparator;

        /// <summary>
        /// Drops the tooltip before the base cleanup. Each stage has its own try, so a failure
        /// clearing the tooltip still lets base.OdstranSiObjekty run, and errors are only reported.
        /// </summary>
        public override void OdstranSiObjekty()
        {
            try
            {
                if (toolTip != null)
                    toolTip.RemoveAll();
                toolTip = null;
            }
            catch (Exception Err1)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(Err1);
            }

            try
            {
                base.OdstranSiObjekty();
            }
            catch (Exception Err)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(Err);
            }

        }
        public frmUlozAPridej()
            : this(null)
        {
        }
        public frmUlozAPridej(PraAgenda agenda)
            : base(agenda)
        {

            InitializeComponent();
            // Pairs with ReadOptionFromXML in sestavForm, which uses the same key, so renaming the
            // form changes where the option is stored.
            ClosingForm += new CancelEventHandler(saveOption);
            // Called directly with null arguments so the label menu matches the user type already
            // current at construction.
            this.AvTrace_ZmenaUserTypeEvent_FrmUlozAPridej(null, null);
        }

        private void saveOption(object sender, CancelEventArgs e)
        {
            btnUloz.SaveOptionToXML(this.Name);
        }
        /// <summary>
        /// Gives the save button a new menu holding the button's own items. sestavForm calls this
        /// before the base form is built.
        /// </summary>
        private AvContextMenu stvorMenuProCudl()
        {
            AvContextMenu cm = new AvContextMenu();

            cm.MenuItems.AddRange(btnUloz.MenuItems);
            return cm;
        }

        public override void SetReadOnly()
        {
            base.SetReadOnly();
            // Read-only mode also blocks saving, on top of whatever the base disables.
            btnUloz.Enabled = false;
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Removing with a new delegate works because delegates compare equal by target and
                // method.
                AvTrace.ZmenaUserTypeEvent -= new EventHandler(this.AvTrace_ZmenaUserTypeEvent_FrmUlozAPridej);
            }
            catch (Exception Err1)
            {
                CYVETOErrors.UserErrors(Err1, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
            }

            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
        #endregion


        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnUloz = new CYVETO.WinControls.Custom.BtnSpecialForFrmUlozAPridej();
            this.btnZrus = new CYVETO.WinControls.Custom.AvButtonPodForm();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            DolniPanel.SuspendLayout();
            this.SuspendLayout();

            DolniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                this.btnZrus,
                                                                                this.btnUloz
                                                                            });
            // 
            // btnUloz
            // 
            this.btnUloz.AvContextMenu = null;
            this.btnUloz.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnUloz.JsemVidet = true;
            this.btnUloz.Location = new System.Drawing.Point(16, 8);
            this.btnUloz.Name = "btnUloz";
            this.btnUloz.Poradi = 1;
            this.btnUloz.Size = new System.Drawing.Size(120, 23);
            this.btnUloz.TabIndex = 1;
            // 
            // btnZrus
            // 
            this.btnZrus.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnZrus.JsemVidet = true;
            this.btnZrus.Location = new System.Drawing.Point(207, 9);
            this.btnZrus.Name = "btnZrus";
            this.btnZrus.Poradi = 3;
            this.btnZrus.TabIndex = 3;
            this.btnZrus.Text = "&Zpět";
            this.btnZrus.Click += new System.EventHandler(this.btnZrus_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 20000;
            this.toolTip.InitialDelay = 2000;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;

            // Control
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          HorniPanel,
                                                                          DolniPanel
                                                                      });
            this.Name = "frmUlozAPridej";
            this.DolniPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private void btnZrus_Click(object sender, EventArgs e)
        {
            this.Thisform.Close();
        }
        protected override AvForm sestavForm()
        {
            // The menu is attached before the base builds the form, and the stored option is read
            // only after the form and its accept and cancel buttons exist.
            btnUloz.AvContextMenu = stvorMenuProCudl();
            AvForm form = base.sestavForm();
            form.AcceptButton = btnUloz;
            form.CancelButton = btnZrus;

            btnUloz.ReadOptionFromXML(this.Name);

            return form;
        }

        /// <summary>
        /// Builds a new menu on each call. Save and back start disabled and become available only
        /// after edit is chosen.
        /// </summary>
        private void SestavMenu(Control ctr)
        {
            this.menuPopisek = new CYVETO.WinControls.Basic.AvContextMenu();
            this.menuPopisek.MenuItems.Clear();
            this.mnuUprav = new AvMenuItem("Upravit popisky", new EventHandler(Menu_Clicked));
            this.mnuUloz = new AvMenuItem("Ulož popisky", new EventHandler(Menu_Clicked));
            this.mnuZpet = new AvMenuItem("Zpět", new EventHandler(Menu_Clicked));
            this.mnuSeparator = new AvMenuItem("-");
            mnuUloz.Enabled = false;
            mnuZpet.Enabled = false;

            menuPopisek.MenuItems.AddRange(new AvMenuItem[] 
                                                    { this.mnuUprav,this.mnuUloz,
                                                        this.mnuSeparator,this.mnuZpet});

            ctr.ContextMenuStrip = this.menuPopisek;
        }

        private void Menu_Clicked(object sender, EventArgs e)
        {
            AvMenuItem menuItem = (AvMenuItem)sender;
            // All three items share this handler and are told apart by reference comparison with
            // the fields.
            if (menuItem == mnuUprav)
            {
                // init stays 0 here, so the read-only state is captured on every edit. Edit
                // disables itself, so the value cannot be overwritten before save or back runs.
                if (init == 0)
                    InitReadOnly = this.ReadOnly;
                mnuUprav.Enabled = false;
                mnuUloz.Enabled = !mnuUprav.Enabled;
                mnuZpet.Enabled = !mnuUprav.Enabled;
                if (!this.ReadOnly)
                    SetReadOnly(true);
                Texty.ReadPopisek(this);
            }
            if (menuItem == mnuUloz)
            {
                mnuUprav.Enabled = true;
                mnuUloz.Enabled = !mnuUprav.Enabled;
                mnuZpet.Enabled = !mnuUprav.Enabled;
                // Save passes true and back passes false. In both cases editing is re-enabled only
                // if the form was editable before edit was chosen.
                Texty.SavePopisek(this, true);
                if (!InitReadOnly)
                    SetReadOnly(false);
                AvMessageBox.Show("Provedené změny se projeví až po znovu spuštění aplikace",
                    "Informace", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (menuItem == mnuZpet)
            {
                mnuUprav.Enabled = true;
                mnuUloz.Enabled = !mnuUprav.Enabled;
                mnuZpet.Enabled = !mnuUprav.Enabled;
                Texty.SavePopisek(this, false);
                if (!InitReadOnly)
                    SetReadOnly(false);
            }
        }

        private void AvTrace_ZmenaUserTypeEvent_FrmUlozAPridej(object sender, EventArgs e)
        {
            // Non-developers get their context menu cleared instead of the label menu.
            if (CYVETO.Sys.AvTrace.UserType == AvTrace.UserTypeEnum.Developer)
                SestavMenu(this);
            else
                this.ContextMenu = null;
        }
        private bool InitReadOnly = false;
        private int init = 0;
    }
}
