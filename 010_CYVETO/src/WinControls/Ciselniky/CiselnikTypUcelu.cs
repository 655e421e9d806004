using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;


namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikTypUcelu.
	/// </summary>
	public class CiselnikTypUcelu : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikTypUcelu()
		{
            InitializeComponent();

            KeyField = "id";
            DisplayField = "kodUcelu1";
            DetailField = "popisUcelu";

            AddPopupColumn("kodUcelu1", "Typ účelu", 30);
            AddPopupColumn("popisUcelu", "Popis", 80);

            // The current accounting year is captured once, at construction. A later change of
            // year is not reflected until the control is recreated.
            PridejAdditionalParms("cUcetniRok_id", Session.Current.CUcetniRok_id.ToString());

            Init("cTypUcelu");
		}

		#region Component Designer generated code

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
