/*
 * Configures an account lookup control on top of AvCiselnik: records are keyed by id, show the
 * account number with the account name as detail, and list both in the popup. Typed input is held
 * to a regular-expression mask. All setup runs in the constructor.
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
	/// Summary description for CiselnikRozZaznamUcetGrid.
	/// </summary>
	public class CiselnikRozZaznamUcetGrid : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikRozZaznamUcetGrid()
		{
			try
			{
                InitializeComponent();

                Width = 296;

                DisplayWidth = 96;

                IDProCache = "cUcet";

                KeyField = "id";
                DisplayField = "cisloUctu";
                DetailField = "nazevUctu";

                AddPopupColumn("cisloUctu", "Číslo účtu", 120);
                AddPopupColumn("nazevUctu", "Název účtu", 150);
				
				// Init runs after the field names, cache id and popup columns are assigned and
				// before the mask settings.
				Init("cCiselnikRozZaznamUcetGrid");

				UseMaskBox = true;
				MaskType = AvCiselnik.MaskTypes.Regular;
				// Three digits, one space, then fourteen digits; for example "123 00000000000001"
				// fits the pattern.
				EditMask = "\\d{3} \\d{14}";
				Blank = "_";
				SaveLiteral = true;

			}
			catch (Exception e)
			{
				// A failure in any step above is shown to the user and not rethrown, so the steps
				// after it are skipped and the control is left partly configured.
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+e.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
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
	}
}
