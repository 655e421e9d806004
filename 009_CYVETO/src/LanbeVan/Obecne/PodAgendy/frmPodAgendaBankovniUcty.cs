/*
 * Provides a detail form for adding and editing one bank account that belongs to a parent object,
 * identified by its id and class name. The constructor wires the save buttons and creates the
 * shared cBankovniUcty business object. NactiData then either loads an existing record into the
 * controls or clears them for a new one. Save runs the base CheckControl and then
 * CheckControlOther (validity range, duplicate queries, account and IBAN format), copies the
 * controls into the business object, saves it and refreshes the parent list. The ucet, specSymbol
 * and kodBanka snapshots taken at load time let the duplicate check tell whether an edit really
 * changed the account.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using System.Text.RegularExpressions;

namespace CYVETO.LanbeVan.Obecne.PodAgendy
{
    /// <summary>
    /// Detail form shown inside a parent agenda; the agenda passed to the constructor supplies the
    /// operation code and the parent agenda whose list is refreshed after a save.
    /// </summary>
    public class frmPodAgendaBankovniUcty : CYVETO.WinControls.BasicForms.frmUlozAPridej, CYVETO.WinControls.Interfaces.IDetailForm
    {
        #region Controls ******************************************************

        private CYVETO.WinControls.Basic.AvLabel avLabel1;
        private CYVETO.WinControls.Basic.AvLabel lblUcet;
        private CYVETO.WinControls.Basic.AvLabel avLabel3;
        /// <summary>
        /// Single business object reused for every load and save on this form; ClientLoad replaces
        /// it on edit, Reset clears it for a new entry, and the closing handler drops it.
        /// </summary>
        private CYVETO.CYVETOFramework.cBankovniUcty _cBankovniUcty;
        private CYVETO.WinControls.Basic.AvTextBox txtUcet;
        private CYVETO.WinControls.Basic.AvTextBox txtSpecS;
        private CYVETO.WinControls.Basic.AvTextBox txtPoznamka;
        private CYVETO.WinControls.Basic.AvLabel avLabel4;
        private CYVETO.WinControls.Basic.AvCheckBox ckHlavniUcet;
        private CYVETO.WinControls.Ciselniky.CiselnikBanka ciselnikBanka;
        /// <summary>
        /// Id of the owning object; it is stored on the account at save, used as a duplicate-query
        /// parameter, and identifies the parent row to refresh.
        /// </summary>
        private CYVETO.CYVETOFramework.DBGuid idObjektu;
        private CYVETO.WinControls.Custom.AvPlatnost avPlatnost;
        private CYVETO.WinControls.Basic.AvLabel avLabel5;
        private CYVETO.WinControls.Ciselniky.CiselnikMena cisMena;
        private System.Windows.Forms.GroupBox grbBanka;
        private CYVETO.WinControls.Basic.AvLabel lblSidloPobocky;
        private CYVETO.WinControls.Basic.AvTextBox txtSidloBanky;
        private System.Windows.Forms.GroupBox grbUcet;
        private CYVETO.WinControls.Basic.AvCheckBox chkZahranicniBanka;
        private CYVETO.WinControls.Basic.AvTextBox txtKodSWIFTBIC;
        private CYVETO.WinControls.Basic.AvLabel lblAdresaBanky;
        private CYVETO.WinControls.Basic.AvTextBox txtAdresaBanky;
        private CYVETO.WinControls.Basic.AvTextBox txtUcetIBAN;
        private CYVETO.WinControls.Basic.AvLabel lblUcetIBAN;

        #endregion

        #region Private properties ********************************************

        /// <summary>
        /// Class name of the owning object; only "cPobocka" and "cZadavaciRizeniUchazec" enable the
        /// duplicate checks in CheckControlOther.
        /// </summary>
        private string cObjectName = null;
        /// <summary>
        /// Operation code copied from the agenda; "ADD" and "EDIT" decide when the branch duplicate
        /// warning fires, and save-and-add switches it to "ADD".
        /// </summary>
        private string operace = null;
        private CYVETO.CYVETOFramework.PraAgenda agenda = null;
        /// <summary>
        /// Account number, specific symbol and bank key as loaded, compared with the current
        /// controls to detect a real change during EDIT; null for a new account.
        /// </summary>
        private string ucet = null;
        private string specSymbol = null;
        private string kodBanka = null;
        /// <summary>
        /// Validity range of the parent object, set by the caller through DatumOd/DatumDo; it
        /// prefills new accounts under OP_PARTNER and bounds the account validity in
        /// CheckControlOther, and a null end means no bound on that side.
        /// </summary>
        private DBDateTime datumOd = (DBDateTime)(string)null;
        private DBDateTime datumDo = (DBDateTime)(string)null;

        #endregion

        #region Public properties**********************************************

        /// <summary>
        /// Must be assigned before saving whenever the parent list is a tree or an
        /// ISeznamSCudlySeVsemaVlastnostma, because Save calls RefreshRow on it with the saved id.
        /// </summary>
        public ISeznamSCudlySeVsemaVlastnostma ObjektProRefresh;

        public DBDateTime DatumOd
        {
            get { return datumOd; }
            set { datumOd = value; }
        }

        public DBDateTime DatumDo
        {
            get { return datumDo; }
            set { datumDo = value; }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout and wires the handlers: both account boxes share txtUcet_TextChanged,
        /// and the bank lookup fills the bank detail boxes. The foreign-bank flag, SWIFT/BIC,
        /// branch city and address start disabled, so they are only filled from the bank lookup.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtUcet = new CYVETO.WinControls.Basic.AvTextBox();
            this.lblUcet = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
            this.txtSpecS = new CYVETO.WinControls.Basic.AvTextBox();
            this.avLabel3 = new CYVETO.WinControls.Basic.AvLabel();
            this.txtPoznamka = new CYVETO.WinControls.Basic.AvTextBox();
            this.avLabel4 = new CYVETO.WinControls.Basic.AvLabel();
            this.ckHlavniUcet = new CYVETO.WinControls.Basic.AvCheckBox();
            this.ciselnikBanka = new CYVETO.WinControls.Ciselniky.CiselnikBanka();
            this.avPlatnost = new CYVETO.WinControls.Custom.AvPlatnost();
            this.avLabel5 = new CYVETO.WinControls.Basic.AvLabel();
            this.cisMena = new CYVETO.WinControls.Ciselniky.CiselnikMena();
            this.grbBanka = new System.Windows.Forms.GroupBox();
            this.lblAdresaBanky = new CYVETO.WinControls.Basic.AvLabel();
            this.chkZahranicniBanka = new CYVETO.WinControls.Basic.AvCheckBox();
            this.txtKodSWIFTBIC = new CYVETO.WinControls.Basic.AvTextBox();
            this.lblSidloPobocky = new CYVETO.WinControls.Basic.AvLabel();
            this.txtAdresaBanky = new CYVETO.WinControls.Basic.AvTextBox();
            this.txtSidloBanky = new CYVETO.WinControls.Basic.AvTextBox();
            this.grbUcet = new System.Windows.Forms.GroupBox();
            this.txtUcetIBAN = new CYVETO.WinControls.Basic.AvTextBox();
            this.lblUcetIBAN = new CYVETO.WinControls.Basic.AvLabel();
            CYVETO.WinControls.Basic.AvLabel lblKodSWIFTBIC = new CYVETO.WinControls.Basic.AvLabel();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.grbBanka.SuspendLayout();
            this.grbUcet.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(150, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(275, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 429);
            this.DolniPanel.Size = new System.Drawing.Size(500, 40);
            this.DolniPanel.TabIndex = 1;
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.grbUcet);
            this.HorniPanel.Controls.Add(this.grbBanka);
            this.HorniPanel.Controls.Add(this.avPlatnost);
            this.HorniPanel.Controls.Add(this.ckHlavniUcet);
            this.HorniPanel.Size = new System.Drawing.Size(500, 429);
            this.HorniPanel.TabIndex = 0;
            // 
            // lblKodSWIFTBIC
            // 
            lblKodSWIFTBIC.GuidProText = "";
            lblKodSWIFTBIC.Location = new System.Drawing.Point(32, 61);
            lblKodSWIFTBIC.Name = "lblKodSWIFTBIC";
            lblKodSWIFTBIC.Size = new System.Drawing.Size(108, 13);
            lblKodSWIFTBIC.TabIndex = 93;
            lblKodSWIFTBIC.Text = "BIC kód/SWIFT kód:";
            lblKodSWIFTBIC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUcet
            // 
            this.txtUcet.Location = new System.Drawing.Point(146, 19);
            this.txtUcet.Name = "txtUcet";
            this.txtUcet.NenastavovatNahodnouHodnotu = false;
            this.txtUcet.ObjektVyplneneHodnoty = null;
            this.txtUcet.Povinne = true;
            this.txtUcet.Size = new System.Drawing.Size(318, 20);
            this.txtUcet.TabIndex = 0;
            this.txtUcet.TextChanged += new System.EventHandler(this.txtUcet_TextChanged);
            // 
            // lblUcet
            // 
            this.lblUcet.AutoSize = false;
            this.lblUcet.GuidProText = "frmUtctyOrg.Ucet";
            this.lblUcet.Location = new System.Drawing.Point(46, 23);
            this.lblUcet.Name = "lblUcet";
            this.lblUcet.Size = new System.Drawing.Size(94, 13);
            this.lblUcet.TabIndex = 1;
            this.lblUcet.Text = "Účet:";
            this.lblUcet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // avLabel1
            // 
            this.avLabel1.GuidProText = "frmUtctyOrg.KodBanky";
            this.avLabel1.Location = new System.Drawing.Point(98, 16);
            this.avLabel1.Name = "avLabel1";
            this.avLabel1.Size = new System.Drawing.Size(41, 13);
            this.avLabel1.TabIndex = 1;
            this.avLabel1.Text = "Banka:";
            this.avLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSpecS
            // 
            this.txtSpecS.Location = new System.Drawing.Point(145, 71);
            this.txtSpecS.Name = "txtSpecS";
            this.txtSpecS.NenastavovatNahodnouHodnotu = false;
            this.txtSpecS.ObjektVyplneneHodnoty = null;
            this.txtSpecS.Size = new System.Drawing.Size(341, 20);
            this.txtSpecS.TabIndex = 2;
            // 
            // avLabel3
            // 
            this.avLabel3.GuidProText = "frmUtctyOrg.SpecSymbol";
            this.avLabel3.Location = new System.Drawing.Point(47, 71);
            this.avLabel3.Name = "avLabel3";
            this.avLabel3.Size = new System.Drawing.Size(94, 13);
            this.avLabel3.TabIndex = 3;
            this.avLabel3.Text = "Specifický symbol:";
            this.avLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPoznamka
            // 
            this.txtPoznamka.AcceptsReturn = true;
            this.txtPoznamka.Location = new System.Drawing.Point(145, 127);
            this.txtPoznamka.Multiline = true;
            this.txtPoznamka.Name = "txtPoznamka";
            this.txtPoznamka.NenastavovatNahodnouHodnotu = false;
            this.txtPoznamka.ObjektVyplneneHodnoty = null;
            this.txtPoznamka.Size = new System.Drawing.Size(341, 64);
            this.txtPoznamka.TabIndex = 4;
            // 
            // avLabel4
            // 
            this.avLabel4.GuidProText = "frmUtctyOrg.Poznamka";
            this.avLabel4.Location = new System.Drawing.Point(79, 134);
            this.avLabel4.Name = "avLabel4";
            this.avLabel4.Size = new System.Drawing.Size(60, 13);
            this.avLabel4.TabIndex = 5;
            this.avLabel4.Text = "Poznámka:";
            this.avLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ckHlavniUcet
            // 
            this.ckHlavniUcet.GuidProText = "frmUtctyOrg.HlavniUcet";
            this.ckHlavniUcet.Location = new System.Drawing.Point(3, 351);
            this.ckHlavniUcet.Name = "ckHlavniUcet";
            this.ckHlavniUcet.Size = new System.Drawing.Size(90, 16);
            this.ckHlavniUcet.TabIndex = 2;
            this.ckHlavniUcet.Text = "Hlavní účet";
            this.ckHlavniUcet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckHlavniUcet.TextAlignCYVETO = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ciselnikBanka
            // 
            this.ciselnikBanka.DalsiWhere = null;
            this.ciselnikBanka.Display = "";
            this.ciselnikBanka.DisplayWidth = 220;
            this.ciselnikBanka.FillText = true;
            this.ciselnikBanka.JsemVeFiltru = false;
            this.ciselnikBanka.Key = null;
            this.ciselnikBanka.Location = new System.Drawing.Point(146, 16);
            this.ciselnikBanka.MaxLength = 32767;
            this.ciselnikBanka.ModAddParams = false;
            this.ciselnikBanka.MultiCiselnikVSestave = null;
            this.ciselnikBanka.Name = "ciselnikBanka";
            this.ciselnikBanka.NenastavovatNahodnouHodnotu = false;
            this.ciselnikBanka.ObjektVyplneneHodnoty = null;
            this.ciselnikBanka.ParametryProAgendu = null;
            this.ciselnikBanka.PictureBoxProNevyplneny = null;
            this.ciselnikBanka.PolozkaContextMenu = null;
            this.ciselnikBanka.Povinne = true;
            this.ciselnikBanka.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
            this.ciselnikBanka.Size = new System.Drawing.Size(318, 20);
            this.ciselnikBanka.TabIndex = 0;
            this.ciselnikBanka.VsechnyVyrazy = false;
            this.ciselnikBanka.Where = null;
            this.ciselnikBanka.WHEre = null;
            this.ciselnikBanka.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.ciselnikBanka_AfterKeyChangeEvent);
            // 
            // avPlatnost
            // 
            this.avPlatnost.DalsiWhere = null;
            this.avPlatnost.GuidProPravoDO = null;
            this.avPlatnost.GuidProPravoOD = null;
            this.avPlatnost.Horizontalne = true;
            this.avPlatnost.Location = new System.Drawing.Point(3, 373);
            this.avPlatnost.ModAddParams = false;
            this.avPlatnost.Name = "avPlatnost";
            this.avPlatnost.NenastavovatNahodnouHodnotu = false;
            this.avPlatnost.PictureBoxProNevyplneny = null;
            this.avPlatnost.Size = new System.Drawing.Size(256, 48);
            this.avPlatnost.TabIndex = 3;
            this.avPlatnost.VsechnyVyrazy = false;
            // 
            // avLabel5
            // 
            this.avLabel5.GuidProText = "frmUtctyOrg.KodBanky";
            this.avLabel5.Location = new System.Drawing.Point(102, 103);
            this.avLabel5.Name = "avLabel5";
            this.avLabel5.Size = new System.Drawing.Size(37, 13);
            this.avLabel5.TabIndex = 86;
            this.avLabel5.Text = "Měna:";
            this.avLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cisMena
            // 
            this.cisMena.DalsiWhere = null;
            this.cisMena.Display = "";
            this.cisMena.FillText = true;
            this.cisMena.JsemVeFiltru = false;
            this.cisMena.Key = null;
            this.cisMena.Location = new System.Drawing.Point(145, 97);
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
            this.cisMena.Povinne = true;
            this.cisMena.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
            this.cisMena.Size = new System.Drawing.Size(64, 24);
            this.cisMena.TabIndex = 3;
            this.cisMena.VsechnyVyrazy = false;
            this.cisMena.Where = null;
            this.cisMena.WHEre = null;
            this.cisMena.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.cisMena_AfterKeyChangeEvent);
            // 
            // grbBanka
            // 
            this.grbBanka.Controls.Add(this.lblAdresaBanky);
            this.grbBanka.Controls.Add(lblKodSWIFTBIC);
            this.grbBanka.Controls.Add(this.chkZahranicniBanka);
            this.grbBanka.Controls.Add(this.txtKodSWIFTBIC);
            this.grbBanka.Controls.Add(this.lblSidloPobocky);
            this.grbBanka.Controls.Add(this.txtAdresaBanky);
            this.grbBanka.Controls.Add(this.txtSidloBanky);
            this.grbBanka.Controls.Add(this.ciselnikBanka);
            this.grbBanka.Controls.Add(this.avLabel1);
            this.grbBanka.Location = new System.Drawing.Point(3, 3);
            this.grbBanka.Name = "grbBanka";
            this.grbBanka.Size = new System.Drawing.Size(492, 140);
            this.grbBanka.TabIndex = 0;
            this.grbBanka.TabStop = false;
            this.grbBanka.Text = "Banka";
            // 
            // lblAdresaBanky
            // 
            this.lblAdresaBanky.GuidProText = "";
            this.lblAdresaBanky.Location = new System.Drawing.Point(66, 113);
            this.lblAdresaBanky.Name = "lblAdresaBanky";
            this.lblAdresaBanky.Size = new System.Drawing.Size(75, 13);
            this.lblAdresaBanky.TabIndex = 94;
            this.lblAdresaBanky.Text = "Adresa banky:";
            this.lblAdresaBanky.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkZahranicniBanka
            // 
            this.chkZahranicniBanka.AutoSize = true;
            this.chkZahranicniBanka.Enabled = false;
            this.chkZahranicniBanka.GuidProText = null;
            this.chkZahranicniBanka.Location = new System.Drawing.Point(145, 38);
            this.chkZahranicniBanka.Name = "chkZahranicniBanka";
            this.chkZahranicniBanka.Size = new System.Drawing.Size(111, 17);
            this.chkZahranicniBanka.TabIndex = 2;
            this.chkZahranicniBanka.Text = "Zahraniční banka";
            this.chkZahranicniBanka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkZahranicniBanka.TextAlignCYVETO = System.Drawing.ContentAlignment.MiddleRight;
            this.chkZahranicniBanka.UseVisualStyleBackColor = true;
            this.chkZahranicniBanka.CheckedChanged += new System.EventHandler(this.chkZahranicniBanka_CheckedChanged);
            // 
            // txtKodSWIFTBIC
            // 
            this.txtKodSWIFTBIC.Enabled = false;
            this.txtKodSWIFTBIC.Location = new System.Drawing.Point(145, 61);
            this.txtKodSWIFTBIC.MaxLength = 11;
            this.txtKodSWIFTBIC.Name = "txtKodSWIFTBIC";
            this.txtKodSWIFTBIC.NenastavovatNahodnouHodnotu = false;
            this.txtKodSWIFTBIC.ObjektVyplneneHodnoty = null;
            this.txtKodSWIFTBIC.Size = new System.Drawing.Size(121, 20);
            this.txtKodSWIFTBIC.TabIndex = 3;
            // 
            // lblSidloPobocky
            // 
            this.lblSidloPobocky.GuidProText = "frmUtctyOrg.KodBanky";
            this.lblSidloPobocky.Location = new System.Drawing.Point(17, 91);
            this.lblSidloPobocky.Name = "lblSidloPobocky";
            this.lblSidloPobocky.Size = new System.Drawing.Size(122, 13);
            this.lblSidloPobocky.TabIndex = 90;
            this.lblSidloPobocky.Text = "Pobočka banky - město:";
            this.lblSidloPobocky.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAdresaBanky
            // 
            this.txtAdresaBanky.Enabled = false;
            this.txtAdresaBanky.Location = new System.Drawing.Point(145, 113);
            this.txtAdresaBanky.Name = "txtAdresaBanky";
            this.txtAdresaBanky.NenastavovatNahodnouHodnotu = false;
            this.txtAdresaBanky.ObjektVyplneneHodnoty = null;
            this.txtAdresaBanky.Size = new System.Drawing.Size(341, 20);
            this.txtAdresaBanky.TabIndex = 5;
            // 
            // txtSidloBanky
            // 
            this.txtSidloBanky.Enabled = false;
            this.txtSidloBanky.Location = new System.Drawing.Point(145, 87);
            this.txtSidloBanky.Name = "txtSidloBanky";
            this.txtSidloBanky.NenastavovatNahodnouHodnotu = false;
            this.txtSidloBanky.ObjektVyplneneHodnoty = null;
            this.txtSidloBanky.Size = new System.Drawing.Size(341, 20);
            this.txtSidloBanky.TabIndex = 4;
            // 
            // grbUcet
            // 
            this.grbUcet.Controls.Add(this.txtUcetIBAN);
            this.grbUcet.Controls.Add(this.txtUcet);
            this.grbUcet.Controls.Add(this.lblUcetIBAN);
            this.grbUcet.Controls.Add(this.lblUcet);
            this.grbUcet.Controls.Add(this.avLabel5);
            this.grbUcet.Controls.Add(this.cisMena);
            this.grbUcet.Controls.Add(this.avLabel4);
            this.grbUcet.Controls.Add(this.txtSpecS);
            this.grbUcet.Controls.Add(this.txtPoznamka);
            this.grbUcet.Controls.Add(this.avLabel3);
            this.grbUcet.Location = new System.Drawing.Point(3, 149);
            this.grbUcet.Name = "grbUcet";
            this.grbUcet.Size = new System.Drawing.Size(492, 196);
            this.grbUcet.TabIndex = 1;
            this.grbUcet.TabStop = false;
            this.grbUcet.Text = "Účet";
            // 
            // txtUcetIBAN
            // 
            this.txtUcetIBAN.Location = new System.Drawing.Point(146, 45);
            this.txtUcetIBAN.MaxLength = 32;
            this.txtUcetIBAN.Name = "txtUcetIBAN";
            this.txtUcetIBAN.NenastavovatNahodnouHodnotu = false;
            this.txtUcetIBAN.ObjektVyplneneHodnoty = null;
            this.txtUcetIBAN.Size = new System.Drawing.Size(318, 20);
            this.txtUcetIBAN.TabIndex = 1;
            this.txtUcetIBAN.TextChanged += new System.EventHandler(this.txtUcet_TextChanged);
            // 
            // lblUcetIBAN
            // 
            this.lblUcetIBAN.AutoSize = false;
            this.lblUcetIBAN.GuidProText = "frmUtctyOrg.Ucet";
            this.lblUcetIBAN.Location = new System.Drawing.Point(45, 45);
            this.lblUcetIBAN.Name = "lblUcetIBAN";
            this.lblUcetIBAN.Size = new System.Drawing.Size(94, 13);
            this.lblUcetIBAN.TabIndex = 1;
            this.lblUcetIBAN.Text = "Účet IBAN:";
            this.lblUcetIBAN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmPodAgendaBankovniUcty
            // 
            this.NadpisNadForm = "Bankovní účty";
            this.Name = "frmPodAgendaBankovniUcty";
            this.Size = new System.Drawing.Size(500, 469);
            this.ClosingForm += new System.ComponentModel.CancelEventHandler(this.frmPodAgendaBankovniUcty_ClosingForm);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.grbBanka.ResumeLayout(false);
            this.grbBanka.PerformLayout();
            this.grbUcet.ResumeLayout(false);
            this.grbUcet.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructors***************************************************

        /// <summary>
        /// Order matters: operace is read from the agenda before anything else uses it, and
        /// domaciMena must be fetched before cisMena.Display is set at the end.
        /// </summary>
        public frmPodAgendaBankovniUcty(CYVETO.CYVETOFramework.PraAgenda Agenda)
        {
            this.agenda = Agenda;
            this.operace = agenda.Operace;
            InitializeComponent();
            this.domaciMena = Enviroment.GetKodDomaciMeny(Session.Current.ID);
            this.ReadLookups();

            // Plain save closes the form on success; the save-and-add item is wired only when not
            // blocked by the condition below.
            btnUloz.ItemUloz.Click += new EventHandler(btnUloz_Click);

            //UPDATE_NOVALID, tak zavřu i bez větve a zároveň není to OLD, protože to je read only a neukládá se nic
            if (operace.Equals("UPDATE_NOVALID") && agenda.NadAgenda.ID.Equals("OP_PARTNER")) btnUloz.ItemUlozAPridej.Enabled = false;
            else btnUloz.ItemUlozAPridej.Click += new EventHandler(btnUlozAPridej_Click);
            

            // The field is never set before this point, so a new business object bound to the
            // current session is created here; NactiData and Save both dereference it.
            if (_cBankovniUcty == null)
                _cBankovniUcty = new cBankovniUcty(Session.Current.ID);

            // New accounts default to the domestic currency until the foreign-bank flag switches
            // it.
            cisMena.Display = domaciMena;
        }
        #endregion

        #region Programové *****************************************************

        /// <summary>
        /// Reads the owner's id and class name from the given list row and hands them to NactiData;
        /// a null uid means the form is opened for a new account.
        /// </summary>
        public void Nacti(string uid, DataRow dr)
        {
            // The row's own idObjektu (the object the account belongs to) is passed as the object id.
            NactiData(uid, dr["idObjektu"].ToString(), dr["cObjectName"].ToString());
        }

        /// <summary>
        /// Prepares the form for one account: a non-null uid loads that record and snapshots its
        /// key values, and a null uid clears every control and decides the main-account flag and
        /// validity defaults.
        /// </summary>
        public void NactiData(string uid, string idObjektu, string cObjectName)
        {
            // The bank lookup is switched with Aktual only when the form is editable.
            if (!base.ReadOnly) ciselnikBanka.Aktual = true;
            this.idObjektu = (DBGuid)idObjektu; //guid objektu
            this.cObjectName = cObjectName;

            // pokud jde o úpravu
            if (uid != null)
            {
                // ClientLoad returns a new instance that replaces the shared object, so later
                // saves update this record.
                _cBankovniUcty = (cBankovniUcty)_cBankovniUcty.ClientLoad(uid);
                ciselnikBanka.Key = _cBankovniUcty.CBanka_id.ToString();
                txtUcet.Text = _cBankovniUcty.Ucet.ToString();
                txtSpecS.Text = _cBankovniUcty.SpecSymbol.ToString();
                txtPoznamka.Text = _cBankovniUcty.Poznamka.ToString();
                ckHlavniUcet.Checked = _cBankovniUcty.HlavniUcet.IsTrue;
                cisMena.Key = _cBankovniUcty.CMena_id.ToString();
                avPlatnost.Od = _cBankovniUcty.PlatnostOd;
                avPlatnost.Do = _cBankovniUcty.PlatnostDo;

                // Snapshot of the loaded values; CheckControlOther compares it with the controls
                // so that an EDIT which changes none of account, specific symbol or bank skips the
                // branch duplicate warning.
                ucet = _cBankovniUcty.Ucet.ToString();
                specSymbol = _cBankovniUcty.SpecSymbol.ToString();
                kodBanka = _cBankovniUcty.CBanka_id.ToString();
                txtUcetIBAN.Text = _cBankovniUcty.UcetIBAN.ToString();
            }
            else // jinak zadávam
            {
                //smazat stará data
                _cBankovniUcty.Reset();

                // Every field is cleared, including the bank detail boxes, so nothing from a
                // previously shown account stays visible.
                ciselnikBanka.Key = null;
                txtUcet.Text = null;
                txtUcetIBAN.Text = null;
                txtSpecS.Text = null;
                txtPoznamka.Text = null;

                // Null snapshots make any typed value count as a change in the duplicate check.
                ucet = null;
                specSymbol = null;
                kodBanka = null;

                txtSidloBanky.Text = null;
                txtKodSWIFTBIC.Text = null;
                chkZahranicniBanka.Checked = false;
                txtAdresaBanky.Text = null;
                

                //pokud ještě neexistuje hlavní účet, bude první účet hlavní a nelze to změnit
                if (!cBankovniUcty.ExistHeadAccount(idObjektu,Session.Current.ID))
                {
                    // When the owner has no main account yet, the new account is forced to be main
                    // and the box is locked.
                    ckHlavniUcet.Checked = true;
                    ckHlavniUcet.Enabled = false;
                }
                // Under OP_PARTNER only an ADD inherits the parent validity range; other
                // operations leave the validity control untouched. Elsewhere the range is emptied.
                if (agenda.NadAgenda.ID.Equals("OP_PARTNER"))
                {
                    if (operace.Equals("ADD"))
                    {
                        avPlatnost.Od = datumOd;
                        avPlatnost.Do = datumDo;
                    }
                }
                else
                {
                    avPlatnost.Od = (DBDateTime)(string)null;
                    avPlatnost.Do = (DBDateTime)(string)null;
                }
            }
        }

        /// <summary>
        /// A failed save sets DialogResult to None so the hosting form stays open with the entered
        /// data.
        /// </summary>
        private void btnUloz_Click(object sender, EventArgs e)
        {
            if (Save())
                this.Thisform.Close();
            else
                this.Thisform.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// After a successful save the same form is reused for the next new account: the business
        /// object is reset, operace becomes "ADD" and the snapshots are cleared, so the next
        /// duplicate check treats the entry as an insert.
        /// </summary>
        private void btnUlozAPridej_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                _cBankovniUcty.Reset();
                this.NadpisNadForm = "Bankovní účty - zadání nového";
                operace = "ADD";

                ciselnikBanka.Key = null;
                txtUcet.Text = null;
                txtUcetIBAN.Text = null;
                txtSpecS.Text = null;
                txtPoznamka.Text = null;
                // Unlike NactiData, the main-account box is simply unchecked here rather than
                // recalculated from the owner's existing accounts.
                ckHlavniUcet.Checked = false;
                txtKodSWIFTBIC.Text = null;
                txtAdresaBanky.Text = null;
                chkZahranicniBanka.Checked = false;
                // Currency goes back to the domestic default, matching the cleared foreign-bank
                // flag.
                cisMena.Display = domaciMena;
                if (agenda.NadAgenda.ID.Equals("OP_PARTNER"))
                {
                    avPlatnost.Od = datumOd;
                    avPlatnost.Do = datumDo;
                }
                else
                {
                    avPlatnost.Od = (DBDateTime)(string)null;
                    avPlatnost.Do = (DBDateTime)(string)null;
                }

                this.ucet = null;
                this.specSymbol = null;
                this.kodBanka = null;

                // Re-marks the required controls, since clearing them makes them empty again.
                ZvyrazniPovinne(this, true);
            }
        }

        /// <summary>
        /// Returns true only when both validation stages pass and ClientSave succeeds; on false the
        /// form keeps its data.
        /// </summary>
        private bool Save()
        {
            bool retval = false;

            // The base form's checks run first, and the more expensive database duplicate checks
            // in CheckControlOther run only after them.
            if (CheckControl())
            {
                if (CheckControlOther())
                {
                    // Every control value is copied into the business object just before saving,
                    // so what is saved is exactly what is on screen.
                    _cBankovniUcty.CBanka_id = (DBGuid)this.ciselnikBanka.Key;
                    _cBankovniUcty.Ucet = (DBString)txtUcet.Text;
                    _cBankovniUcty.UcetIBAN = (DBString)txtUcetIBAN.Text;
                    _cBankovniUcty.SpecSymbol = (DBString)txtSpecS.Text;
                    _cBankovniUcty.Poznamka = (DBString)txtPoznamka.Text;
                    _cBankovniUcty.IdObjektu = idObjektu;
                    _cBankovniUcty.CObjectName = (DBString)cObjectName;
                    _cBankovniUcty.HlavniUcet = (DBBool)ckHlavniUcet.Checked;
                    _cBankovniUcty.CMena_id = (DBGuid)this.cisMena.Key;

                    _cBankovniUcty.PlatnostOd = (DBDateTime)avPlatnost.Od;
                    _cBankovniUcty.PlatnostDo = (DBDateTime)avPlatnost.Do;

                    string id = null;
                    try
                    {
                        // ClientSave returns the record id used for the row refresh; the cache
                        // version bump for the branch bank account lookup follows only a
                        // successful save.
                        id = _cBankovniUcty.ClientSave();
                        CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("cCiselnikBankovniUcetPobocka");
                    }
                    catch (Exception ex)
                    {
                        // Any save error is reported to the user and the form stays open.
                        CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, this.agenda);
                        return false;
                    }

                    //u agendy z treeview se seznamem seznám uživatelské cudly se neobnověj data
                    if (agenda.NadAgenda.Seznam is AvTreeViewSCudly)
                    {
                        // The saved account row is refreshed through ObjektProRefresh, and the
                        // owning object's row through the parent list; if the list matches both
                        // types, both blocks run.
                        ObjektProRefresh.RefreshRow(id);
                        AvTreeViewSCudly tree = (AvTreeViewSCudly)agenda.NadAgenda.Seznam;

                        tree.RefreshRow(idObjektu.ToString());
                    }

                    if (agenda.NadAgenda.Seznam is ISeznamSCudlySeVsemaVlastnostma)
                    {
                        ObjektProRefresh.RefreshRow(id);
                        ISeznamSCudlySeVsemaVlastnostma tree = (ISeznamSCudlySeVsemaVlastnostma)agenda.NadAgenda.Seznam;

                        tree.RefreshRow(idObjektu.ToString());
                    }

                    // Reached only after a successful save and refresh.
                    retval = true;
                }
            }
            return retval;
        }
        private void frmPodAgendaBankovniUcty_ClosingForm(object sender, CancelEventArgs e)
        {
            _cBankovniUcty = null;
        }

        /// <summary>
        /// Runs three stages in order and stops at the first refusal: the account validity must lie
        /// inside the parent range, duplicate accounts are searched for branch and tender-applicant
        /// owners, and the account number and IBAN format are checked. Several checks only warn and
        /// let the user continue.
        /// </summary>
        private bool CheckControlOther()
        {
            // Two rules clear this flag: a bounded parent side with an empty account side, or,
            // when all four dates are set, an account range reaching outside the parent range.
            // Dates are compared as whole days with RoundDown of the OLE date, so a parent end of
            // 45000.7 and an account end of 45001.2 give 45000 < 45001 and are rejected, while the
            // time of day never matters.
            bool datumValid = true;

            #region Platnost

            // pokud má pobočka vyplněnou platnost a účet ji vyplněnou nemá
            if ((!datumOd.IsNull && avPlatnost.Od.IsNull) || (!datumDo.IsNull && avPlatnost.Do.IsNull))
                datumValid = false;

            //pokud je platnost pobočky a platnost účtu vyplněna, pak datum od je menší než platnost od a naopak
            if (!datumOd.IsNull && !avPlatnost.Od.IsNull && !datumDo.IsNull && !avPlatnost.Do.IsNull)
                if ((MathEx.RoundDown(datumOd.ToDateTime().ToOADate(), 0) > MathEx.RoundDown(avPlatnost.Od.ToDateTime().ToOADate(), 0)) ||
                     (MathEx.RoundDown(datumDo.ToDateTime().ToOADate(), 0) < MathEx.RoundDown(avPlatnost.Do.ToDateTime().ToOADate(), 0)))
                    datumValid = false;
            
            if (!datumValid)
            {
                // An unbounded parent side is shown as "__.__.____" in the message.
                string datumOdAgend = null;
                string datumDoAgend = null;

                //ukázka nahrazení datumu da pomocí __.__.____
                datumOdAgend = datumOd.IsNull ? "__.__.____" : UserFunction.DateTimeFormat(Convert.ToDateTime(datumOd.ToDateTime().ToString()), "DD.MM.RRRR");
                datumDoAgend = datumDo.IsNull ? "__.__.____" : UserFunction.DateTimeFormat(Convert.ToDateTime(datumDo.ToDateTime().ToString()), "DD.MM.RRRR");

                AvMessageBox.Show("Platnost bankovního účtu nesmí být větší než platnost pobočky." +
                                  "\nPlatnost pobočky [" + datumOdAgend + "] - [" + datumDoAgend + "]",
                                  "Platnost bankovního účtu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Focus goes to the validity control so the user can correct it.
                avPlatnost.Focus();
                return false;
            }
            #endregion Platnost

            #region Duplicita účtu - GETBASE

            // Highlights from an earlier attempt are cleared before the duplicate checks set them
            // again.
            txtUcet.Zvyraznit = false;
            txtUcetIBAN.Zvyraznit = false;//bokem kvůli výpisu do message boxu;
            txtSpecS.Zvyraznit = false;//bokem kvůli výpisu do message boxu;

            bool naStejnymPartneroviJeStejnyUcet = false;
            // The duplicate checks below run only when an account number is entered and the owner
            // is a branch or a tender applicant.
            naStejnymPartneroviJeStejnyUcet = !(this.txtUcet.Text == null || this.txtUcet.Text.Length <= 0);

            if (naStejnymPartneroviJeStejnyUcet &&
                (cObjectName.Equals("cPobocka") || cObjectName.Equals("cZadavaciRizeniUchazec")))
            {
                // An edit counts as a change when the account, specific symbol or bank differs
                // from the snapshot; an empty symbol box against a null snapshot still counts as
                // unchanged.
                bool update = false;//pokud jde o změnu, pak mohou být pouze změny specsymbolu nebo banky
                update = (ucet != txtUcet.Text);
                if (!update)
                {
                    update = (specSymbol != txtSpecS.Text);
                    if (txtSpecS.Text.Equals("") && specSymbol == null) update = false;
                }
                if (!update)
                    update = (kodBanka != ciselnikBanka.Key);

                // Query parameters: the specific symbol key is present with a null value when the
                // box text is null, omitted when the text is empty, and carries the text
                // otherwise.
                Hashtable ht = new Hashtable();
                ht.Add("ucet", txtUcet.Text);

                if (txtSpecS.Text == null) ht.Add("specSymbol", null);
                else
                    if (!txtSpecS.Text.Equals("")) ht.Add("specSymbol", txtSpecS.Text);

                ht.Add("cBanka_id", ciselnikBanka.Key);
                ht.Add("cObject_id", idObjektu.ToString());

                DataTable dt = null;

                #region  Vyřešení duplicity v pobočkách
                // Branch owners first query other branches holding the same combination; ADD
                // always warns on a match, EDIT only when something changed, and other operations
                // skip this warning.
                if (cObjectName.Equals("cPobocka"))
                {
                    dt = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUctyDuplicity",
                        Session.Current.ID, null, ht);

                    string zprava = "";
                    if (((dt.Rows.Count > 0) && operace.Equals("ADD")) ||//pokud existuje stejná kombinace a zadávám nové
                        ((dt.Rows.Count > 0) && operace.Equals("EDIT") && update))//pokud existuje stejná kombinace a upravuji --- musí existovat změna
                    {
                        // A match on the same owning object is a hard refusal; matches only on
                        // other branches are listed and the user may continue.
                        bool stejnyPodleObjectId = false;
                        foreach (DataRow dr in dt.Rows)
                        {
                            zprava = zprava + "\n" + dr["kodPobocky"].ToString() + " " + dr["nazev"].ToString();
                            if (idObjektu.ToString().Equals(dr["cObject_id"].ToString())) stejnyPodleObjectId = true;
                        }

                        if (stejnyPodleObjectId)
                        {
                            AvMessageBox.Show("Zadaný účet již u této pobočky existuje.",
                                "Duplicitní bankovní účet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtUcet.Focus();
                            txtUcet.Zvyraznit = true;
                            txtSpecS.Zvyraznit = true;
                            return false;
                        }
                        else
                        {
                            if (AvMessageBox.Show("Zadaný účet již existuje u pobočky:\n" + zprava +
                                "\n\nMám pokračovat v ukládání ? ",
                                "Duplicitní bankovní účet", MessageBoxButtons.YesNo, MessageBoxIcon.Warning).Equals(DialogResult.No))
                            {
                                txtUcet.Focus();
                                txtUcet.Zvyraznit = true;
                                txtSpecS.Zvyraznit = true;
                                return false;
                            }
                        }
                    }
                }
                #endregion Vyřešení duplicity v pobočkách

                // Validity bounds are added only when set, and a new account gets a fresh guid so
                // the query always has an account id to compare against.
                if (!avPlatnost.Od.IsNull) ht.Add("platnostOd", avPlatnost.Od.ToDateTime());
                if (!avPlatnost.Do.IsNull) ht.Add("platnostDo", avPlatnost.Do.ToDateTime());

                //pokud jde o editaci, pak dám id účtu, jinak nový guid
                if (_cBankovniUcty.ID != null)
                    ht.Add("cBankovniUcet_id", _cBankovniUcty.ID);
                else
                    ht.Add("cBankovniUcet_id", Guid.NewGuid());

                ht.Add("cObjectName", cObjectName);

                //všude se jednorázový bankovní účet kontroluje vždy za stejného nadřízeného objektu
                dt = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcetDuplicita",
                        Session.Current.ID, null, ht);
                if (dt.Rows.Count > 0)
                {
                    //po sestavení naplním ExceptionCollectionu, z které budu vykreslovat duplicity
                    ExceptionCollection exsColl = new ExceptionCollection();

                    string platnostOdAgend = null;
                    string platnostDoAgend = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        #region Za každou jednu duplicitu doplním hromadnou zprávu o pobočce ssa který bankovní účet je duplicitní
                        // Only rows flagged "N" in jednorazovy count as duplicates; one-time
                        // accounts are ignored.
                        if (dr["jednorazovy"].ToString() == "N")//pokud je nalezena duplicita na účtu, ale je jednorázový pak není brán v úvahu
                        {
                            //ukázka nahrazení datumu da pomocí __.__.____
                            platnostOdAgend = dr["platnostOd"] == DBNull.Value ? "__.__.____" : UserFunction.DateTimeFormat(Convert.ToDateTime(dr["platnostOd"].ToString()), "DD.MM.RRRR");
                            platnostDoAgend = dr["platnostDo"] == DBNull.Value ? "__.__.____" : UserFunction.DateTimeFormat(Convert.ToDateTime(dr["platnostDo"].ToString()), "DD.MM.RRRR");

                            // One entry per duplicate, keyed by the row's code; the account and
                            // bank text is padded to 20 characters so the validity ranges line up
                            // in the list.
                            CYVETO.CYVETOFramework.Exceptions.HromadnaZmenaException exHromadna =
                                new HromadnaZmenaException(dr["kod"].ToString(),
                                new Exception("Platný účet: " + (txtUcet.Text + "/" + ciselnikBanka.Display).PadRight(20, Convert.ToChar(" ")) + " platnost od-do [" + platnostOdAgend + "] - [" + platnostDoAgend + "]"),
                                Session.Current.ID);
                            exsColl.Add(exHromadna);
                        }
                        #endregion
                    }


                    //duplicita nalezena (odstraňuju za sebe ty stejný účty)
                    if (exsColl.Count > 0)
                    {
                        string dopln = null;

                        // The message wording depends on the owner class and on whether there is
                        // one duplicate or several; this block is reached only for the two classes
                        // handled here, so dopln is always set.
                        if (cObjectName.Equals("cPobocka"))
                        {
                            if (exsColl.Count > 1) dopln = "u jiných partnerů"; else dopln = "u jiného partnera";
                            exsColl.Polozka = "Kód " + dopln;
                        }
                        else//cZadavaciRizeniUchazec
                            if (cObjectName.Equals("cZadavaciRizeniUchazec"))
                            {
                                if (exsColl.Count > 1) dopln = "u jiných uchazečů tohoto zadávacího řízení"; else dopln = "u jiného uchazeče tohoto zadávacího řízení";
                                exsColl.Polozka = "Kód zad.řízení/uchazeč";
                            }

                        exsColl.Popis = "Duplicitní bankovní účet a jeho platnost";

                        if (System.Windows.Forms.DialogResult.Yes ==
                            AvMessageBox.Show("Zadaný účet již existuje a je platný " + dopln + ".\n\nPřejete si zobrazit seznam duplicitních účtů ?",
                                "Duplicitní bankovní účet", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            CYVETOErrors.UserErrors(exsColl, Session.Current.ID, Session.Current.LoginName, this.agenda);

                        return false;
                    }
                }            
            #endregion DUPLICITA ÚČTU
            }

            #region Test délky účtu a kontrola čísla bankovního účtu

                // This stage runs for every owner class; an empty account box skips the number
                // checks.
                bool vyplnenoOK = false;
            bool isInternationalAccountNo = false;

            if (this.txtUcet != null)
            {
                //máme existující účet
                if (this.txtUcet.Text.Length > 0)
                {
                    // A one-character account is refused outright, with no option to continue.
                    const int minAccDelka = 2;
                    if (this.txtUcet.Text.Length < minAccDelka)
                    {
                        AvMessageBox.Show("Nesprávně zadaný bankovní účet." +
                        "\nBankovní účet musí mít délku minimálně dva znaky", "Bankovní účet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.ActiveControl = this.txtUcet;
                        this.txtUcet.Focus();
                        txtUcet.Zvyraznit = true;
                        return false;
                    }

                    // A failed structural check is only a warning; choosing Yes keeps the save
                    // going with the account as typed.
                    vyplnenoOK = CYVETO.CYVETOFramework.UserFunction.KontrolaBankovniUcet(this.txtUcet.Text);
                    if (!vyplnenoOK)
                    {
                        string mess = null;
                        mess = "Vyplněný bankovní účet nemůže existovat nebo neodpovídá struktura účtu.";
                        if (AvMessageBox.Show(mess + "\nMám pokračovat v ukládání ? ", "Bankovní účet",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            this.ActiveControl = this.txtUcet;
                            this.txtUcet.Focus();
                            txtUcet.Zvyraznit = true;
                            return false;
                        }
                        txtUcet.Zvyraznit = false;//v -NO se nemusí resetovat
                    }
                }
            }

            if (this.txtUcetIBAN != null)
            {
                // The IBAN check applies only to domestic banks; an empty zahranicniBanka value
                // from the bank lookup row counts as "False".
                string zahranicniBanka = this.ciselnikBanka.CurrentDataRow["zahranicniBanka"].ToString();
                if (!bool.Parse(string.IsNullOrEmpty(zahranicniBanka) ? "False" : zahranicniBanka))
                {//pouze domácí banky o proti zahraničním řeším jinak
                    if (this.txtUcetIBAN.Text.Length > 0)
                    {
                        vyplnenoOK = false;
                        // The pattern accepts only two letters followed by exactly 22 digits, for
                        // example "CZ" plus 22 digits, 24 characters in all. Spaces, lowercase
                        // groupings or any other length fail without calling
                        // KontrolaBankovniUcetIBAN and lead to the warning.
                        isInternationalAccountNo = Regex.IsMatch(this.txtUcetIBAN.Text, @"^[a-zA-Z]{2}[0-9]{22}$");//první dva jen znaky a další 22 jsou již čísla
                        if (isInternationalAccountNo)
                            vyplnenoOK = CYVETO.CYVETOFramework.UserFunction.KontrolaBankovniUcetIBAN(this.txtUcetIBAN.Text);

                        if (!vyplnenoOK)
                        {
                            string mess = null;
                            mess = "Vložené číslo IBAN neodpovídá mezinárodnímu formátu.";
                            if (AvMessageBox.Show(mess + "\nMám pokračovat v ukládání ? ", "BIC kód/SWIFT kód",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                this.ActiveControl = this.txtUcetIBAN;
                                this.txtUcetIBAN.Focus();
                                txtUcetIBAN.Zvyraznit = true;
                                return false;
                            }
                            // Choosing Yes saves the IBAN as entered and removes its highlight.
                            txtUcetIBAN.Zvyraznit = false;//v -NO se nemusí resetovat
                        }
                    }
                }
            }
            #endregion Test délky účtu a kontrola čísla bankovního účtu

            return true;

        }

       
        #endregion

        /// <summary>
        /// Domestic currency code fetched in the constructor; it is restored to the currency lookup
        /// when the foreign-bank flag is cleared or the form is reset.
        /// </summary>
        private string domaciMena;
        /// <summary>
        /// Mirrors the selected bank's details into the read-only boxes; a null key clears them and
        /// unchecks the foreign flag.
        /// </summary>
        private void ciselnikBanka_AfterKeyChangeEvent(object sender, string newKey)
        {
            if (newKey == null)
            {
                txtSidloBanky.Text = null;
                txtKodSWIFTBIC.Text = null;
                chkZahranicniBanka.Checked = false;
                txtAdresaBanky.Text = null;
            }
            else
            {
                txtSidloBanky.Text = ciselnikBanka.CurrentDataRow["sidloBanky"].ToString();
                
                txtKodSWIFTBIC.Text = ciselnikBanka.CurrentDataRow["kodSWIFTBIC"].ToString();
                // Setting the flag from the row, with empty treated as false, fires
                // chkZahranicniBanka_CheckedChanged when the value changes, which updates the
                // required fields and the currency.
                chkZahranicniBanka.Checked = System.Convert.ToBoolean(string.IsNullOrEmpty(this.ciselnikBanka.CurrentDataRow["zahranicniBanka"].ToString()) ? "False" : this.ciselnikBanka.CurrentDataRow["zahranicniBanka"].ToString());
                // The address is built from street, city with postal code, and country separated
                // by spaces. Trimming removes the spaces left at the ends when the first or last
                // parts are empty, but inner double spaces remain.
                txtAdresaBanky.Text = ciselnikBanka.CurrentDataRow["adresaUlice"].ToString() + " " + ciselnikBanka.CurrentDataRow["adresaMestoPSC"].ToString() + " " +
                    ciselnikBanka.CurrentDataRow["stat"].ToString();
                txtAdresaBanky.Text = txtAdresaBanky.Text.TrimStart().TrimEnd();
            }
        }

        private void cisMena_AfterKeyChangeEvent(object sender, string newKey)
        {
            //nemá logiku
        }

        /// <summary>
        /// Skipped for the "OLD" operation. A foreign bank makes both account boxes required and
        /// sets the currency to EUR; a domestic bank keeps the account required, makes the IBAN
        /// optional and restores the domestic currency.
        /// </summary>
        private void chkZahranicniBanka_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.agenda.Operace.Equals("OLD"))
            {
                if (chkZahranicniBanka.Checked)
                {
                    txtUcet.Povinne = true;
                    txtUcetIBAN.Povinne = true;
                    cisMena.Display = "EUR";
                }
                else
                {
                    txtUcet.Povinne = true;//nesmím měnit mu povinost
                    txtUcetIBAN.Povinne = false;
                    cisMena.Display = domaciMena;
                }
                ZvyrazniPovinne(txtUcet, true);
                ZvyrazniPovinne(txtUcetIBAN, true);
            }
        }
        
        /// <summary>
        /// Shared by both account boxes. For a foreign bank it requires whichever box is filled;
        /// with both filled the IBAN block runs last, so only the IBAN stays required, and with
        /// both empty both are required. For a domestic bank the flags are left as they are and
        /// only the highlighting is refreshed.
        /// </summary>
        private void txtUcet_TextChanged(object sender, EventArgs e)
        {
            if (!this.agenda.Operace.Equals("OLD"))
            {
                if (chkZahranicniBanka.Checked)
                {
                    if (!string.IsNullOrEmpty(txtUcet.Text.Trim()))
                    {
                        txtUcet.Povinne = true;
                        txtUcetIBAN.Povinne = false;
                    }
                    if (!string.IsNullOrEmpty(txtUcetIBAN.Text.Trim()))
                    {
                        txtUcet.Povinne = false;
                        txtUcetIBAN.Povinne = true;
                    }
                    if (string.IsNullOrEmpty(txtUcetIBAN.Text.Trim()) && string.IsNullOrEmpty(txtUcet.Text.Trim()))
                    {
                        txtUcet.Povinne = true;
                        txtUcetIBAN.Povinne = true;
                    }
                }
                
                ZvyrazniPovinne(txtUcet, true);
                ZvyrazniPovinne(txtUcetIBAN, true);
            }
        }
    }

}
