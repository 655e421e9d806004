/*
 * A lookup control loaded through "cPoOperaceCis" and cached under "cPoOperaceDruhPoDokladu",
 * showing kodOperace with nazevOperace as detail. Errors during construction are caught and shown
 * in a message box instead of propagating. Callers narrow the data with one of two NactiData
 * overloads: one sets the WHEre text, the other replaces the additional parameters. Both then
 * reload through RefreshDataSet.
 */
using System;
using System.Collections;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikPoOperace : CYVETO.WinControls.Custom.AvCiselnik , AvICiselnik
	{	
		private System.ComponentModel.Container components = null;
		public CiselnikPoOperace()
		{
			try
			{
				InitializeComponent();
				IDProCache		= "cPoOperaceDruhPoDokladu";
				KeyField		= "id";
				DisplayField	= "kodOperace" ;
				DetailField		= "nazevOperace";
				AddPopupColumn	("kodOperace","Kód operace",30);
				AddPopupColumn	("nazevOperace","Název operace",150);
				DisplayWidth	= 100;
				
				Init("cPoOperaceCis");
			}
			catch(Exception eConstructor)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " +
					eConstructor.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void NactiData (string typOperace)
		{
			// A null type becomes an empty string, and each apostrophe is replaced by four. The
			// value is then wrapped in doubled apostrophes, so "A'B" yields
			// typPoOperace=''A''''B''.
			string bezpecnyTyp = typOperace == null ? "" : typOperace.Replace("'", "''''");
			WHEre = " typPoOperace=''" + bezpecnyTyp + "'' ";
			RefreshDataSet();
		}
		public void NactiData (string typOperace, string druhDokladu_id, string typUzlu)
		{			
			// A new Hashtable replaces any earlier parameters, so values set before this call are
			// dropped. druh_id is added only when given, while typOperace and typUzlu are always
			// added, even when null.
			AdditionalParms = new Hashtable();
			if (druhDokladu_id != null)
			AdditionalParms.Add("druh_id",druhDokladu_id);
			AdditionalParms.Add("typOperace",typOperace);					
			AdditionalParms.Add("typUzlu",typUzlu);			
			RefreshDataSet();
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
