using System;
using System.Windows.Forms;
using System.ComponentModel;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikPartner.
	/// </summary>
	public class CiselnikPartner : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Init runs after the field names and cache key are set, because loading and caching use
		/// them. Any failure is shown in a message box, leaving a partly set-up control.
		/// </summary>
		public CiselnikPartner()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				this.Width = 296;
				this.DisplayWidth=96;
				this.KeyField="id";
				this.DisplayField="kodPartnera";
				this.DetailField="nazev";
                this.IDProCache = "cPartner";
                this.Init("cPartner");   
                this.AddPopupColumn("kodPartnera","Kód partnera",30);
                this.AddPopupColumn("nazev","Název",30);
			}
			catch(Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
