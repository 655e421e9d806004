/*
 * Lookup control over the cUTCiselnikOperace list, keyed by id and showing the operation code and
 * name. Setting CModul_id adds or removes the cModul_id additional parameter so the list can be
 * narrowed. Errors during setup are shown in a message box instead of being thrown.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.CiselnikyVyber;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikUTOperace.
	/// </summary>
	public class CiselnikUTOperace : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;
        private string cModul_id = null;

		public CiselnikUTOperace()
		{
			try
			{
				InitializeComponent();
				KeyField="id";
				DisplayField="kodOperace";
				DetailField = "nazevOperace";
				IDProCache = "cUTOperace";
                this.Init("cUTCiselnikOperace");
                this.Aktual = false;
				AddPopupColumn("kodOperace", "Kód operace", 30);
                AddPopupColumn("nazevOperace", "Název operace", 80);
				AddPopupColumn("typOperace", "Typ operace", 30);
			}
			catch(Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		#region Properties
        /// <summary>
        /// Null removes the cModul_id parameter. Any other value, even an empty string, is passed
        /// on as that parameter.
        /// </summary>
        public string CModul_id
        {
            get { return cModul_id; }
            set 
            { 
                cModul_id = value;
                if( cModul_id == null )
                    SmazAdditionalParms( "cModul_id" );
                else
                    PridejAdditionalParms( "cModul_id", value );
            }
        }
		#endregion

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
