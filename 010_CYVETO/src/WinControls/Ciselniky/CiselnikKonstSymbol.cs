/*
 * Lookup control keyed by id, shown by kodSymbolu with popis as detail, whose rows are limited to
 * one platebniTitul value. The Zahranicni flag feeds VratRowFilter, and changing it reapplies the
 * filter to the current view at once.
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
    /// Summary description for CiselnikKonstSymbol.
    /// </summary>
    public class CiselnikKonstSymbol : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The parameterless constructor passes false for Aktual.
        /// </summary>
        public CiselnikKonstSymbol()
            : this(false)
        {
        }
        
        public CiselnikKonstSymbol(bool aktual) : base()
        {
            try
            {
			InitializeComponent();
			KeyField="id";
			DisplayField="kodSymbolu";
            DetailField="popis";

            // The cache id differs from the data source name passed to Init.
            IDProCache = "cKonstSymbol"; 
            Init("cCiselnikKonstSymbol");
			// Aktual is assigned after Init.
			Aktual = aktual;

			AddPopupColumn("kodSymbolu","Položka",200);
			AddPopupColumn("popis","Popis",200);
            AddPopupColumn("platebniTitul","Plat. titul",100);
            }
		    catch (Exception ex)
			{
				// Configuration errors are shown and swallowed, so the control is still
				// constructed.
				CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);
		    }
        }

        private bool zahranicni = false;

        public bool Zahranicni
        {
            get
            {
                return zahranicni;
            }
            set
            {
                zahranicni = value;
                // When no view exists yet, nothing is reapplied here.
                if (CurrentDataView != null) CurrentDataView.RowFilter = VratRowFilter();
            }
        }
        
        /// <summary>
        /// Appends the platebniTitul condition to the base filter: a base "X" with Zahranicni true
        /// gives "X and  platebniTitul=1 ". With an empty or null base, only " platebniTitul=0 " or
        /// "=1" remains, so false always restricts to 0 rather than showing every row.
        /// </summary>
        public override string VratRowFilter()
        {
            string ret = base.VratRowFilter();
            if (ret != null && ret.Length > 0) ret += " and ";
            int val = (zahranicni ? 1 : 0);
            ret += " platebniTitul=" + val + " ";
            return ret;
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
