using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Lookup for settlement methods; Aktual is set before Init, so only current records are
	/// offered.
	/// </summary>
	public class DDCiselnikZpusVyriz : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public DDCiselnikZpusVyriz()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Aktual = true;
			KeyField = "id";

			DisplayField = "kodVyrizeni";
			DetailField = "popis";
			
			// Popup shows the code narrow and the description wide; the code is what appears in
			// the box.
			AddPopupColumn("kodVyrizeni","Kód vyřízení",30);
			AddPopupColumn("popis","Popis",300);

			Init("cZpusobVyrizeni");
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


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
