/*
 * A masked entry box laid out as nine input positions, a fixed hyphen, then four more positions.
 */
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Prizpusobeni;
using System.Windows.Forms;

namespace CYVETO.EDS.Base 
{
	/// <summary>
	/// Pole pro zadani evidencniho cisla.
	/// </summary>
	public class isEvidCis : IsTextBoxMask 
	{
		private System.ComponentModel.IContainer components = null;

		public isEvidCis():base()
		{
			InitializeComponent();
			// MaskBit mirrors Mask character by character, with a 1 under each input position and
			// a space under the hyphen.
			Mask="$$$$$$$$$-$$$$";
			MaskBit="111111111 1111";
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
