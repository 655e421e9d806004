using System;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník účetních operací
	/// </summary>
	public class CiselnikOperace : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikOperace()
		{
			try
			{
				InitializeComponent();
				KeyField = "id"; 
				DisplayField = "kodOperace";
				DetailField = "nazevOperace";
				IDProCache = "cUcOperace";
				// Aktual is set to false only after Init has run, so the initial load uses
				// whatever value Aktual had before.
				Init("cUcOperaceCis");
				Aktual = false;
				AddPopupColumn("kodOperace","Kód operace",30);
				AddPopupColumn("nazevOperace","Název operace",80);
				AddPopupColumn("typOperace","Typ operace",30);
			}
			catch (System.Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private string cModul_id = null;

		public string CModul_id
		{
			get{return cModul_id;}
			set
			{
				cModul_id = value;
				// A null value removes the parameter, so no cModul_id is sent. Any other value
				// replaces it.
				if (value == null) SmazAdditionalParms("cModul_id"); else PridejAdditionalParms("cModul_id",value);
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
			// CiselnikOperace
			//
			components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
