/*
 * Lookup control over the cUsCiselnikUmisteni list, keyed by id and showing the name, with the
 * store as the detail. CUsSklad_id rebuilds the additional parameters on every set, and the
 * constructor sets it before calling Init so the parameters are in place when Init runs. An extra
 * caption button opens a browse dialog for the same store and writes the picked id into Key.
 */
using System;
using System.Collections;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Utils;
using System.Windows.Forms;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Summary description for CiselnikUsUmisteni.
    /// </summary>
    public class CiselnikUsUmisteni : AvCiselnik, AvICiselnik
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        /// <summary>
        /// Starts as a new random GUID string, so it is never empty at construction and the setter
        /// always adds a cUsSklad_id parameter at that point.
        /// </summary>
        private string cUsSklad_id = System.Guid.NewGuid().ToString();

        public string CUsSklad_id
        {
            get { return cUsSklad_id; }
            // Clears every additional parameter, not just this one. It then adds cUsSklad_id only
            // when the value is non-null and non-empty, and always adds strom=false. Example:
            // setting "" leaves just strom=false.
            set 
            { 
                this.cUsSklad_id = value;

                if (this.AdditionalParms == null)
                    this.AdditionalParms = new Hashtable();
                this.AdditionalParms.Clear();

                if ((cUsSklad_id != null)&&(cUsSklad_id!=""))
                    this.AdditionalParms.Add("cUsSklad_id", cUsSklad_id);

                this.AdditionalParms.Add("strom",false);

            }
        }

        public CiselnikUsUmisteni()
        {
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();
                // Assigning the field to itself runs the setter, which builds the parameters from
                // the initial GUID.
                this.CUsSklad_id = cUsSklad_id;
                this.KeyField = "id";
                this.IDProCache = "cUsUmisteni";
                this.DisplayField = "nazev";
                this.DetailField = "sklad";
                this.AddPopupColumn("nazev", "Název umístění", 110);
                this.AddPopupColumn("nazevNadraz", "Název nadříz. umístění", 110);
                this.AddPopupColumn("sklad", "Sklad", 110);
                
                this.ButtonCaptionPressed += new EventHandler(CiselnikUsUmisteni_ButtonCaptionPressed);
                this.AddButtonCaption(" •");

                Init("cUsCiselnikUmisteni");
            }
            catch(Exception ex)
            {
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the browse dialog with the current store id. Key changes only when the dialog
        /// returns OK; otherwise the current selection stays.
        /// </summary>
        private void CiselnikUsUmisteni_ButtonCaptionPressed(object sender, EventArgs e)
        {
            WinControls.CiselnikyVyber.frmUsUmisteniBrowse frmUsUmisteni = new WinControls.CiselnikyVyber.frmUsUmisteniBrowse(this.cUsSklad_id);

            if (frmUsUmisteni.ShowAsDialog() == DialogResult.OK)
            {
                this.Key = frmUsUmisteni.CUsUmisteni_id;
            }

        }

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
