/*
 * Configures a measure-type picker keyed by id that shows kod with nazev as detail, and lets a
 * caller pass a user GUID to the data source as an extra parameter. Setting CUzivatel_id removes
 * the entry for an earlier non-null value before adding the new one.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;


using System.Data.SqlClient;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.EDS.Ciselniky
{
    public class CiselnikKodyTypRozOpatreni : ciselnikPredek
    {
        #region properties

        DBGuid cUzivatel_id;

        /// <summary>
        /// Hidden from the property grid and not serialized by the designer, so this value is set
        /// only from code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DBGuid CUzivatel_id
        {
            get
            {
                return cUzivatel_id;
            }

            set
            {
                // The previous entry is removed only when the old value is non-null. The new value
                // is then added as a string, even when it is null.
                if (!cUzivatel_id.IsNull) SmazAdditionalParms("cUzivatel_id");
                cUzivatel_id = value;
                PridejAdditionalParms("cUzivatel_id", value.ToString());
            }


        }

        public CiselnikKodyTypRozOpatreni()
        {
            init();
        }

        /// <summary>
        /// InitializeComponent runs first and Init comes last, after the key, display, cache fields
        /// and the two popup columns are set.
        /// </summary>
        void init()
        {
            InitializeComponent();

            KeyField = "id";
            DisplayField = "kod";
            DetailField = "nazev";
            IDProCache = is_SQLSpPrefix + "eKodyTypRozOpatreni";

            AddPopupColumn("kod", "Kód", 40);
            AddPopupColumn("nazev", "Název", 300);

            Init(is_SQLSpPrefix + "eKodyTypRozOpatreni" + is_SQLPostfix);
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DisplayWidth = 67;
            // 
            // CiselnikKodyKa
            // 
            this.DisplayWidth = 60;
            this.Name = "CiselnikKodyKa";


        }
        #endregion
    }
}
