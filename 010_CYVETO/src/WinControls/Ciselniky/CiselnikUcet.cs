/*
 * Lookup control keyed by id, shown by cisloUctu with nazevUctu as detail, whose input uses a
 * regular-expression mask. ForRPRozUcet and CRPRozUcet_id store their values and forward them as
 * extra parameters to the base.
 */
using System;
using System.ComponentModel;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using System.Data.SqlClient;
using CYVETO.Sys;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Summary description for CiselnikUcet.
    /// </summary>
    public class CiselnikUcet : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {

        private bool forRPRozUcet = false;

        private System.ComponentModel.Container components = null;

        public CiselnikUcet()
            : base()
        {
            try
            {
                InitializeComponent();
                this.Width = 296;
                DisplayWidth = 96;
                IDProCache = "cUcet"; ;
                KeyField = "id";
                DisplayField = "cisloUctu";
                DetailField = "nazevUctu";
                AddPopupColumn("cisloUctu", "Číslo účtu", 120);
                AddPopupColumn("nazevUctu", "Název účtu", 150);
                Init("cCiselnikUcet");
                // The mask settings are applied after Init.
                UseMaskBox = true;
                MaskType = CYVETO.WinControls.Custom.AvCiselnik.MaskTypes.Regular;
                // The mask expects three digits, a space and fourteen digits, e.g. "123
                // 45678901234567".
                EditMask = @"\d{3} \d{14}";
                Blank = @"_";
                SaveLiteral = true;
            }
            catch (Exception ex)
            {
                // Configuration errors are shown and swallowed, so the control still exists.
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        [DefaultValue(false)]
        public bool ForRPRozUcet
        {
            get
            {
                return forRPRozUcet;
            }
            set
            {
                forRPRozUcet = value;
                // Forwarded as a bool parameter on every assignment, including false.
                PridejAdditionalParms("forRPRozUcet",value);
            }
        }

        private string cRPRozUcet_id;
        /// <summary>
        /// Hidden from designer serialization, so forms do not store a value for it in generated
        /// code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        public string CRPRozUcet_id
        {
            get
            {
                return cRPRozUcet_id;
            }
            set
            {
                // A null assignment is ignored, keeping the previous id and parameter; an empty
                // string is stored and forwarded.
                if (value != null)
                {
                    cRPRozUcet_id = value;
                    PridejAdditionalParms("cRPRozUcet_id", value);
                }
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
