using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;


namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikUcSlozkaMzdy.
	/// </summary>
	public class CiselnikUcSlozkaMzdy :  AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikUcSlozkaMzdy()
		{
			InitializeComponent();
			// Aktual is switched on here and again on every read of DataProCiselnik. A caller that
			// switches it off gets it switched back on the next time data is requested.
			Aktual = true;
			KeyField = "id"; 
			DisplayField = "kod";
			DetailField = "popis";
			AddPopupColumn("kod","Kód",30);
			AddPopupColumn("popis","Popis",150);
			Init("cUcSlozkaMzdy");
		}

		public override DataView DataProCiselnik
		{
			get
			{
				// Aktual is forced back to true on every read, before the base view is returned.
				Aktual = true;
				return base.DataProCiselnik;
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
			// CiselnikUcSlozkaMzdy
			//
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
