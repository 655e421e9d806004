/*
 * Configures a warehouse lookup control on AvCiselnik, keyed by id, showing the warehouse number
 * with its name. Two boolean filters, JenPrirazene and JenPlatne, are passed to the data source as
 * additional parameters. Their properties forward each new value through PridejAdditionalParms.
 * The constructor pushes both defaults before Init and reports any setup error in a message box
 * instead of throwing.
 */
using System;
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
	/// Summary description for CiselnikUsSklad.
	/// </summary>
	public class CiselnikUsSklad : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Defaults: assigned-only filtering is on and valid-only filtering is off; the constructor
		/// pushes both values as parameters.
		/// </summary>
		private bool jenPrirazene = true;
        private bool jenPlatne = false;

		public CiselnikUsSklad()
		{
			try
			{
				InitializeComponent();

                // Assigning each backing value to its own property runs the setters, so both
                // defaults reach the additional parameters before Init is called.
                JenPrirazene = jenPrirazene;
                JenPlatne = jenPlatne;

                KeyField = "id";
                DisplayField = "cisloSkladu";
                DetailField = "nazev";

                IDProCache = "cUsSklad";

                AddPopupColumn("cisloSkladu", "Číslo", 30);
                AddPopupColumn("nazev", "Název", 150);

                DisplayWidth = 70;

				Init("cUsSklad");
            }
			catch (Exception e)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+e.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

        public bool JenPrirazene
        {
            get { return jenPrirazene; }
            set
            {
                jenPrirazene = value;
                // Each set passes the current flag to PridejAdditionalParms again, so the
                // parameter follows the latest value.
                PridejAdditionalParms("jenPrirazene", jenPrirazene);
            }
        }

        public bool JenPlatne
        {
            get { return jenPlatne; }
            set
            {
                jenPlatne = value;
                PridejAdditionalParms("jenPlatne", jenPlatne);
            }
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

      /// <summary>
      /// Empty virtual hook; it does nothing here, and a derived class may override it.
      /// </summary>
      protected virtual void nastavSiPrihlSklad(bool prihlasit) { }
    }
}
