/*
 * A masked text box validated by ISPuserFunction.KontrolaRodneCislo, which on failure sets an
 * error tooltip and shows a message box.
 */
using System;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Basic;
using System.Windows.Forms;

namespace CYVETO.EDS.Base 
{
	/// <summary>
	/// Summary description for isRodneCislo.
	/// </summary>
	public class isRodneCislo : IsTextBoxMask 
	{
		private System.ComponentModel.IContainer components = null;

		public isRodneCislo():base()
		{
			InitializeComponent();
		}
		public override bool IsValid()
		{
			// Kontrola runs first, so an entry that fails the check shows the message box before
			// the emptiness test is reached.
			return Kontrola() && Text.Trim().Length > 0;
		}

		public bool Kontrola()
		{
			// The raw text is checked with no trimming or padding, unlike in isICO.
			bool bReturn = ISPuserFunction.KontrolaRodneCislo(this.Text);
			if(!bReturn)
			{
				SetErrorMessageToolTipNadVykricnikemProNevyplneny("Nevyhovující rodné číslo.");
				AvMessageBox.Show("Nevyhovující rodné číslo.");
			}
			return bReturn;
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
