/*
 * Dialog that hosts an AvGrid2GridW2 in its upper panel. On load the grid reads its state from XML
 * and then runs AfterLoad. When ukazUloz is true, the save item writes XML and saves, then raises
 * the grid's SaveDataEvent, which can keep the form open. Cancelling and closing both end pending
 * edits in the two grids and call Cancel.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.WinControls;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Obdoba frmSeznam pro Grid to Grid seznamy. Dodano kvůli spinění pravidla CA115.
	/// </summary>
    public class frmGrid2Grid2 : frmUlozAPridej
	{
        /// <summary>
        /// Given once in the constructor; every handler still checks it for null before use.
        /// </summary>
        AvGrid2GridW2 grid2gridW;
        private System.ComponentModel.Container components = null;
        private bool ukazUloz = false;

		/// <summary>
		/// The form takes the grid's size before the grid is docked to fill the upper panel, so the
		/// dialog opens at the grid's own dimensions.
		/// </summary>
		public frmGrid2Grid2(AvGrid2GridW2 g2g, bool ukazUloz)
		{
			//
			// Required for Windows Form Designer support
			//
            btnUloz.ItemUlozAPridej.Visible = false;
            this.ukazUloz = ukazUloz;
			InitializeComponent();
            grid2gridW = g2g;
            this.Size = grid2gridW.Size;
            grid2gridW.Dock = DockStyle.Fill;
            this.HorniPanel.Controls.Add(grid2gridW);
            // Without saving, the save button and both of its items are hidden and the cancel
            // button's Poradi is set to 1. Otherwise the save item is wired to itemUlozW_Click.
            if (!ukazUloz)
            {
                btnUloz.Visible = false;
                btnUloz.ItemUloz.Visible = false;
                btnUloz.ItemUlozAPridej.Visible = false;
                btnZrus.Poradi = 1;
            }
            else
                btnUloz.itemUloz.Click += new EventHandler(itemUlozW_Click);
            btnZrus.Click += new EventHandler(btnZrus_Click);
            this.Load += new EventHandler(frmGrid2Grid2_Load);
            this.ClosingForm += new CancelEventHandler(frmGrid2Grid2_ClosingForm);
		}

        void btnZrus_Click(object sender, EventArgs e)
        {
            if (grid2gridW != null)
            {
                grid2gridW.Cancel();
            }
        }

        /// <summary>
        /// Focus is moved to the save button around each EndEdit, taking it out of the grids while
        /// their edits are ended. Cancel runs only after both grids are done.
        /// </summary>
        void frmGrid2Grid2_ClosingForm(object sender, CancelEventArgs e)
        {
            if (grid2gridW != null)
            {
                btnUloz.Focus();
                grid2gridW.LeftGrid.EndEdit();
                btnUloz.Focus();
                grid2gridW.RightGrid.EndEdit();
                btnUloz.Focus();
                grid2gridW.Cancel();
            }
        }

        /// <summary>
        /// ReadFromXML must run before AfterLoad, which works on the state just read.
        /// </summary>
        void frmGrid2Grid2_Load(object sender, EventArgs e)
        {
            if (grid2gridW != null)
            {
                grid2gridW.ReadFromXML();
                grid2gridW.AfterLoad();
            }
        }
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            btnUloz.DialogResult = DialogResult.OK;
            btnUloz.Name = "btnUloz";
            btnZrus.Name = "btnZrus";
            DolniPanel.Name = "DolniPanel";
            HorniPanel.Name = "HorniPanel";
            this.Name = "frmGrid2Grid";
		}
		#endregion

        /// <summary>
        /// Saves to XML, then through Save, then closes the form. An exception is shown to the user
        /// and the form stays open. The finally block re-enables the button whether or not saving
        /// succeeded.
        /// </summary>
        private void itemUloz_Click(object sender, EventArgs e)
        {
            try
            {
                btnUloz.Enabled = false;
                grid2gridW.SaveToXML();
                grid2gridW.Save();
                this.Thisform.Close();
            }
            catch (Exception exc)
            {
                CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
            }
            finally
            {
                btnUloz.Enabled = true;
            }
        }

        /// <summary>
        /// Same save steps as itemUloz_Click, but a SaveDataEvent subscriber gets a CancelEventArgs
        /// and can set Cancel to keep the form open after a successful save.
        /// </summary>
        private void itemUlozW_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled while saving to block a second click; the finally block turns it back
                // on even after an error.
                btnUloz.Enabled = false;
                grid2gridW.SaveToXML();
                grid2gridW.Save();
                CancelEventArgs ee = new CancelEventArgs();
                if (grid2gridW.SaveDataEvent != null)
                    grid2gridW.SaveDataEvent(grid2gridW, ee);
                if (!ee.Cancel)
                    this.Thisform.Close();
            }
            catch (Exception exc)
            {
                CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
            }
            finally
            {
                btnUloz.Enabled = true;
            }
        }
    }
}
