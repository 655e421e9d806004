using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikSSISDSSchranka : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Unlike the other lookups here, exceptions from Init reach the caller.
        /// </summary>
        public CiselnikSSISDSSchranka()
		{
            KeyField = "id";
            // The display width is set before the fields and Init.
            DisplayWidth = 100;

            DisplayField = "nazev";
            DetailField = "popis";

            AddPopupColumn("nazev", "Název", 80);
            AddPopupColumn("popis", "Popis", 80);

            IDProCache = "cSSISDSSchranka";

            Init ("cSSISDSSchranka");
        }

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
    }
}
