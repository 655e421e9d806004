/*
 * User control holding one AvTextBox3Point docked to fill it. The box's button opens a directory
 * chooser, and a confirmed choice becomes the text. Text, TextChanged, the ICheckable security
 * members and Enabled all pass through to the inner box, so callers can treat the control as that
 * box. IsValid only checks that some text is present.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;
using CYVETO.WinControls.Interfaces;

using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.WinControls.Custom
{
	[MDANameAttribute("CYVETOCustom:CYVETOTextBoxDirectoryOpenDialog")]
   public class AvTextBoxDirectoryOpenDialog : AvUserControl, ICheckable
	{
		private bool nenastavovatNahodnouHodnotu = false;

		public bool NenastavovatNahodnouHodnotu
		{
			get { return nenastavovatNahodnouHodnotu; }
			set { nenastavovatNahodnouHodnotu = value; }
		}

		/// <summary>
		/// Returns false. Unless NenastavovatNahodnouHodnotu is true, it first shows a
		/// developer-only message.
		/// </summary>
		public virtual bool NastavSiNahodnouHodnotu()
		{
			bool _ret = false;
			if (!nenastavovatNahodnouHodnotu)
				OnlyDevelopers.MessageBoxShow("AvTextBoxDirectoryOpenDialog: neni zvolen zpusob nastaveni nahodne hodnoty");
			return _ret;
		}

       private AvTextBox3Point avTextBox3Point1;
       private System.ComponentModel.Container components = null;
       private bool povinne = false;

       public AvTextBoxDirectoryOpenDialog()
       {
           InitializeComponent();
       }

       /// <summary>
       /// Only stored; nothing in this class reads it, and IsValid checks for text whatever its
       /// value.
       /// </summary>
       [System.ComponentModel.DefaultValue(false)]
       public bool Povinne
       {
           get { return povinne; }
           set { povinne = value; }
       }

       public bool IsValid()
       {
           bool _ret = this.Text.Length > 0;
           return _ret;
       }

       protected override void Dispose(bool disposing)
       {
           if (disposing)
           {
               if (components != null)
               {
                   components.Dispose();
               }
           }
           base.Dispose(disposing);
       }

       private void InitializeComponent()
		{
            this.avTextBox3Point1 = new CYVETO.WinControls.Basic.AvTextBox3Point();
            this.SuspendLayout();
            // 
            // avTextBox3Point1
            // 
            this.avTextBox3Point1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avTextBox3Point1.Location = new System.Drawing.Point(0, 0);
            this.avTextBox3Point1.Name = "avTextBox3Point1";
            this.avTextBox3Point1.Pokus = null;
            this.avTextBox3Point1.Size = new System.Drawing.Size(168, 20);
            this.avTextBox3Point1.TabIndex = 0;
            this.avTextBox3Point1.ButtonClick += new System.EventHandler(this.avTextBox3Point1_ButtonClick);
            // 
            // AvTextBoxDirectoryOpenDialog
            // 
            this.Controls.Add(this.avTextBox3Point1);
            this.Name = "AvTextBoxFileOpenDialog";
            this.Size = new System.Drawing.Size(168, 20);
            this.ResumeLayout(false);

		}

       public override string Text
       {
           get { return this.avTextBox3Point1.Text; }
           set { this.avTextBox3Point1.Text = value; }
       }

       /// <summary>
       /// Handlers are attached to the inner box, so they fire on its text changes and their sender
       /// is that inner box.
       /// </summary>
       public event EventHandler TextChanged
       {
           add { this.avTextBox3Point1.TextChanged += value; }
           remove { this.avTextBox3Point1.TextChanged -= value; }
       }

       /// <summary>
       /// Reads DirectoryName right after constructing avOpenDirectory, and leaves the text
       /// unchanged unless BrowserDialogResult is OK.
       /// </summary>
       private void avTextBox3Point1_ButtonClick(object sender, EventArgs e)
       {
            avOpenDirectory _avOpenDirectory = new avOpenDirectory();
            string _nazev =_avOpenDirectory.DirectoryName;

            if (_avOpenDirectory.BrowserDialogResult == DialogResult.OK)
               this.avTextBox3Point1.Text = _nazev;
       }

       #region ICheckable Members
       /// <summary>
       /// These security members delegate to the inner box, so rights and conditions apply to the
       /// visible editor.
       /// </summary>
       public string GuidProPravo
       {
           get { return avTextBox3Point1.GuidProPravo; }
           set { avTextBox3Point1.GuidProPravo = value; }
       }

       public ConditionList CondList
       {
           get { return avTextBox3Point1.CondList; }
           set { avTextBox3Point1.CondList = value; }
       }

       public CYVETOFramework.Security.Pristupnosti Pristup
       {
           get { return avTextBox3Point1.Pristup; }
           set { avTextBox3Point1.Pristup = value; }
       }

       public void RefreshSecurityStatus()
       {
           avTextBox3Point1.RefreshSecurityStatus();
       }
       /// <summary>
       /// Writes base.Enabled first, then copies the value read back into the inner box, so the two
       /// stay in step.
       /// </summary>
       public new bool Enabled
       {
           get
           {
               return base.Enabled;
           }
           set
           {
               base.Enabled = value;
               avTextBox3Point1.Enabled = base.Enabled;
           }
       }
       #endregion
       
       #region Vlastnosti pro Microsoft Folder Browser Dialog        



       public string Description
       {
           get
           {
               return null;
           }
           set
           {
           }
       }

       public Environment.SpecialFolder RootFolder
       {
           get
           {
               return Environment.SpecialFolder.Desktop;
           }
           set
           {
           }
       }
       #endregion
   }
}
