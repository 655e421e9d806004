/*
 * Edit form for one optional text record held in a cGcText object. Nacti loads the record by uid,
 * or takes a given object, and fills the description, text, module, agenda and validity controls
 * from it. saveForm checks the controls and copies them back into the same object. It then saves
 * the object and asks ObjektProRefresh to refresh the saved row. The module and agenda lookups are
 * linked only when operaceZaznam is not "OLD": choosing a module filters the agenda list, and
 * choosing an agenda sets its module. The Save and Save-and-add buttons both go through saveForm,
 * and Save-and-add then clears the form for a new record.
 */
using System;
using System.ComponentModel;

using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.LanbeVan.GlobalniCiselniky;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Popis: 	Volitelne texty
    /// </summary>
    public class frmVolitelneTexty : frmUlozAPridej, IDetailForm
    {
        CYVETO.WinControls.Custom.AvPlatnost avPlatnost;
        CYVETO.WinControls.Basic.AvLabel lblPopisText;
        CYVETO.WinControls.Basic.AvTextBox txtPopisText;
        private CYVETO.LanbeVan.GlobalniCiselniky.cGcText _cGcText;
        private CiselnikModul ciselnikModul;
        private AvLabel lblVolitelnyText;
        private AvLabel lblAgenda;
        private AvLabel lblModul;
        private CiselnikAgenda ciselnikAgenda;
        private AvTextBox txtVolitelnyText;
        public ISeznamSCudlySeVsemaVlastnostma ObjektProRefresh;
        private System.ComponentModel.IContainer components = null;
        private PraAgenda agenda = null;
        /// <summary>
        /// Starts as GC and is replaced from the agenda in the constructor. Any other value makes
        /// Nacti lock the module lookup and makes ClearForm preset it.
        /// </summary>
        private AgVolitelneTexty.Modul modul = AgVolitelneTexty.Modul.GC;
        /// <summary>
        /// "OLD" turns off the linking between the lookups. "ADD" with a non-GC module makes
        /// ClearForm preset the module. Save-and-add switches the value to "ADD".
        /// </summary>
        private string operaceZaznam = "OLD";

        /// <summary>
        /// Postavi formular podle definice agendy (definice obsahuje dalsi informace o agende, jako jsou
        /// prava vystupy atd.)
        /// </summary>
        public frmVolitelneTexty(PraAgenda agenda) : base(agenda)
        {
            InitializeComponent();
            this.agenda = agenda;
            // The agenda must be an AgendaVolitelneTexty, or this cast throws.
            operaceZaznam = ((AgendaVolitelneTexty)agenda).Operace;
            this.agenda = agenda;
            modul = ((AgendaVolitelneTexty)agenda).Modul;

            // Runs after InitializeComponent because it sets properties on controls that only
            // exist from that point.
            NactiPrava();

            // The form reads into and saves from this one object, bound to the current session.
            if (_cGcText == null)
                _cGcText = new cGcText(Session.Current.ID);

            // Replaces the designer's false, so the validity range shows its check box.
            avPlatnost.ShowCheckBox = true;

            this.btnUloz.ItemUloz.Click += new System.EventHandler(this.btnUloz_Click);
            this.btnUloz.ItemUlozAPridej.Click += new System.EventHandler(this.btnUlozAPridej_Click);
            
            // Both lookups notify after a key change, and this drives the module/agenda linking in
            // the two handlers below.
            this.ciselnikModul.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(ciselnikModul_AfterKeyChangeEvent);
            this.ciselnikAgenda.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(ciselnikAgenda_AfterKeyChangeEvent);

            this.ciselnikModul.DoplnovatHodnotuProPovinnePriJednomZaznamu = true;
            ReadLookups();
        }
       
        void ciselnikAgenda_AfterKeyChangeEvent(object sender, string newKey)
        {
            if (!operaceZaznam.Equals("OLD"))
            {
                if (newKey != null)
                {
                    // Reassigns only when the chosen agenda's cModul_id differs from the current
                    // module key. An agenda from the already chosen module therefore leaves the
                    // module lookup as it is.
                    if(ciselnikModul.Key != ciselnikAgenda.CurrentDataRow["cModul_id"].ToString()) 
                           ciselnikModul.Key = ciselnikAgenda.CurrentDataRow["cModul_id"].ToString();
                    
                }

            }
                
        }

        void ciselnikModul_AfterKeyChangeEvent(object sender, string newKey)
        {
            if (!operaceZaznam.Equals("OLD"))
            {
                // Example: base filter empty, module key "7" with display "SO". The filter becomes
                // " 1=1 and cModul_id='7' and kodAgendy in('SO_OBJEDNAVKY',…)". A null key keeps
                // only the base filter. The " 1=1 " fallback lets the appended "and" clause follow
                // something.
                string rowFilter = ciselnikAgenda.VratRowFilter();
                if (rowFilter == null || rowFilter == String.Empty)
                    rowFilter = " 1=1 ";
                if (newKey != null)
                {
                    rowFilter += String.Format("and cModul_id='{0}'", newKey);
                    // The SO test uses the displayed text, trimmed, not the key.
                    if (ciselnikModul.Display.Trim().Equals("SO"))
                        rowFilter += " and kodAgendy in('SO_OBJEDNAVKY','SO_ZADANKY','SO_SMLOUVY_NEPLATNE','SO_SMLOUVY')";
                }
                ciselnikAgenda.DataProCiselnik.RowFilter = rowFilter;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.avPlatnost = new CYVETO.WinControls.Custom.AvPlatnost();
            this.lblPopisText = new CYVETO.WinControls.Basic.AvLabel();
            this.txtPopisText = new CYVETO.WinControls.Basic.AvTextBox();
            this.lblModul = new CYVETO.WinControls.Basic.AvLabel();
            this.lblAgenda = new CYVETO.WinControls.Basic.AvLabel();
            this.lblVolitelnyText = new CYVETO.WinControls.Basic.AvLabel();
            this.ciselnikModul = new CYVETO.WinControls.Ciselniky.CiselnikModul();
            this.ciselnikAgenda = new CYVETO.WinControls.Ciselniky.CiselnikAgenda();
            this.txtVolitelnyText = new CYVETO.WinControls.Basic.AvTextBox();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(207, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(332, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 583);
            this.DolniPanel.Size = new System.Drawing.Size(615, 40);
            this.DolniPanel.TabIndex = 1;
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.txtVolitelnyText);
            this.HorniPanel.Controls.Add(this.ciselnikAgenda);
            this.HorniPanel.Controls.Add(this.ciselnikModul);
            this.HorniPanel.Controls.Add(this.lblVolitelnyText);
            this.HorniPanel.Controls.Add(this.lblAgenda);
            this.HorniPanel.Controls.Add(this.lblModul);
            this.HorniPanel.Controls.Add(this.lblPopisText);
            this.HorniPanel.Controls.Add(this.txtPopisText);
            this.HorniPanel.Controls.Add(this.avPlatnost);
            this.HorniPanel.Size = new System.Drawing.Size(615, 583);
            this.HorniPanel.TabIndex = 0;
            // 
            // avPlatnost
            // 
            this.avPlatnost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.avPlatnost.GuidProPravoDO = null;
            this.avPlatnost.GuidProPravoOD = null;
            this.avPlatnost.Horizontalne = true;
            this.avPlatnost.Location = new System.Drawing.Point(3, 533);
            this.avPlatnost.ModAddParams = false;
            this.avPlatnost.Name = "avPlatnost";
            this.avPlatnost.NenastavovatNahodnouHodnotu = false;
            this.avPlatnost.PictureBoxProNevyplneny = null;
            this.avPlatnost.ShowCheckBox = false;
            this.avPlatnost.Size = new System.Drawing.Size(588, 44);
            this.avPlatnost.TabIndex = 4;
            this.avPlatnost.VsechnyVyrazy = false;
            // 
            // lblPopisText
            // 
            this.lblPopisText.GuidProText = "SO.lbl_Popis";
            this.lblPopisText.Location = new System.Drawing.Point(12, 9);
            this.lblPopisText.Name = "lblPopisText";
            this.lblPopisText.Size = new System.Drawing.Size(62, 13);
            this.lblPopisText.TabIndex = 2;
            this.lblPopisText.Text = "Popis textu:";
            // 
            // txtPopisText
            // 
            this.txtPopisText.Location = new System.Drawing.Point(80, 9);
            this.txtPopisText.MaxLength = 255;
            this.txtPopisText.Name = "txtPopisText";
            this.txtPopisText.NenastavovatNahodnouHodnotu = false;
            this.txtPopisText.ObjektVyplneneHodnoty = null;
            this.txtPopisText.Povinne = true;
            this.txtPopisText.Size = new System.Drawing.Size(511, 20);
            this.txtPopisText.TabIndex = 0;
            // 
            // lblModul
            // 
            this.lblModul.GuidProText = "SO.lbl_Popis";
            this.lblModul.Location = new System.Drawing.Point(12, 35);
            this.lblModul.Name = "lblModul";
            this.lblModul.Size = new System.Drawing.Size(39, 13);
            this.lblModul.TabIndex = 5;
            this.lblModul.Text = "Modul:";
            // 
            // lblAgenda
            // 
            this.lblAgenda.GuidProText = "SO.lbl_Popis";
            this.lblAgenda.Location = new System.Drawing.Point(12, 62);
            this.lblAgenda.Name = "lblAgenda";
            this.lblAgenda.Size = new System.Drawing.Size(47, 13);
            this.lblAgenda.TabIndex = 6;
            this.lblAgenda.Text = "Agenda:";
            // 
            // lblVolitelnyText
            // 
            this.lblVolitelnyText.GuidProText = "SO.lbl_Popis";
            this.lblVolitelnyText.Location = new System.Drawing.Point(12, 89);
            this.lblVolitelnyText.Name = "lblVolitelnyText";
            this.lblVolitelnyText.Size = new System.Drawing.Size(69, 13);
            this.lblVolitelnyText.TabIndex = 7;
            this.lblVolitelnyText.Text = "Volitelný text:";
            // 
            // ciselnikModul
            // 
            this.ciselnikModul.Display = "";
            this.ciselnikModul.DisplayWidth = 50;
            this.ciselnikModul.FillText = true;
            this.ciselnikModul.JsemVeFiltru = false;
            this.ciselnikModul.Key = null;
            this.ciselnikModul.Location = new System.Drawing.Point(80, 35);
            this.ciselnikModul.MaxLength = 32767;
            this.ciselnikModul.ModAddParams = false;
            this.ciselnikModul.MultiCiselnikVSestave = null;
            this.ciselnikModul.Name = "ciselnikModul";
            this.ciselnikModul.NenastavovatNahodnouHodnotu = false;
            this.ciselnikModul.ObjektVyplneneHodnoty = null;
            this.ciselnikModul.ParametryProAgendu = null;
            this.ciselnikModul.PictureBoxProNevyplneny = null;
            this.ciselnikModul.PolozkaContextMenu = null;
            this.ciselnikModul.Povinne = true;
            this.ciselnikModul.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
            this.ciselnikModul.Size = new System.Drawing.Size(511, 24);
            this.ciselnikModul.TabIndex = 1;
            this.ciselnikModul.VsechnyVyrazy = false;
            this.ciselnikModul.WHEre = null;
            // 
            // ciselnikAgenda
            // 
            this.ciselnikAgenda.Display = "";
            this.ciselnikAgenda.DisplayWidth = 200;
            this.ciselnikAgenda.FillText = true;
            this.ciselnikAgenda.JsemVeFiltru = false;
            this.ciselnikAgenda.Key = null;
            this.ciselnikAgenda.Location = new System.Drawing.Point(80, 62);
            this.ciselnikAgenda.MaxLength = 32767;
            this.ciselnikAgenda.ModAddParams = false;
            this.ciselnikAgenda.MultiCiselnikVSestave = null;
            this.ciselnikAgenda.Name = "ciselnikAgenda";
            this.ciselnikAgenda.NenastavovatNahodnouHodnotu = false;
            this.ciselnikAgenda.ObjektVyplneneHodnoty = null;
            this.ciselnikAgenda.ParametryProAgendu = null;
            this.ciselnikAgenda.PictureBoxProNevyplneny = null;
            this.ciselnikAgenda.PolozkaContextMenu = null;
            this.ciselnikAgenda.PopisekVisible = false;
            this.ciselnikAgenda.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
            this.ciselnikAgenda.Size = new System.Drawing.Size(234, 24);
            this.ciselnikAgenda.TabIndex = 2;
            this.ciselnikAgenda.VsechnyVyrazy = false;
            this.ciselnikAgenda.WHEre = null;
            // 
            // txtVolitelnyText
            // 
            this.txtVolitelnyText.AcceptsReturn = true;
            this.txtVolitelnyText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtVolitelnyText.Location = new System.Drawing.Point(12, 105);
            this.txtVolitelnyText.MaxLength = 2500;
            this.txtVolitelnyText.Multiline = true;
            this.txtVolitelnyText.Name = "txtVolitelnyText";
            this.txtVolitelnyText.NenastavovatNahodnouHodnotu = false;
            this.txtVolitelnyText.ObjektVyplneneHodnoty = null;
            this.txtVolitelnyText.Povinne = true;
            this.txtVolitelnyText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtVolitelnyText.Size = new System.Drawing.Size(579, 422);
            this.txtVolitelnyText.TabIndex = 3;
            // 
            // frmVolitelneTexty
            // 
            this.Name = "frmVolitelneTexty";
            this.Size = new System.Drawing.Size(615, 623);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.HorniPanel.PerformLayout();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Nacteni udaju do formulare
        /// </summary>
        /// <param name="uid">UID </param>
        /// <param name="dr">Radek datovy</param> 
        public void Nacti(string uid, DataRow dr)
        {
            try
            {
                // With a null uid nothing is loaded. The current object, fresh after construction,
                // is shown as it is.
                if (uid != null)
                    _cGcText = (cGcText)_cGcText.ClientLoad(uid);

                Nacti(_cGcText);
            }
            catch (Exception e)
            {
                // Load errors are reported to the user, and the controls keep whatever they held
                // before.
                CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName, agenda);
            }
        }
        /// <summary>
        /// Hlavní metoda pro načtení dat z datového objektu do formuláře
        /// </summary>
        public void Nacti(cGcText _cGcText)
        {
            
            // The parameter has the same name as the field, so this overload shows the given
            // object without replacing the field that saveForm writes to.
            txtPopisText.Text = _cGcText.Popis.ToString();
            txtVolitelnyText.Text = _cGcText.VolitelnyText.ToString();
            ciselnikModul.Key = _cGcText.CModul_id.ToString();
            ciselnikAgenda.Key = _cGcText.CAgenda_id.ToString();
            avPlatnost.Od = _cGcText.PlatnostOd;
            avPlatnost.Do = _cGcText.PlatnostDo;
            // When the module is preset and linking is active, the module lookup is disabled, so
            // only agendas of that module can be picked.
            if (!operaceZaznam.Equals("OLD"))
                if (!modul.Equals(AgVolitelneTexty.Modul.GC))
                     ciselnikModul.Enabled = false;
        }

        /// <summary>
        /// Nacteni udaju do formulare
        /// </summary>
        /// <param name="uid"></param>
        public void Nacti(string uid)
        {
            Nacti(uid, null);
        }

        /// <summary>
        /// Funkce nastavujici práva danému objektu
        /// </summary>
        public void NactiPrava()
        {
            // Connects each editable control to its permission identifier for the record's fields.
            txtPopisText.GuidProPravo = "cGCText_kod";
            txtVolitelnyText.GuidProPravo = "cGCText_popis";
            avPlatnost.GuidProPravoOD = "cGCText_datumOd";
            avPlatnost.GuidProPravoDO = "cGCText_datumDo";
        }

        
        /// <summary>
        /// Metoda ulozici prislusna data do databaze
        /// </summary>
        /// <returns>flag jestli se slo opravdu ulozit, po uspesnem ulozeni vraci true</returns>
        private bool saveForm()
        {
            
            // If the controls fail the check, nothing is copied into the object or saved.
            if (CheckControl())
            {
                //Nastavím hodnoty do objektu
                _cGcText.Popis = txtPopisText.Text;
                _cGcText.VolitelnyText = txtVolitelnyText.Text;
                _cGcText.PlatnostOd = avPlatnost.Od;
                _cGcText.PlatnostDo = avPlatnost.Do;
                _cGcText.CModul_id = ciselnikModul.Key;
                _cGcText.CAgenda_id = ciselnikAgenda.Key;
                string _idsl = null;
                try
                {
                    // The returned id identifies the row that is refreshed below.
                    _idsl = _cGcText.ClientSave();
                }
                catch (Exception e)
                {
                    // Returning false keeps the form open for both buttons.
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID,
                        CYVETO.CYVETOFramework.Session.Current.LoginName, agenda);
                    return false;
                }
                ObjektProRefresh.RefreshRow(_idsl);
                return true;
            }
            else
                return false;
            
        }

        /// <summary>Vynuluje všechny text boxy. 
        /// </summary>
        public void ClearForm()
        {
            txtPopisText.Text = "";
            txtVolitelnyText.Text = "";
            avPlatnost.Od = null;
            avPlatnost.Do = null;
            // Example: in ADD mode with module SO, the lookup is set by display text "SO", so the
            // new record keeps that module. Otherwise the module is cleared.
            if (operaceZaznam.Equals("ADD") && !modul.Equals(AgVolitelneTexty.Modul.GC))
                ciselnikModul.Display = modul.ToString();
            else
                ciselnikModul.Key = null;
            // The agenda is cleared in both cases, so the user must pick it again.
            ciselnikAgenda.Key = null;
        }

        /// <summary>
        /// Ukládací button 
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">E</param>
        private void btnUloz_Click(object sender, EventArgs e)
        {
            // The form closes only after a successful save.
            if (saveForm())
                Thisform.Close();
        }
        /// <summary>
        /// ukladaci button - noceky submit
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">E</param>
        private void btnUlozAPridej_Click(object sender, EventArgs e)
        {
            if (saveForm())
            {
                // The same object is reused for the next record after Reset.
                _cGcText.Reset();
                // Switching to ADD also turns on the lookup linking and the module preset in
                // ClearForm.
                operaceZaznam = "ADD";
                ClearForm();
                NadpisNadForm = "Volitelné texty - zadání nového";
                this.ActiveControl = txtPopisText;
                this.txtPopisText.Focus();
            }
        }        
        
    } //End Of Class

}
