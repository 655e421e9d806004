/*
 * Configures an AvCiselnik lookup keyed on id, displaying kod with popis as the detail and cached
 * as "cSmluvniTypy". Its source name starts as "cSmluvniTypyCis". Setting SeznamName calls Init
 * again with the new name at once, so the source changes at assignment.
 */
using System;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

/// <summary>
/// Summary description for CiselnikSmluvniTypy.
/// </summary>
namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikSmluvniTypy : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private string seznamName;
		/// <summary>
		/// The default matches the constructor's initial seznamName, so the designer does not
		/// serialise an unchanged value.
		/// </summary>
		[System.ComponentModel.DefaultValue("cSmluvniTypyCis")]		
		public string SeznamName
		{
			get
			{
				return seznamName;
			}
			set
			{
				seznamName = value;
				Init(seznamName);
			}
		}

		private System.ComponentModel.Container components = null;

        public CiselnikSmluvniTypy()
        {
            try
            {
                // The field is set directly, not through SeznamName, so the constructor runs Init
                // only once, after the key and display fields are set.
                seznamName = "cSmluvniTypyCis";
                InitializeComponent();

                KeyField = "id";
                DisplayField = "kod";
                DetailField = "popis";
                IDProCache = "cSmluvniTypy";

                Init(seznamName);
                // Popup columns and PopisekVisible are applied after Init.
                AddPopupColumn("kod", "Kód", 30);
                AddPopupColumn("popis", "Název", 180);
                PopisekVisible = true;
            }
            catch (Exception ex)
            {
                // Any exception in setup is shown in a message box and not rethrown, so the
                // control can stay partly configured.
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
