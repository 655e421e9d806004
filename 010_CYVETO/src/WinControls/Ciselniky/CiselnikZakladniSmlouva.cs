/*
 * Defines a contract picker over "cSmlouva" that shows cislo with predmet as detail, lists seven
 * popup columns and filters rows with s.typ='S'. Any exception during construction is caught and
 * shown in a message box, so the control may be left only partly configured.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;


namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	///     Číselník smluv
	/// </summary>
	public class CiselnikZakladniSmlouva : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikZakladniSmlouva()
		{
			try
			{
				InitializeComponent();
				KeyField = "id"; 
				DisplayField = "cislo";
				DetailField = "predmet";
				IDProCache = "cSmlouva";

				AddPopupColumn("cislo","Číslo",80);
				AddPopupColumn("datumPodpisu","Datum podpisu",50);
				AddPopupColumn("platnostOd","Platnost od",50);
				AddPopupColumn("platnostDo","Platnost do",50);
				AddPopupColumn("partner","Jméno partnera",50);
				AddPopupColumn("predmet","Předmět smlouvy",120);
				AddPopupColumn("castka","Částka",120);

				// The filter is assigned before Init, like the key, display and cache fields
				// above, so all of these settings are in place when Init runs.
				WHEre = "s.typ='S'";

				Init("cSmlouva");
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
			// CiselnikZakladniSmlouva
			//
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
