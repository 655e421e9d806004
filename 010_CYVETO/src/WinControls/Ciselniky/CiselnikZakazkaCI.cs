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
	/// Summary description for CiselnikZakazkaCI.
	/// </summary>
	public class CiselnikZakazkaCI : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Lookup for records from cZakazkaCI, keyed by id, showing the code with the name as
        /// detail. IDProCache is set before Init, presumably so loading can use that cache key.
        /// </summary>
        public CiselnikZakazkaCI()
		{
            KeyField = "id";
            DisplayField = "kodZakazkyCI";
            DetailField = "nazevZakazkyCI";

            AddPopupColumn("kodZakazkyCI", "Kód", 30);
            AddPopupColumn("nazevZakazkyCI", "Název", 80);

            IDProCache = "cZakazkaCI";
            Init("cZakazkaCI");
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
