/*
 * Provides a base dialog form with OK and Back buttons in the lower panel and a tooltip component.
 * For debug users it also adds a context menu for editing the form's labels. The constructor
 * builds the controls and then runs the user-type handler at once, so the menu matches the current
 * AvTrace.UserType. Dispose removes that handler from the static AvTrace.ZmenaUserTypeEvent. OK
 * keeps the dialog open when CheckControl fails, Back closes the hosting form, and sestavForm
 * makes OK the accept button. The menu commands switch label editing on and off, restoring the
 * read-only state recorded when editing began.
 */
namespace CYVETO.WinControls.BasicForms {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Utils;
	using CYVETO.CYVETOFramework;
	using CYVETO.Sys;

	/// <summary>
	/// Summary description for frmOkZrus.
	/// </summary>
	public class frmOkZrus : AvFormBasedOnUserControl {
		/// <summary>
		/// ulozeni zmen na formulari
		/// </summary>
		public AvButtonPodForm btnOK;
		/// <summary>
		/// zruseni jakychkoliv zmen na formulari
		/// </summary>
		public AvButtonPodForm btnZrus;
    /// <summary>
    /// TipToolTip
    /// </summary>
    public System.Windows.Forms.ToolTip toolTip;
    /// <summary>
    /// Created in SestavMenu and left null until a debug user type builds the menu.
    /// </summary>
    private AvContextMenu menuPopisek;
    private AvMenuItem mnuUprav;
    private AvMenuItem mnuUloz;
    private AvMenuItem mnuZpet;
    private AvMenuItem mnuSeparator;


    /// <summary>
    /// Konstruktor
    /// </summary>
    public frmOkZrus() : this(null) { }

    /// <summary>
    /// Holds the ReadOnly value seen when label editing starts; Save and Back clear read-only only
    /// when this is false.
    /// </summary>
    private bool InitReadOnly = false;

    /// <summary>
    /// Menu_Clicked records InitReadOnly only while this is zero.
    /// </summary>
    private int init = 0;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The parameterless constructor arrives here with a null agenda. Calling the handler with
		/// nulls applies the current user type immediately.
		/// </summary>
		public frmOkZrus(CYVETOFramework.PraAgenda agenda) : base(agenda) {
			InitializeComponent();
      AvTrace_ZmenaUserTypeEvent_FrmOkZrus(null, null);
		}

    /// <summary>
    /// A tooltip failure is only reported to developers, and base cleanup runs either way.
    /// </summary>
    public override void OdstranSiObjekty()
    {
      try {
        if(this.toolTip != null) this.toolTip.RemoveAll();
      }
      catch(Exception err) {CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(err);}
      base.OdstranSiObjekty();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // A static event keeps its subscribers reachable, so without this the disposed form would
      // stay alive and still receive user-type changes.
      try {
        CYVETO.Sys.AvTrace.ZmenaUserTypeEvent -=new EventHandler(AvTrace_ZmenaUserTypeEvent_FrmOkZrus);
      }
      catch(Exception err) {CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(err,CYVETOFramework.Session.Current.ID,CYVETOFramework.Session.Current.LoginName);}
      // The tooltip was created inside components, so disposing the container disposes the tooltip
      // too.
      if( disposing ) 
        if(components != null)
          components.Dispose();
      base.Dispose( disposing );
    }

