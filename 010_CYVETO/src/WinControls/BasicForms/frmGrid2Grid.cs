/*
 * Dialog that hosts a single grid-to-grid control, either AvGrig2Grid or AvGrig2GridW, docked in
 * its upper panel and sized from that control. With ukazUloz false only the cancel button remains.
 * With ukazUloz true, the save item saves the hosted control and closes the form, while
 * save-and-add stays hidden. Each instance fills only the field for the control type it was built
 * with.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

using cyveto2 = CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Summary description for frmGrid2Grid.
	/// </summary>
	public class frmGrid2Grid : frmUlozAPridej
	{
		private AvGrig2Grid grid2grid;
		private AvGrig2GridW grid2gridW;

		/// <summary>
		/// Returns null for forms built from AvGrig2GridW, since only the other constructor sets
		/// this field.
		/// </summary>
		public AvGrig2Grid Grid2grid
		{
			get { return grid2grid; }
		}

		/// <summary>
		/// The one-argument form is view-only: passing false hides the save button.
		/// </summary>
		public frmGrid2Grid(AvGrig2Grid g2g): this(g2g, false)
        {
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool ukazUloz = false;
		public frmGrid2Grid(AvGrig2GridW g2g, bool ukazUloz)
		{
			// Required for Windows Form Designer support
			//
			this.ukazUloz = ukazUloz;

			InitializeComponent();

			grid2gridW = g2g;
			// The form takes the control's size before the control is docked with Fill, so the
			// dialog opens at the control's size.
			this.Size = grid2gridW.Size;
			grid2gridW.Dock = DockStyle.Fill;
			this.HorniPanel.Controls.Add(grid2gridW);
			if (!ukazUloz)
            {
				btnUloz.Visible = false;
				btnUloz.ItemUloz.Visible = false;
				btnUloz.ItemUlozAPridej.Visible = false;
				// Once save is hidden, the cancel button's Poradi is set to 1.
				btnZrus.Poradi = 1;
			}
			else
			{
				// Only the plain save item gets a handler here, and save-and-add is hidden
				// instead.
				btnUloz.itemUloz.Click +=new EventHandler(itemUlozW_Click);
				btnUloz.ItemUlozAPridej.Visible = false;
			}
		}

		public frmGrid2Grid(AvGrig2Grid g2g, bool ukazUloz)
		{
			// Required for Windows Form Designer support
			//
			this.ukazUloz = ukazUloz;

			InitializeComponent();
			grid2grid = g2g;
			this.Size = grid2grid.Size;
			grid2grid.Dock = DockStyle.Fill;
			this.HorniPanel.Controls.Add(grid2grid);
			if (!ukazUloz)
            {
				btnUloz.Visible = false;
				btnUloz.ItemUloz.Visible = false;
				btnUloz.ItemUlozAPridej.Visible = false;
				btnZrus.Poradi = 1;
			}
            else
			{
				btnUloz.itemUloz.Click +=new EventHandler(itemUloz_Click);
				btnUloz.ItemUlozAPridej.Visible = false;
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
		private void InitializeComponent()
		{
			this.btnUloz.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnUloz.Name = "btnUloz";
			this.btnZrus.Name = "btnZrus";
			this.DolniPanel.Name = "DolniPanel";
			this.HorniPanel.Name = "HorniPanel";
			this.Name = "frmGrid2Grid";
		}
		#endregion

		/// <summary>
		/// The form closes only after Save succeeds. On an exception the error is reported with the
		/// session ID and login name, and the form stays open.
		/// </summary>
		private void itemUloz_Click(object sender, System.EventArgs e)
		{
			try
			{
				grid2grid.Save();
				Thisform.Close();
			}
			catch(Exception ex)
			{
				cyveto2.CYVETOErrors.UserErrors(ex,cyveto2.Session.Current.ID, cyveto2.Session.Current.LoginName);
			}
		}

		/// <summary>
		/// Same flow as itemUloz_Click, but for the AvGrig2GridW control.
		/// </summary>
		private void itemUlozW_Click(object sender, System.EventArgs e)
		{
			try
			{
				grid2gridW.Save();
				Thisform.Close();
			}
			catch(Exception ex)
			{
				cyveto2.CYVETOErrors.UserErrors(ex,cyveto2.Session.Current.ID, cyveto2.Session.Current.LoginName);
			}
		}
    }
}
