/*
 * A Windows Forms detail window for creating or correcting one currency exchange-rate record: a
 * currency, a rate type, a date and the rate value. The constructor builds the controls, sets
 * defaults, creates an empty cMenovyKurz business object and hooks both save menu items. UpravKurz
 * is the static entry point: it looks up the stored rate for a currency, date and module, stays
 * silent when the given amount matches it, and otherwise asks the user and opens this form
 * prefilled. Nacti, uloz and the save-and-add handler all work on the same cMenovyKurz field, so
 * whichever object it holds is the one that gets saved.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Ciselniky;
using System.Data;

namespace CYVETO.LanbeVan.GlobalniCiselniky {
    /// <summary>
    /// Okno slouží pro editaci, doplnění nebo aktualizaci kurzovního lístku.
    /// </summary>
    public class frmMenovyKurz : CYVETO.WinControls.BasicForms.frmUlozAPridej, CYVETO.WinControls.Interfaces.IDetailForm {
        private CYVETO.WinControls.Basic.AvLabel lblMnozstvi;
        private CYVETO.WinControls.Basic.AvTextBox txtMnozstvi;
        private CYVETO.WinControls.Basic.AvLabel lblMena;
        private CYVETO.WinControls.Ciselniky.CiselnikMena cisMena;
        private cMenovyKurz cMenovyKurz;
        private CYVETO.WinControls.Basic.AvLabel lblDatumKurzu;
        private CYVETO.WinControls.Basic.AvLabel lblTypKurzu;
        private CYVETO.WinControls.Basic.AvLabel lblKurz;
        private CYVETO.WinControls.Custom.DropDownComboBox dcbTypKurzu;
        private CYVETO.WinControls.Basic.AvTextBoxDatum dateKurz;
        private CYVETO.WinControls.Basic.AvTextBoxMask decKurz;

        /// <summary>
        /// Kontaiyner pro prvky
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public frmMenovyKurz() {
            InitializeComponent();
            // The mask is assigned after InitializeComponent because the control must already
            // exist.
            decKurz.Mask = "%#15,3KF";
           
            this.dcbTypKurzu.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("menovyKurz", "typ");
            // Rate type "D" is the default for a new record; the save-and-add handler restores the
            // same code.
            this.dcbTypKurzu.Kod = "D";

            // Starts as an empty object for the current session; Nacti replaces it with a loaded
            // record, and Reset clears it after save-and-add.
            this.cMenovyKurz = new cMenovyKurz(Session.Current.ID);
            ((ToolStripItem)base.btnUloz.ItemUloz).Click += new EventHandler(btnUloz_Click);
            ((ToolStripItem)base.btnUloz.ItemUlozAPridej).Click += new EventHandler(btnUlozAPridej_Click);
            // Must follow InitializeComponent, because it sets permission keys on the controls
            // created there.
            inicializujPrava();
            ReadLookups();
        }

        /// <summary>
        /// Metoda spusti editaci k aktualizaci kurzovniho listku
        /// </summary>
        /// <param name="cMena_id">Klic do tabulky ciselniku mena</param>
        /// <param name="kdatu">Datum platnosti volaneho kurzu</param>
        /// <param name="modul">kod modulu - pouzit pro zjisteni typu kurzu v parametrech</param>
        /// <param name="castka">Castka, dle ktere je rozhodovano. Pokud je uvedena a nebude sedet s pozadovanym kurzem, nabidne se update</param>
        public static void UpravKurz(string cMena_id, DateTime kdatu, string modul, DBDecimal castka) {
            // The parameter name depends on the module: "PO" reads "TypKurzu", and any other
            // module reads "MenovyKurzTyp". The value is used only to prefill the type when no
            // rate row exists.
            string typKod = "MenovyKurzTyp";
            if (modul == "PO") {
                typKod = "TypKurzu";
            }
            string typKurzu = cParametr.DejHodnotu("OO", modul, typKod,Session.Current.ID);
            
            // A null row means no rate is stored for this currency, date and module.
            DataRow kur = CiselnikMenovyKurz3.VratRadekKurzu(cMena_id, kdatu, modul);
            if (kur != null) { // pokud polozka existuje a je zadana castka, a pokud neni shodna, tak nabidnu editaci kurzovniho listku
                // If a row exists but no amount was passed, there is nothing to compare, so no
                // dialog is shown.
                if (castka.IsNull) {
                    return; // castka neni zadana
                }
                if (kur["kurz"].ToString() != null) {
                    // Parses the stored rate as text, so the comparison follows the current
                    // culture's decimal format.
                    if (decimal.Parse(kur["kurz"].ToString()) == castka.ToDecimal()) {
                        return; // beze zmeny
                    }
                }
            } 
            
            // Reached when no row exists, or when the stored rate differs from the amount. For
            // example, a stored 25.5 with an amount of 26 asks about an update.
            string s = kur == null ? "Požadovaný kurz nebyl nalezen. Přejete si doplnit kurzovní lístek?" : "Přejete si aktualizovat kurzovní lístek?";
            if (DialogResult.Yes == AvMessageBox.Show(s, "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                frmMenovyKurz o = new frmMenovyKurz();
                if (kur != null) { // pokud je kurz, tak nova instance formu a nastaveni na pozadovane hodnoty
                    // An existing record is loaded by its id, so the currency, type and date come
                    // from the stored record.
                    o.Nacti(kur["id"].ToString(), null);
                }
                else {
                    // A new record is prefilled from the arguments, using the rate type read from
                    // the parameters.
                    o.cisMena.Key = cMena_id;
                    o.dcbTypKurzu.Kod = typKurzu;
                    o.dateKurz.Datum = kdatu;
                }
                // The amount can only be null here when no row was found. In that case the rate
                // field keeps its empty default.
                if (!castka.IsNull)
                    o.decKurz.Text = castka.ToString();
                o.ShowAsDialog();               
            }
        }
        
        /// <summary>
        /// Gives each editable control its permission key before the base security check is applied
        /// to them.
        /// </summary>
        private void inicializujPrava() {
            this.cisMena.GuidProPravo = "cMenovyKurz_cMena_id";
            this.dcbTypKurzu.GuidProPravo = "cMenovyKurz_typKurzu";
            this.dateKurz.GuidProPravo = "cMenovyKurz_datumKurzu";
            this.decKurz.GuidProPravo = "cMenovyKurz_kurz";

            this.CheckSecurity(); //fce metoda z BasicForms.frmUlozAPridej je nutne na konci spoustet !!!
        }

        /// <summary>
        /// metoda naplni hodnoty kurzu ze zadaneho radku k aktualizaci
        /// </summary>
        public void Nacti(string uid, DataRow dr) {
            // A null uid leaves the form unchanged. Otherwise the loaded object replaces the
            // field, so the next uloz saves into that record.
            if (uid != null) {
                this.cMenovyKurz = (cMenovyKurz)cMenovyKurz.ClientLoad(uid);

                this.cisMena.Key = this.cMenovyKurz.CMena_id.ToString ();
                this.dcbTypKurzu.Kod = this.cMenovyKurz.TypKurzu.ToString();
                this.dateKurz.Datum = this.cMenovyKurz.DatumKurzu;
                this.decKurz.Text = this.cMenovyKurz.Kurz.ToString ();
            }
        }

        /// <summary>
        /// Returns false when CheckControl rejects the input or any step throws. Exceptions,
        /// including a rate text that Convert.ToDecimal cannot parse, are reported and not
        /// rethrown.
        /// </summary>
        private bool uloz() {
            bool ret = true;
            try {
                if (CheckControl()) {                    
                    this.cMenovyKurz.CMena_id = this.cisMena.Key;
                    this.cMenovyKurz.TypKurzu = dcbTypKurzu.Kod;
                    this.cMenovyKurz.DatumKurzu = dateKurz.Datum;
                    this.cMenovyKurz.Kurz = Convert.ToDecimal(decKurz.Text);
                    // The returned ID is kept so the calling list can refresh that row below.
                    cMenovyKurz.ID = cMenovyKurz.ClientSave();
                }
                else
                    ret = false;
            }
            catch (Exception ex) {
                ret = false;
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }

            if (ret) {
                // Refreshes the caller's list only when a RefreshObject was supplied; it is cast
                // to AvSeznamSCudly.
                if (cMenovyKurz.ID != null && RefreshObject != null) {
                    ((CYVETO.WinControls.Agendy.AvSeznamSCudly)RefreshObject).RefreshRow(cMenovyKurz.ID);
                }
            }
            return ret;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region kod vygenerovany Windows Form Designerem

        #region Designer

        /// <summary>
        /// txtMnozstvi is disabled and only displays data; cisMena_AfterKeyChangeEvent fills it.
        /// </summary>
        private void InitializeComponent() {
            this.lblMnozstvi = new CYVETO.WinControls.Basic.AvLabel();
            this.txtMnozstvi = new CYVETO.WinControls.Basic.AvTextBox();
            this.cisMena = new CYVETO.WinControls.Ciselniky.CiselnikMena();
            this.lblMena = new CYVETO.WinControls.Basic.AvLabel();
            this.lblDatumKurzu = new CYVETO.WinControls.Basic.AvLabel();
            this.lblKurz = new CYVETO.WinControls.Basic.AvLabel();
            this.lblTypKurzu = new CYVETO.WinControls.Basic.AvLabel();
            this.dcbTypKurzu = new CYVETO.WinControls.Custom.DropDownComboBox();
            this.dateKurz = new CYVETO.WinControls.Basic.AvTextBoxDatum();
            this.decKurz = new CYVETO.WinControls.Basic.AvTextBoxMask();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(120, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(245, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 110);
            this.DolniPanel.Size = new System.Drawing.Size(440, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.decKurz);
            this.HorniPanel.Controls.Add(this.dateKurz);
            this.HorniPanel.Controls.Add(this.dcbTypKurzu);
            this.HorniPanel.Controls.Add(this.lblTypKurzu);
            this.HorniPanel.Controls.Add(this.lblKurz);
            this.HorniPanel.Controls.Add(this.lblDatumKurzu);
            this.HorniPanel.Controls.Add(this.lblMena);
            this.HorniPanel.Controls.Add(this.cisMena);
            this.HorniPanel.Controls.Add(this.lblMnozstvi);
            this.HorniPanel.Controls.Add(this.txtMnozstvi);
            this.HorniPanel.Size = new System.Drawing.Size(440, 110);
            this.HorniPanel.TabIndex = 0;
            // 
            // lblMnozstvi
            // 
            this.lblMnozstvi.Location = new System.Drawing.Point(223, 15);
            this.lblMnozstvi.Name = "lblMnozstvi";
            this.lblMnozstvi.Size = new System.Drawing.Size(54, 13);
            this.lblMnozstvi.TabIndex = 2;
            this.lblMnozstvi.Text = "Množství:";
            // 
            // txtMnozstvi
            // 
            this.txtMnozstvi.Enabled = false;
            this.txtMnozstvi.Location = new System.Drawing.Point(305, 11);
            this.txtMnozstvi.Name = "txtMnozstvi";
            this.txtMnozstvi.NenastavovatNahodnouHodnotu = false;
            this.txtMnozstvi.ObjektVyplneneHodnoty = null;
            this.txtMnozstvi.Povinne = true;
            this.txtMnozstvi.Size = new System.Drawing.Size(80, 20);
            this.txtMnozstvi.TabIndex = 3;
            // 
            // cisMena
            // 
            this.cisMena.CurrentDataView = null;
            this.cisMena.Display = "";
            this.cisMena.DisplayWidth = 90;
            this.cisMena.EditingControlDataGridView = null;
            this.cisMena.EditingControlRowIndex = 0;
            this.cisMena.EditingControlValueChanged = false;
            this.cisMena.FillText = true;
            this.cisMena.JsemVeFiltru = false;
            this.cisMena.Key = null;
            this.cisMena.Location = new System.Drawing.Point(86, 11);
            this.cisMena.LookupText = "";
            this.cisMena.MaxLength = 32767;
            this.cisMena.ModAddParams = false;
            this.cisMena.MultiCiselnikVSestave = null;
            this.cisMena.Name = "cisMena";
            this.cisMena.NenastavovatNahodnouHodnotu = false;
            this.cisMena.ObjektVyplneneHodnoty = null;
            this.cisMena.ParametryProAgendu = null;
            this.cisMena.PictureBoxProNevyplneny = null;
            this.cisMena.PolozkaContextMenu = null;
            this.cisMena.PopisekVisible = false;
            this.cisMena.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
            this.cisMena.Size = new System.Drawing.Size(100, 21);
            this.cisMena.TabIndex = 1;
            this.cisMena.VsechnyVyrazy = false;
            this.cisMena.WHEre = null;
            this.cisMena.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.cisMena_AfterKeyChangeEvent);
            // 
            // lblMena
            // 
            this.lblMena.Location = new System.Drawing.Point(16, 15);
            this.lblMena.Name = "lblMena";
            this.lblMena.Size = new System.Drawing.Size(37, 13);
            this.lblMena.TabIndex = 0;
            this.lblMena.Text = "Měna:";
            // 
            // lblDatumKurzu
            // 
            this.lblDatumKurzu.Location = new System.Drawing.Point(223, 43);
            this.lblDatumKurzu.Name = "lblDatumKurzu";
            this.lblDatumKurzu.Size = new System.Drawing.Size(70, 13);
            this.lblDatumKurzu.TabIndex = 6;
            this.lblDatumKurzu.Text = "Datum kurzu:";
            // 
            // lblKurz
            // 
            this.lblKurz.Location = new System.Drawing.Point(16, 69);
            this.lblKurz.Name = "lblKurz";
            this.lblKurz.Size = new System.Drawing.Size(31, 13);
            this.lblKurz.TabIndex = 8;
            this.lblKurz.Text = "Kurz:";
            // 
            // lblTypKurzu
            // 
            this.lblTypKurzu.Location = new System.Drawing.Point(13, 43);
            this.lblTypKurzu.Name = "lblTypKurzu";
            this.lblTypKurzu.Size = new System.Drawing.Size(57, 13);
            this.lblTypKurzu.TabIndex = 4;
            this.lblTypKurzu.Text = "Typ kurzu:";
            // 
            // dcbTypKurzu
            // 
            this.dcbTypKurzu.Location = new System.Drawing.Point(86, 39);
            this.dcbTypKurzu.ModAddParams = false;
            this.dcbTypKurzu.Name = "dcbTypKurzu";
            this.dcbTypKurzu.NenastavovatNahodnouHodnotu = false;
            this.dcbTypKurzu.PictureBoxProNevyplneny = null;
            this.dcbTypKurzu.Povinne = true;
            this.dcbTypKurzu.Size = new System.Drawing.Size(100, 20);
            this.dcbTypKurzu.TabIndex = 5;
            this.dcbTypKurzu.VsechnyVyrazy = false;
            // 
            // dateKurz
            // 
            this.dateKurz.Location = new System.Drawing.Point(305, 37);
            this.dateKurz.ModAddParams = false;
            this.dateKurz.Name = "dateKurz";
            this.dateKurz.NenastavovatNahodnouHodnotu = false;
            this.dateKurz.ObjektVyplneneHodnoty = null;
            this.dateKurz.PictureBoxProNevyplneny = null;
            this.dateKurz.Povinne = true;
            this.dateKurz.ReadOnly = false;
            this.dateKurz.Size = new System.Drawing.Size(80, 24);
            this.dateKurz.TabIndex = 7;
            this.dateKurz.VsechnyVyrazy = false;
            // 
            // decKurz
            // 
            this.decKurz.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.None;
            this.decKurz.Location = new System.Drawing.Point(86, 65);
            this.decKurz.MaxLength = 20;
            this.decKurz.Name = "decKurz";
            this.decKurz.NenastavovatNahodnouHodnotu = false;
            this.decKurz.ObjektVyplneneHodnoty = null;
            this.decKurz.OddelovacTisicu = " ";
            this.decKurz.Povinne = true;
            this.decKurz.Size = new System.Drawing.Size(100, 20);
            this.decKurz.TabIndex = 9;
            // 
            // frmMenovyKurz
            // 
            this.NadpisNadForm = "Měnový kurz";
            this.Name = "frmMenovyKurz";
            this.Size = new System.Drawing.Size(440, 150);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.HorniPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region handlery
        private void cisMena_AfterKeyChangeEvent(object sender, string newKey) {
            // Shows the "mnozstvi" column of the chosen currency row, and clears it when the key
            // becomes null.
            if (newKey == null) this.txtMnozstvi.Text = ""; else this.txtMnozstvi.Text = this.cisMena.CurrentDataRow["mnozstvi"].ToString();
        }

        private void btnUloz_Click(object sender, EventArgs e) {
            // The form closes only after a successful save; on failure it stays open with the
            // entered values.
            if (uloz())
                this.Thisform.Close();
        }

        private void btnUlozAPridej_Click(object sender, EventArgs e) {
            if (uloz()) {
                // After saving, the object is reset and the controls go back to the constructor
                // defaults (type "D", rate "0", no date) so the next save enters a new rate.
                this.cMenovyKurz.Reset();
                
                NadpisNadForm = "Měnový kurz - zadání nového";
                cisMena.Key = null;
                this.txtMnozstvi.Text = "";
                dcbTypKurzu.Kod = "D";
                decKurz.Text = "0";
                this.dateKurz.Datum = (string)null;
                
                // Highlights the required fields again, since the form is now empty.
                ZvyrazniPovinne(this, true);
            }
        }
        #endregion
    }
}