    #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			//
			// frmOkZrus
			//
			this.btnZrus = new AvButtonPodForm();
			this.btnOK = new AvButtonPodForm();
			//
			// toolTip
			//
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.DolniPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// DolniPanel
			//
			this.DolniPanel.Controls.AddRange(new Control[] {this.btnZrus, this.btnOK});
			//
			// btnZrus
			//
			this.btnZrus.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnZrus.Location = new System.Drawing.Point(132, 9);
			this.btnZrus.Name = "btnZrus";
			this.btnZrus.Poradi = 2;
			this.btnZrus.TabIndex = 2;
			this.btnZrus.Text = "&Zpět";
			this.btnZrus.Click += new System.EventHandler(this.btnZrus_Click);
			this.btnZrus.JsemVidet = true;
			//
			// btnOK
			//
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(52, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.Poradi = 1;
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.JsemVidet = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// toolTip
			//
			this.toolTip.AutoPopDelay = 20000;
			this.toolTip.InitialDelay = 2000;
			this.toolTip.ReshowDelay = 100;
			this.toolTip.ShowAlways = true;
			//
			// frmOkZrus
			//
			this.Controls.AddRange(new Control[] {this.HorniPanel, this.DolniPanel});
			this.Name = "frmOkZrus";
			this.DolniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void btnZrus_Click(object sender, System.EventArgs e) {
			// Closes the hosting form, not just this control.
			Thisform.Close();
		}

		/// <summary>
		/// Basic form settings
		/// </summary>
		public override void SetReadOnly() {
			// Disabling OK stops a read-only form from being confirmed.
			base.SetReadOnly();
			this.btnOK.Enabled       = false;
		}

		protected virtual void btnOK_Click(object sender, System.EventArgs e) {
			// Clicking a button whose DialogResult is OK would close the modal form; resetting it
			// to None keeps the dialog open so the input can be corrected.
			if(!CheckControl())
				Thisform.DialogResult = DialogResult.None;
		}

		/// <summary>
		/// vytvori vzhled a zakladni nastaveni agendy pokud je zadana
		/// @RuleID=152
		/// </summary>
		protected override AvForm sestavForm() {
			AvForm aktForm     = base.sestavForm();
			// With AcceptButton set, Enter triggers btnOK and goes through the same CheckControl
			// validation.
			aktForm.AcceptButton =  this.btnOK;			
			return aktForm;
		}

    /// <summary>
    /// Builds a new menu on every call and attaches it to ctr; only the edit item starts enabled.
    /// </summary>
    private void SestavMenu(Control ctr)
    {
      this.menuPopisek = new AvContextMenu();
      this.menuPopisek.MenuItems.Clear();
      this.mnuUprav = new AvMenuItem("Upravit popisky",   new EventHandler(this.Menu_Clicked));
      this.mnuUloz  = new AvMenuItem("Ulož popisky",      new EventHandler(this.Menu_Clicked));
      this.mnuZpet  = new AvMenuItem("Zpět",              new EventHandler(this.Menu_Clicked));
      this.mnuSeparator  = new AvMenuItem("-");

      this.mnuUloz.Enabled  = false;
      this.mnuZpet.Enabled  = false;

      this.menuPopisek.MenuItems.AddRange(new AvMenuItem[]{this.mnuUprav, this.mnuUloz, this.mnuSeparator, this.mnuZpet});
      ctr.ContextMenuStrip = this.menuPopisek;
    }

    private void Menu_Clicked(object sender, System.EventArgs e)
    {
      AvMenuItem m = (AvMenuItem) sender;
      if(m == this.mnuUprav)
      {
        // If the form was already read-only, Save and Back leave it read-only afterwards.
        if(this.init == 0) this.InitReadOnly = this.ReadOnly;
        this.mnuUprav.Enabled  = false;
        // Save and Back are the opposite of Edit, so only one mode can be chosen at a time.
        this.mnuUloz.Enabled   = !this.mnuUprav.Enabled; 
        this.mnuZpet.Enabled   = !this.mnuUprav.Enabled; 
        // A writable form becomes read-only while its labels are being edited, until Save or Back
        // is chosen.
        if(!this.ReadOnly)
          this.SetReadOnly(true);

        Texty.ReadPopisek(this);
      }
      if(m == this.mnuUloz)
      {
        this.mnuUprav.Enabled  = true;
        this.mnuUloz.Enabled   = !this.mnuUprav.Enabled;
        this.mnuZpet.Enabled   = !this.mnuUprav.Enabled;
        // Save and Back differ only in this flag, the menu state they share and the message shown.
        Texty.SavePopisek(this, true);
        if(!this.InitReadOnly) 
          this.SetReadOnly(false);
        // Tells the user the changes take effect only after the application is restarted.
        AvMessageBox.Show("Provedené změny se projeví až po znovu spuštění aplikace", "Informace", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      if(m == this.mnuZpet)
      {
        this.mnuUprav.Enabled  = true;
        this.mnuUloz.Enabled   = !this.mnuUprav.Enabled; 
        this.mnuZpet.Enabled   = !this.mnuUprav.Enabled; 
        Texty.SavePopisek(this, false);
        if(!this.InitReadOnly) 
          this.SetReadOnly(false);
      }  
    }

    /// <summary>
    /// Debug users get the label menu on this form; for any other user type, ContextMenu is
    /// cleared.
    /// </summary>
    private void AvTrace_ZmenaUserTypeEvent_FrmOkZrus(object sender,System.EventArgs e) 
    {
      if(AvTrace.UserType == AvTrace.UserTypeEnum.DEBUG)
        this.SestavMenu(this);
      else this.ContextMenu = null;
    }
	}
}
