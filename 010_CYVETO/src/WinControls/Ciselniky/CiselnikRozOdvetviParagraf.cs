using System;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;


namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikRozOdvetviParagraf.
	/// </summary>
	public class CiselnikRozOdvetviParagraf :  AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikRozOdvetviParagraf()
		{
			try
			{
				InitializeComponent();
				// This cache ID is "cRozOdvetvi", which differs from the name passed to Init.
				IDProCache = "cRozOdvetvi";
				KeyField = "id"; 
				DisplayField = "odvetvi";
				DetailField = "Popis";
				AddPopupColumn("odvetvi","Odvětví,Paragraf",30);
				AddPopupColumn("popis","Popis",150);

				// The accounting year comes from the current session, read once before Init. A
				// later change of the session year does not update this parameter.
				PridejAdditionalParms("cUcetniRok_id",CYVETO.CYVETOFramework.Session.Current.CUcetniRok_id.ToString());
				Init("cCiselnikRozOdvetviParagraf");
			}
			catch (System.Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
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
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// CiselnikRozOdvetviParagraf
			//
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
