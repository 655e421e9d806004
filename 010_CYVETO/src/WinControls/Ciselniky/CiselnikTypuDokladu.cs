/*
 * Lookup control for document types, shown by type with description as detail. Two optional string
 * filters, module and accounting operation, are each kept in a private field for the getter and
 * mirrored as an additional parameter through the base helpers.
 */
using System;
using System.ComponentModel;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikTypuDokladu : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
        [DefaultValue(null)]
        public string CModul_id
        {
            get { return cModul_id; }
            // Null removes the cModul_id entry; any other value, including an empty string, is
            // added as the entry.
            set 
            { 
                cModul_id = value;
                if (value == null)
                    SmazAdditionalParms("cModul_id");
                else 
                    PridejAdditionalParms("cModul_id", value);
            }
        }

        [DefaultValue(null)]
        public string CUcOperace_id
        {
            get { return cUcOperace_id; }
            set
            {
                cUcOperace_id = value;
                if (value == null)
                    SmazAdditionalParms("cUcOperace_id");
                else
                    PridejAdditionalParms("cUcOperace_id", value);
            }
        }

		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Both start as null, matching the DefaultValue attributes, so no additional parameters
        /// exist for them until a setter runs.
        /// </summary>
        private string cModul_id = null;
        private string cUcOperace_id = null;

        public CiselnikTypuDokladu()
		{
			try 
			{
                InitializeComponent();
				this.KeyField = "id";
				this.DisplayField = "typDokladu";
				this.DetailField = "popis";
				this.IDProCache = "cTypUcDokladu";
				AddPopupColumn("typDokladu", "Typ dokladu", 30);
				AddPopupColumn("popis", "Popis", 80);
				Init("cCiselnikTypuDokladu");
			}
            catch (Exception ex)
            {
				// A setup failure is shown in a message box instead of being thrown to the code
				// creating the control.
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message , "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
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
