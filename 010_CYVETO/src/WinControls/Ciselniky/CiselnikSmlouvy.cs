/*
 * A lookup control loaded through "cCiselnikSmlouvy" and cached under "cSmlouva", keyed by "id",
 * displaying "cislo" with "predmet" as detail. Its popup shows cislo, predmet and nazevPartnera,
 * and here the popup columns are added before Init. Any exception during construction is caught
 * and reported in a message box, and the control is still created.
 */
using System;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.Sys;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikSmlouvy : CYVETO.WinControls.Custom.AvCiselnik , AvICiselnik
	{
		private System.ComponentModel.Container components = null;
		
		public CiselnikSmlouvy()
		{
			try
			{
				InitializeComponent();
				KeyField		= "id";
				DisplayField	= "cislo" ;
				DetailField		= "predmet";
				IDProCache		= "cSmlouva";
										
				//Nadefinuj popup okno:
				AddPopupColumn("cislo","Číslo",80);
				AddPopupColumn("predmet","Předmět",100);
				AddPopupColumn("nazevPartnera","Partner",200);
				
				Init			("cCiselnikSmlouvy");				
			}
			catch(Exception eConstructor)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " +
					eConstructor.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
