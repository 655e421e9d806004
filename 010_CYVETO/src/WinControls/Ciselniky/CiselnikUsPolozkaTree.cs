/*
 * Item lookup with an extra caption button: pressing it opens frmUsPolozkaBrowse as a dialog and,
 * if the user confirms, copies that form's key into this control. The constructor ensures the
 * additional-parameter table exists and adds a tree entry set to false before loading the
 * cUsPolozkaTree list.
 */
using System;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.CiselnikyVyber;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikUsPolozkaTree : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikUsPolozkaTree()
		{
			try 
			{
				InitializeComponent();
				if (AdditionalParms == null)
					AdditionalParms = new System.Collections.Hashtable();
				// Hashtable.Add throws when the key is already present; that exception goes to the
				// catch below and skips the rest of the setup.
				AdditionalParms.Add("tree", false);
				this.KeyField = "id";
				this.IDProCache = "cUsPolozka";
				this.DisplayField = "nazev";
				this.DetailField = "nazevNadraz";
				this.DisplayWidth = 250;
                AddPopupColumn("nazev", "Položka", 110);
                AddPopupColumn("nazevNadraz", "Název nadříz. členění", 110);
                AddPopupColumn("kodMJ", "Měrná jednotka", 110);
                this.ButtonCaptionPressed += new EventHandler(CiselnikUsPolozkaTree_ButtonPressed);
                this.AddButtonCaption(" •");
                Init("cUsPolozkaTree");
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message, "Error",  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

        protected void CiselnikUsPolozkaTree_ButtonPressed(object sender, System.EventArgs e) 
        {
            frmUsPolozkaBrowse f = new frmUsPolozkaBrowse();
            // Any result other than OK, such as closing the dialog, leaves the current key
            // unchanged.
            if (f.ShowAsDialog() == System.Windows.Forms.DialogResult.OK)
                this.Key = f.Key;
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
