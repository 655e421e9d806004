/*
 * A lookup control loaded through "cCiselnikUzel" and cached under "cUzel", keyed by "id", with
 * cisUzlu displayed and nazevUzlu as detail. The parameterless constructor chains to the bool one
 * with false, and that value is stored in Aktual after Init. ChangePRocedure lets a caller run
 * Init again with another SQL object name. Errors during construction are caught and shown in a
 * message box.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikUzel : CYVETO.WinControls.Custom.AvCiselnik , AvICiselnik
	{
		private System.ComponentModel.Container components = null;
		public CiselnikUzel() : this(false)
		{
			

		}

		public CiselnikUzel(bool aktual):base()
		{
			try
			{
				InitializeComponent();
				KeyField		= "id";
				DisplayField	= "cisUzlu" ;
				DetailField		= "nazevUzlu";
				IDProCache		= "cUzel";	
				Init			("cCiselnikUzel");
				// Aktual is assigned only after Init has run with "cCiselnikUzel".
				Aktual = aktual;

				//Nadefinuj popup okno:
				AddPopupColumn("cisUzlu","Číslo",30);
				AddPopupColumn("kodUzlu","Kód",30);
				AddPopupColumn("nazevUzlu","Název",80);
			}
			catch(Exception eConstructor)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " +
					eConstructor.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void ChangePRocedure(string sqlObjectName)
		{
			this.Init(sqlObjectName);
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
