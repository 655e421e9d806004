/*
 * A masked box whose entry is zero-padded to eight characters, both on leaving the field and
 * during validation. Kontrola then checks the text with UserFunction.KontrolaICO and, on failure,
 * shows an error tooltip and a message box.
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
	/// Summary description for isICO.
	/// </summary>
	public class isICO : IsTextBoxMask 
	{
		private System.ComponentModel.IContainer components = null;

		public isICO() : base()
		{
			InitializeComponent();
            this.Leave += new EventHandler(isICO_Leave);
		}
		public override bool IsValid()
		{
			// A blank box passes Kontrola but fails here on the length test.
			return Kontrola() && Text.Trim().Length > 0;
		}
		public bool Kontrola()
		{

            if (Text != "")
            {
                // For example, "12345" becomes "00012345", while input of eight or more characters
                // is left as it is.
                Text = Text.PadLeft(8, '0');

                if (UserFunction.KontrolaICO(Text)) return true;
                else
                {
                    SetErrorMessageToolTipNadVykricnikemProNevyplneny("Chybně zadané IČ.");
                    AvMessageBox.Show("Chybně zadané IČ.");
                    return false;
                }
            }
            else return true;
		}

        private void isICO_Leave(object sender, EventArgs e)
        {
            // Padding is skipped when the text is blank or no mask is set.
            if (this.Text.Trim() != "" && this.Mask != "") Text = this.Text.Trim().PadLeft(8, '0');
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
