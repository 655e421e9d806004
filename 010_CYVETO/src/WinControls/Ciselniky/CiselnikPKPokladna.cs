/*
 * Lookup control for rows keyed by id and shown by kodPokladny, optionally narrowed to rows whose
 * typPokladny is 'H'. Changing PouzeHlavni rewrites WHEre and reloads the data. Every read of
 * DataProCiselnik first loads data and calls an overridable hook. CiselnikPKPokladnaMulti is the
 * same lookup with Multiselect and UseTempTable fixed to true.
 */
using System;
using System.ComponentModel;
using System.Data;
using CYVETO.WinControls.Custom;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;


namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Summary description for CiselnikPKPokladna.
    /// </summary>
    public class CiselnikPKPokladna : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Backing field for PouzeHlavni; false means no restriction.
        /// </summary>
        private bool pouzeHlavni = false;

        // konstruktor
        
        public CiselnikPKPokladna()
        {
            try
            {


                InitializeComponent();
                KeyField = "id";
                DisplayField = "kodPokladny";
                DetailField = "popisPokladny";
                AddPopupColumn("kodPokladny","Kód",30);
                AddPopupColumn("popisPokladny","Název pokladny",150);
                DisplayWidth = 100;
                // IDProCache is set just before Init, with a name different from the data source
                // name.
                IDProCache = "cPKPokladna";
                Init( "cPKPokladnaAgenda");
            }
            catch (Exception ex)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        [DefaultValue(false)]
        public bool PouzeHlavni
        {
            get
            {
                return pouzeHlavni;
            }
            set
            {
                // Only an actual change rewrites WHEre and reloads, so assigning the same value
                // again does nothing.
                if (pouzeHlavni != value)
                {
                    pouzeHlavni = value;
                    if (pouzeHlavni)
                    {
                        // True restricts the rows to typPokladny 'H'. False clears WHEre entirely,
                        // including any condition set elsewhere.
                        WHEre = " VLA.typPokladny='H' ";
                    }
                    else
                    {
                        WHEre = "";
                    }
                    // Reloads immediately with the new condition.
                    RefreshDataSet();
                }
            }
        }

        /// <summary>
        /// Empty hook that subclasses may override; DataProCiselnik calls it with false.
        /// </summary>
        protected virtual void nastavSiPrihlPokladnu(bool prihlasit)
        {
        }

        public override DataView DataProCiselnik
        {
            get
            {
                // Each read loads data and then runs the hook before returning the base view.
                NactiRucneData();
                nastavSiPrihlPokladnu(false);
                return base.DataProCiselnik;
            }
        }

        /// <summary>
        /// Passes get and set straight through to the base implementation.
        /// </summary>
        public override CYVETO.Sestavy.DefiniceSestavy DefiniceSestavy
        {
            get
            {
                return base.DefiniceSestavy;
            }
            set
            {
                base.DefiniceSestavy = value;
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

    public class CiselnikPKPokladnaMulti : CiselnikPKPokladna
    {
        public CiselnikPKPokladnaMulti()
            : base()
        {
        }

        /// <summary>
        /// Fixed to true with no setter, as is UseTempTable below.
        /// </summary>
        public override bool Multiselect
        {
            get
            {
                return true;
            }
        }

        public override bool UseTempTable
        {
            get
            {
                return true;
            }
        }
    }
}
