/*
 * Edits one VAT evidence entry (cFaDPHZdroj) that belongs to the parent document given through
 * DataForm. Nacti loads the document's totals per rate type and the amounts already evidenced.
 * From these it fills the remaining fields for the exempt (O), reduced (S) and basic (Z) rates,
 * and it narrows the rate lookup to rates not yet used on the same DUZP. Choosing a rate prefills
 * the remaining amounts, and typing a basis derives the VAT through castkaChanged. Saving checks
 * the totals against the document, writes through the proxy and refreshes list rows. Entries with
 * a source record (CObject_id_Zdroj) switch to a compact layout driven by the rozdil values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYVETO.WinControls;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.LanbeVan.PodvojneUcetnictvi;
using static CYVETO.LanbeVan.SharedClasses.AgEvidenceDPH;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.LanbeVan.Obecne.PodAgendy
{
    public partial class frmPodAgendaEvidenceDPH : frmUlozAPridej, IDetailForm
    {
        private AvLabel lblPoznamka;
        private AvTextBox txtPoznamka;
        /// <summary>
        /// List refreshed after a save. RefreshRow is called on it with the saved id, so the caller
        /// must set it before any save.
        /// </summary>
        public ISeznamSCudlySeVsemaVlastnostma ObjektProRefresh;
        
       

        /// <summary>
        /// Entity being edited. Nacti replaces it with the loaded instance, and save-and-add
        /// replaces it with a fresh one. spoctiZbyva subtracts back its stored
        /// CastkaZaklad/CastkaDPH, and a null stored amount counts as zero.
        /// </summary>
        private cFaDPHZdroj _cFaDPHZdroj;

        private AvLabel lblCastkaZaklad;
        private AvLabel lblZbyva;
        private AvLabel lblDuzp;
        private CiselnikSazbaDPHTyp ciselnikSazbaDPHTyp;
        private AvTextBoxDatum datDUZP;
        private AvTextBoxMoney txtZbyvaZaklad;
        private AvTextBoxMoney txtCastkaZaklad;
        private AvLabel lblCastkaDPH;
        private AvLabel lblZbyva_DPH;
        private AvTextBoxMoney txtZbyvaDPH;
        private AvTextBoxMoney txtCastkaDPH;
        private AvLabel lblTypDane;
        private AvTextBoxMoney txt_Z;
        private AvTextBoxMoney txt_Z_DPH;
        private AvTextBoxMoney txt_S;
        private AvTextBoxMoney txt_O;
        private AvTextBoxMoney txt_S_DPH;
        private AvTextBoxMoney txt_O_DPH;
        private AvLabel lbl_Z_DPH;
        private AvLabel lbl_S_DPH;
        private AvLabel lbl_Z;
        private AvLabel lbl_S;
        private AvLabel lbl_O;
        private AvGroupBox grpZaklad;
        private AvGroupBox grpDPH;
        private AvLabel lbl_O_DPH;
        /// <summary>
        /// Document totals per rate type, with columns typSazby, castka and DPH. Read in Nacti and
        /// consumed by prepoctiCastky.
        /// </summary>
        private DataTable dtCastkyDleSazebDPH;
        /// <summary>
        /// Already evidenced amounts per rate type. Nacti fills it for prepoctiCastky, and
        /// checkControlOthers overwrites it with a query limited to the chosen rate.
        /// </summary>
        private DataTable dtEvidenceDPHSpoctiEvidovanouCastku;
        private AvGroupBox grpSazbaDPH;
        private AvGroupBox grpSazbaZaklad;
        private AvTextBoxMoney txtZbyvaZalohaDPH;
        private AvTextBoxMoney txtZbyvaZalohaZaklad;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Non-cancelled entries with the same DUZP as the document. Their rate ids are excluded
        /// from the lookup in ADD and EDIT.
        /// </summary>
        private DataTable dtEvidovaneDPH = new DataTable();

        private CYVETO.CYVETOFramework.PraAgenda agenda = null;
        /// <summary>
        /// Parent agenda (NadAgenda), left null when there is none. It receives error reports and
        /// the final row refresh after a save.
        /// </summary>
        private CYVETO.CYVETOFramework.PraAgenda m_MainAgenda = null;

        /// <summary>
        /// True while Nacti fills the controls. The amount and rate handlers check it, so that in
        /// EDIT they don't overwrite loaded amounts with derived or prefilled ones.
        /// </summary>
        private bool nacitam = false;
        /// <summary>
        /// Set by checkControlOthers and passed to the proxy Save. It is true only when the
        /// evidenced totals, including this entry, equal the document's basis and VAT exactly.
        /// </summary>
        private bool evidenceDPH = false;

        /// <summary>
        /// Read from the list's current row when an existing entry is loaded, and used for entries
        /// with a source record. rozdilZaloh serves only as a switch: when it is zero, spoctiZbyva
        /// skips the recalculation of these fields.
        /// </summary>
        private decimal rozdilZalohaZaklad = 0;
        private decimal rozdilZalohaDPH = 0;
        private decimal rozdilZaloh = 0;

        private DataForm _dataForm;
        /// <summary>
        /// Parent document data. It must be set before Nacti or a save, because both dereference it
        /// without a null check.
        /// </summary>
        public DataForm DataForm { set { _dataForm = value; } }

        /// <summary>
        /// Raised by the amount handlers with the typed amount, the rate percentage and whether the
        /// basis changed. The constructor subscribes txtCastka_castkaChanged to it.
        /// </summary>
        delegate void afterCastkaChanged(decimal castka,decimal sazba,bool zaklad);
        event afterCastkaChanged castkaChanged;
        void OnCastkaChanged(decimal castka,decimal sazba,bool zaklad) {
            if (castkaChanged != null)
                castkaChanged(castka, sazba, zaklad);
        }

        /// <summary>
        /// Controls exist only after InitializeComponent, so the permission setup, the event
        /// hookups and the lookup settings must follow it.
        /// </summary>
        public frmPodAgendaEvidenceDPH(CYVETO.CYVETOFramework.PraAgenda agenda)
            : base(agenda)
        {
            InitializeComponent();
            base.ClosingForm += new System.ComponentModel.CancelEventHandler(frmPodAgendaEvidenceDPH_ClosingForm);
            castkaChanged += new afterCastkaChanged(txtCastka_castkaChanged);
            NactiPrava();

            this.agenda = agenda;
            if (this.agenda.NadAgenda != null)
                this.m_MainAgenda = this.agenda.NadAgenda;

            if (_cFaDPHZdroj == null)
                _cFaDPHZdroj = new cFaDPHZdroj(CYVETO.CYVETOFramework.Session.Current.ID);

            // The lookup's Aktual flag is on for every operation except OLD.
            if (!this.agenda.Operace.Equals("OLD"))
                ciselnikSazbaDPHTyp.Aktual = true;
            else
                ciselnikSazbaDPHTyp.Aktual = false;

            btnUloz.ItemUloz.Click += new EventHandler(btnUloz_Click);
            btnUloz.ItemUlozAPridej.Click += new EventHandler(btnUlozAPridej_Click);

            ReadLookups();
        }

        /// <summary>
        /// Resets the operation to OLD when the form closes, so the agenda isn't left in ADD or
        /// EDIT.
        /// </summary>
        void frmPodAgendaEvidenceDPH_ClosingForm(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.agenda.Operace = "OLD";
        }

        private bool bDetailOnly = false;
        public bool DetailOnly
        {
            get { return bDetailOnly; }
            set { bDetailOnly = value; }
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
            this.lblPoznamka = new CYVETO.WinControls.Basic.AvLabel();
            this.txtPoznamka = new CYVETO.WinControls.Basic.AvTextBox();
            this.txtCastkaZaklad = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.datDUZP = new CYVETO.WinControls.Basic.AvTextBoxDatum();
            this.lblDuzp = new CYVETO.WinControls.Basic.AvLabel();
            this.lblCastkaZaklad = new CYVETO.WinControls.Basic.AvLabel();
            this.lblZbyva = new CYVETO.WinControls.Basic.AvLabel();
            this.txtZbyvaZaklad = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.txtCastkaDPH = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.lblCastkaDPH = new CYVETO.WinControls.Basic.AvLabel();
            this.txtZbyvaDPH = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.lblZbyva_DPH = new CYVETO.WinControls.Basic.AvLabel();
            this.ciselnikSazbaDPHTyp = new CYVETO.WinControls.Ciselniky.CiselnikSazbaDPHTyp();
            this.lblTypDane = new CYVETO.WinControls.Basic.AvLabel();
            this.txt_O_DPH = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.txt_S_DPH = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.txt_Z_DPH = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.txt_O = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.txt_S = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.txt_Z = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.lbl_O = new CYVETO.WinControls.Basic.AvLabel();
            this.lbl_S = new CYVETO.WinControls.Basic.AvLabel();
            this.lbl_Z = new CYVETO.WinControls.Basic.AvLabel();
            this.lbl_S_DPH = new CYVETO.WinControls.Basic.AvLabel();
            this.lbl_Z_DPH = new CYVETO.WinControls.Basic.AvLabel();
            this.grpZaklad = new CYVETO.WinControls.Basic.AvGroupBox();
            this.txtZbyvaZalohaZaklad = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.grpSazbaZaklad = new CYVETO.WinControls.Basic.AvGroupBox();
            this.grpDPH = new CYVETO.WinControls.Basic.AvGroupBox();
            this.txtZbyvaZalohaDPH = new CYVETO.WinControls.Basic.AvTextBoxMoney();
            this.grpSazbaDPH = new CYVETO.WinControls.Basic.AvGroupBox();
            this.lbl_O_DPH = new CYVETO.WinControls.Basic.AvLabel();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.grpZaklad.SuspendLayout();
            this.grpSazbaZaklad.SuspendLayout();
            this.grpDPH.SuspendLayout();
            this.grpSazbaDPH.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(118, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(243, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 308);
            this.DolniPanel.Size = new System.Drawing.Size(436, 40);
            this.DolniPanel.TabIndex = 1;
            // 
            // HorniPanel
            // 
            this.HorniPanel.BackColor = System.Drawing.SystemColors.Control;
            this.HorniPanel.Controls.Add(this.grpSazbaZaklad);
            this.HorniPanel.Controls.Add(this.grpSazbaDPH);
            this.HorniPanel.Controls.Add(this.lblPoznamka);
            this.HorniPanel.Controls.Add(this.txtPoznamka);
            this.HorniPanel.Controls.Add(this.lblTypDane);
            this.HorniPanel.Controls.Add(this.grpZaklad);
            this.HorniPanel.Controls.Add(this.grpDPH);
            this.HorniPanel.Controls.Add(this.ciselnikSazbaDPHTyp);
            this.HorniPanel.Controls.Add(this.datDUZP);
            this.HorniPanel.Controls.Add(this.lblDuzp);
            this.HorniPanel.Size = new System.Drawing.Size(436, 308);
            this.HorniPanel.TabIndex = 0;
            // 
            // lblPoznamka
            // 
            this.lblPoznamka.GuidProText = "SO.lbl_Popis";
            this.lblPoznamka.Location = new System.Drawing.Point(6, 242);
            this.lblPoznamka.Name = "lblPoznamka";
            this.lblPoznamka.Size = new System.Drawing.Size(60, 13);
            this.lblPoznamka.TabIndex = 16;
            this.lblPoznamka.Text = "Poznámka:";
            // 
            // txtPoznamka
            // 
            this.txtPoznamka.AcceptsReturn = true;
            this.txtPoznamka.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.txtPoznamka.Location = new System.Drawing.Point(89, 242);
            this.txtPoznamka.MaxLength = 256;
            this.txtPoznamka.Multiline = true;
            this.txtPoznamka.Name = "txtPoznamka";
            this.txtPoznamka.NenastavovatNahodnouHodnotu = false;
            this.txtPoznamka.ObjektVyplneneHodnoty = null;
            this.txtPoznamka.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPoznamka.Size = new System.Drawing.Size(339, 54);
            this.txtPoznamka.TabIndex = 5;
            // 
            // txtCastkaZaklad
            // 
            this.txtCastkaZaklad.Enabled = false;
            this.txtCastkaZaklad.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txtCastkaZaklad.IsZeroValid = true;
            this.txtCastkaZaklad.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txtCastkaZaklad.Location = new System.Drawing.Point(86, 19);
            this.txtCastkaZaklad.Name = "txtCastkaZaklad";
            this.txtCastkaZaklad.NenastavovatNahodnouHodnotu = false;
            this.txtCastkaZaklad.ObjektVyplneneHodnoty = null;
            this.txtCastkaZaklad.OddelovacTisicu = " ";
            this.txtCastkaZaklad.Povinne = true;
            this.txtCastkaZaklad.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txtCastkaZaklad.Size = new System.Drawing.Size(100, 20);
            this.txtCastkaZaklad.TabIndex = 0;
            this.txtCastkaZaklad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCastkaZaklad.TextChanged += new System.EventHandler(this.txtCastkaZaklad_TextChanged);
            // 
            // datDUZP
            // 
            this.datDUZP.DalsiWhere = null;
            this.datDUZP.Enabled = false;
            this.datDUZP.Location = new System.Drawing.Point(89, 40);
            this.datDUZP.ModAddParams = false;
            this.datDUZP.Name = "datDUZP";
            this.datDUZP.NenastavovatNahodnouHodnotu = false;
            this.datDUZP.ObjektVyplneneHodnoty = null;
            this.datDUZP.PictureBoxProNevyplneny = null;
            this.datDUZP.Povinne = true;
            this.datDUZP.ReadOnly = false;
            this.datDUZP.Size = new System.Drawing.Size(87, 21);
            this.datDUZP.TabIndex = 1;
            this.datDUZP.VsechnyVyrazy = false;
            // 
            // lblDuzp
            // 
            this.lblDuzp.GuidProText = "SO.lbl_Popis";
            this.lblDuzp.Location = new System.Drawing.Point(15, 40);
            this.lblDuzp.Name = "lblDuzp";
            this.lblDuzp.Size = new System.Drawing.Size(40, 13);
            this.lblDuzp.TabIndex = 14;
            this.lblDuzp.Text = "DUZP:";
            // 
            // lblCastkaZaklad
            // 
            this.lblCastkaZaklad.GuidProText = "SO.lbl_Popis";
            this.lblCastkaZaklad.Location = new System.Drawing.Point(3, 19);
            this.lblCastkaZaklad.Name = "lblCastkaZaklad";
            this.lblCastkaZaklad.Size = new System.Drawing.Size(77, 13);
            this.lblCastkaZaklad.TabIndex = 13;
            this.lblCastkaZaklad.Text = "Částka základ:";
            // 
            // lblZbyva
            // 
            this.lblZbyva.GuidProText = "SO.lbl_Popis";
            this.lblZbyva.Location = new System.Drawing.Point(3, 45);
            this.lblZbyva.Name = "lblZbyva";
            this.lblZbyva.Size = new System.Drawing.Size(77, 13);
            this.lblZbyva.TabIndex = 15;
            this.lblZbyva.Text = "Zbývá celkem:";
            // 
            // txtZbyvaZaklad
            // 
            this.txtZbyvaZaklad.Enabled = false;
            this.txtZbyvaZaklad.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txtZbyvaZaklad.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txtZbyvaZaklad.Location = new System.Drawing.Point(86, 45);
            this.txtZbyvaZaklad.Name = "txtZbyvaZaklad";
            this.txtZbyvaZaklad.NenastavovatNahodnouHodnotu = false;
            this.txtZbyvaZaklad.ObjektVyplneneHodnoty = null;
            this.txtZbyvaZaklad.OddelovacTisicu = " ";
            this.txtZbyvaZaklad.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txtZbyvaZaklad.Size = new System.Drawing.Size(100, 20);
            this.txtZbyvaZaklad.TabIndex = 1;
            this.txtZbyvaZaklad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCastkaDPH
            // 
            this.txtCastkaDPH.Enabled = false;
            this.txtCastkaDPH.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txtCastkaDPH.IsZeroValid = true;
            this.txtCastkaDPH.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txtCastkaDPH.Location = new System.Drawing.Point(82, 19);
            this.txtCastkaDPH.Name = "txtCastkaDPH";
            this.txtCastkaDPH.NenastavovatNahodnouHodnotu = false;
            this.txtCastkaDPH.ObjektVyplneneHodnoty = null;
            this.txtCastkaDPH.OddelovacTisicu = " ";
            this.txtCastkaDPH.Povinne = true;
            this.txtCastkaDPH.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txtCastkaDPH.Size = new System.Drawing.Size(100, 20);
            this.txtCastkaDPH.TabIndex = 0;
            this.txtCastkaDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCastkaDPH.TextChanged += new System.EventHandler(this.txtCastkaDPH_TextChanged);
            // 
            // lblCastkaDPH
            // 
            this.lblCastkaDPH.GuidProText = "SO.lbl_Popis";
            this.lblCastkaDPH.Location = new System.Drawing.Point(7, 19);
            this.lblCastkaDPH.Name = "lblCastkaDPH";
            this.lblCastkaDPH.Size = new System.Drawing.Size(69, 13);
            this.lblCastkaDPH.TabIndex = 18;
            this.lblCastkaDPH.Text = "Částka DPH:";
            // 
            // txtZbyvaDPH
            // 
            this.txtZbyvaDPH.Enabled = false;
            this.txtZbyvaDPH.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txtZbyvaDPH.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txtZbyvaDPH.Location = new System.Drawing.Point(82, 45);
            this.txtZbyvaDPH.Name = "txtZbyvaDPH";
            this.txtZbyvaDPH.NenastavovatNahodnouHodnotu = false;
            this.txtZbyvaDPH.ObjektVyplneneHodnoty = null;
            this.txtZbyvaDPH.OddelovacTisicu = " ";
            this.txtZbyvaDPH.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txtZbyvaDPH.Size = new System.Drawing.Size(100, 20);
            this.txtZbyvaDPH.TabIndex = 1;
            this.txtZbyvaDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblZbyva_DPH
            // 
            this.lblZbyva_DPH.AutoSize = false;
            this.lblZbyva_DPH.GuidProText = "SO.lbl_Popis";
            this.lblZbyva_DPH.Location = new System.Drawing.Point(2, 45);
            this.lblZbyva_DPH.Name = "lblZbyva_DPH";
            this.lblZbyva_DPH.Size = new System.Drawing.Size(77, 13);
            this.lblZbyva_DPH.TabIndex = 20;
            this.lblZbyva_DPH.Text = "Zbývá celkem:";
            this.lblZbyva_DPH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ciselnikSazbaDPHTyp
            // 
            this.ciselnikSazbaDPHTyp.DalsiWhere = null;
            this.ciselnikSazbaDPHTyp.Display = "";
            this.ciselnikSazbaDPHTyp.DisplayWidth = 80;
            this.ciselnikSazbaDPHTyp.FillText = true;
            this.ciselnikSazbaDPHTyp.JsemVeFiltru = false;
            this.ciselnikSazbaDPHTyp.Key = null;
            this.ciselnikSazbaDPHTyp.Location = new System.Drawing.Point(89, 16);
            this.ciselnikSazbaDPHTyp.MaxLength = 32767;
            this.ciselnikSazbaDPHTyp.ModAddParams = false;
            this.ciselnikSazbaDPHTyp.MultiCiselnikVSestave = null;
            this.ciselnikSazbaDPHTyp.Name = "ciselnikSazbaDPHTyp";
            this.ciselnikSazbaDPHTyp.NenastavovatNahodnouHodnotu = false;
            this.ciselnikSazbaDPHTyp.ObjektVyplneneHodnoty = null;
            this.ciselnikSazbaDPHTyp.ParametryProAgendu = null;
            this.ciselnikSazbaDPHTyp.PictureBoxProNevyplneny = null;
            this.ciselnikSazbaDPHTyp.PolozkaContextMenu = null;
            this.ciselnikSazbaDPHTyp.Povinne = true;
            this.ciselnikSazbaDPHTyp.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
            this.ciselnikSazbaDPHTyp.Size = new System.Drawing.Size(313, 24);
            this.ciselnikSazbaDPHTyp.TabIndex = 0;
            this.ciselnikSazbaDPHTyp.VsechnyVyrazy = false;
            this.ciselnikSazbaDPHTyp.Where = null;
            this.ciselnikSazbaDPHTyp.WHEre = null;
            this.ciselnikSazbaDPHTyp.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.ciselnikSazbaDPHTyp_AfterKeyChangeEvent);
            // 
            // lblTypDane
            // 
            this.lblTypDane.GuidProText = "";
            this.lblTypDane.Location = new System.Drawing.Point(15, 16);
            this.lblTypDane.Name = "lblTypDane";
            this.lblTypDane.Size = new System.Drawing.Size(55, 13);
            this.lblTypDane.TabIndex = 12;
            this.lblTypDane.Text = "Typ daně:";
            // 
            // txt_O_DPH
            // 
            this.txt_O_DPH.Enabled = false;
            this.txt_O_DPH.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txt_O_DPH.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txt_O_DPH.Location = new System.Drawing.Point(82, 19);
            this.txt_O_DPH.Name = "txt_O_DPH";
            this.txt_O_DPH.NenastavovatNahodnouHodnotu = false;
            this.txt_O_DPH.ObjektVyplneneHodnoty = null;
            this.txt_O_DPH.OddelovacTisicu = " ";
            this.txt_O_DPH.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txt_O_DPH.Size = new System.Drawing.Size(100, 20);
            this.txt_O_DPH.TabIndex = 2;
            this.txt_O_DPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt_S_DPH
            // 
            this.txt_S_DPH.Enabled = false;
            this.txt_S_DPH.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txt_S_DPH.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txt_S_DPH.Location = new System.Drawing.Point(82, 45);
            this.txt_S_DPH.Name = "txt_S_DPH";
            this.txt_S_DPH.NenastavovatNahodnouHodnotu = false;
            this.txt_S_DPH.ObjektVyplneneHodnoty = null;
            this.txt_S_DPH.OddelovacTisicu = " ";
            this.txt_S_DPH.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txt_S_DPH.Size = new System.Drawing.Size(100, 20);
            this.txt_S_DPH.TabIndex = 3;
            this.txt_S_DPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt_Z_DPH
            // 
            this.txt_Z_DPH.Enabled = false;
            this.txt_Z_DPH.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txt_Z_DPH.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txt_Z_DPH.Location = new System.Drawing.Point(82, 71);
            this.txt_Z_DPH.Name = "txt_Z_DPH";
            this.txt_Z_DPH.NenastavovatNahodnouHodnotu = false;
            this.txt_Z_DPH.ObjektVyplneneHodnoty = null;
            this.txt_Z_DPH.OddelovacTisicu = " ";
            this.txt_Z_DPH.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txt_Z_DPH.Size = new System.Drawing.Size(100, 20);
            this.txt_Z_DPH.TabIndex = 4;
            this.txt_Z_DPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt_O
            // 
            this.txt_O.Enabled = false;
            this.txt_O.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txt_O.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txt_O.Location = new System.Drawing.Point(84, 19);
            this.txt_O.Name = "txt_O";
            this.txt_O.NenastavovatNahodnouHodnotu = false;
            this.txt_O.ObjektVyplneneHodnoty = null;
            this.txt_O.OddelovacTisicu = " ";
            this.txt_O.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txt_O.Size = new System.Drawing.Size(100, 20);
            this.txt_O.TabIndex = 2;
            this.txt_O.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt_S
            // 
            this.txt_S.Enabled = false;
            this.txt_S.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txt_S.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txt_S.Location = new System.Drawing.Point(84, 45);
            this.txt_S.Name = "txt_S";
            this.txt_S.NenastavovatNahodnouHodnotu = false;
            this.txt_S.ObjektVyplneneHodnoty = null;
            this.txt_S.OddelovacTisicu = " ";
            this.txt_S.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txt_S.Size = new System.Drawing.Size(100, 20);
            this.txt_S.TabIndex = 3;
            this.txt_S.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt_Z
            // 
            this.txt_Z.Enabled = false;
            this.txt_Z.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txt_Z.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txt_Z.Location = new System.Drawing.Point(84, 71);
            this.txt_Z.Name = "txt_Z";
            this.txt_Z.NenastavovatNahodnouHodnotu = false;
            this.txt_Z.ObjektVyplneneHodnoty = null;
            this.txt_Z.OddelovacTisicu = " ";
            this.txt_Z.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txt_Z.Size = new System.Drawing.Size(100, 20);
            this.txt_Z.TabIndex = 4;
            this.txt_Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_O
            // 
            this.lbl_O.GuidProText = "SO.lbl_Popis";
            this.lbl_O.Location = new System.Drawing.Point(1, 19);
            this.lbl_O.Name = "lbl_O";
            this.lbl_O.Size = new System.Drawing.Size(70, 13);
            this.lbl_O.TabIndex = 16;
            this.lbl_O.Text = "Osvobozeno:";
            // 
            // lbl_S
            // 
            this.lbl_S.GuidProText = "SO.lbl_Popis";
            this.lbl_S.Location = new System.Drawing.Point(1, 44);
            this.lbl_S.Name = "lbl_S";
            this.lbl_S.Size = new System.Drawing.Size(50, 13);
            this.lbl_S.TabIndex = 16;
            this.lbl_S.Text = "Snížená:";
            // 
            // lbl_Z
            // 
            this.lbl_Z.GuidProText = "SO.lbl_Popis";
            this.lbl_Z.Location = new System.Drawing.Point(1, 70);
            this.lbl_Z.Name = "lbl_Z";
            this.lbl_Z.Size = new System.Drawing.Size(53, 13);
            this.lbl_Z.TabIndex = 16;
            this.lbl_Z.Text = "Základní:";
            // 
            // lbl_S_DPH
            // 
            this.lbl_S_DPH.GuidProText = "SO.lbl_Popis";
            this.lbl_S_DPH.Location = new System.Drawing.Point(6, 45);
            this.lbl_S_DPH.Name = "lbl_S_DPH";
            this.lbl_S_DPH.Size = new System.Drawing.Size(50, 13);
            this.lbl_S_DPH.TabIndex = 16;
            this.lbl_S_DPH.Text = "Snížená:";
            // 
            // lbl_Z_DPH
            // 
            this.lbl_Z_DPH.GuidProText = "SO.lbl_Popis";
            this.lbl_Z_DPH.Location = new System.Drawing.Point(6, 71);
            this.lbl_Z_DPH.Name = "lbl_Z_DPH";
            this.lbl_Z_DPH.Size = new System.Drawing.Size(53, 13);
            this.lbl_Z_DPH.TabIndex = 16;
            this.lbl_Z_DPH.Text = "Základní:";
            // 
            // grpZaklad
            // 
            this.grpZaklad.Controls.Add(this.lblCastkaZaklad);
            this.grpZaklad.Controls.Add(this.lblZbyva);
            this.grpZaklad.Controls.Add(this.txtCastkaZaklad);
            this.grpZaklad.Controls.Add(this.txtZbyvaZalohaZaklad);
            this.grpZaklad.Controls.Add(this.txtZbyvaZaklad);
            this.grpZaklad.Location = new System.Drawing.Point(3, 67);
            this.grpZaklad.Name = "grpZaklad";
            this.grpZaklad.Size = new System.Drawing.Size(211, 73);
            this.grpZaklad.TabIndex = 0;
            this.grpZaklad.TabStop = false;
            this.grpZaklad.Text = "Základ na dokladu";
            // 
            // txtZbyvaZalohaZaklad
            // 
            this.txtZbyvaZalohaZaklad.BackColor = System.Drawing.SystemColors.Window;
            this.txtZbyvaZalohaZaklad.Enabled = false;
            this.txtZbyvaZalohaZaklad.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txtZbyvaZalohaZaklad.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txtZbyvaZalohaZaklad.Location = new System.Drawing.Point(86, 45);
            this.txtZbyvaZalohaZaklad.Name = "txtZbyvaZalohaZaklad";
            this.txtZbyvaZalohaZaklad.NenastavovatNahodnouHodnotu = false;
            this.txtZbyvaZalohaZaklad.ObjektVyplneneHodnoty = null;
            this.txtZbyvaZalohaZaklad.OddelovacTisicu = " ";
            this.txtZbyvaZalohaZaklad.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txtZbyvaZalohaZaklad.Size = new System.Drawing.Size(100, 20);
            this.txtZbyvaZalohaZaklad.TabIndex = 25;
            this.txtZbyvaZalohaZaklad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grpSazbaZaklad
            // 
            this.grpSazbaZaklad.Controls.Add(this.txt_O);
            this.grpSazbaZaklad.Controls.Add(this.lbl_O);
            this.grpSazbaZaklad.Controls.Add(this.lbl_S);
            this.grpSazbaZaklad.Controls.Add(this.txt_S);
            this.grpSazbaZaklad.Controls.Add(this.lbl_Z);
            this.grpSazbaZaklad.Controls.Add(this.txt_Z);
            this.grpSazbaZaklad.Location = new System.Drawing.Point(3, 136);
            this.grpSazbaZaklad.Name = "grpSazbaZaklad";
            this.grpSazbaZaklad.Size = new System.Drawing.Size(211, 99);
            this.grpSazbaZaklad.TabIndex = 22;
            this.grpSazbaZaklad.TabStop = false;
            this.grpSazbaZaklad.Text = "Sazba";
            // 
            // grpDPH
            // 
            this.grpDPH.Controls.Add(this.lblCastkaDPH);
            this.grpDPH.Controls.Add(this.txtCastkaDPH);
            this.grpDPH.Controls.Add(this.txtZbyvaZalohaDPH);
            this.grpDPH.Controls.Add(this.txtZbyvaDPH);
            this.grpDPH.Controls.Add(this.lblZbyva_DPH);
            this.grpDPH.Location = new System.Drawing.Point(220, 67);
            this.grpDPH.Name = "grpDPH";
            this.grpDPH.Size = new System.Drawing.Size(208, 73);
            this.grpDPH.TabIndex = 3;
            this.grpDPH.TabStop = false;
            this.grpDPH.Text = "DPH na dokladu";
            // 
            // txtZbyvaZalohaDPH
            // 
            this.txtZbyvaZalohaDPH.BackColor = System.Drawing.SystemColors.Window;
            this.txtZbyvaZalohaDPH.Enabled = false;
            this.txtZbyvaZalohaDPH.ErrorMessageProNevyplneny = "Některé povinné položky jsou špatně či neúplně vyplněny.";
            this.txtZbyvaZalohaDPH.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.kladneIZaporne;
            this.txtZbyvaZalohaDPH.Location = new System.Drawing.Point(82, 45);
            this.txtZbyvaZalohaDPH.Name = "txtZbyvaZalohaDPH";
            this.txtZbyvaZalohaDPH.NenastavovatNahodnouHodnotu = false;
            this.txtZbyvaZalohaDPH.ObjektVyplneneHodnoty = null;
            this.txtZbyvaZalohaDPH.OddelovacTisicu = " ";
            this.txtZbyvaZalohaDPH.RozsahHodnot = CYVETO.WinControls.Basic.AvTextBoxMoney.KladneZaporneOboji.kladneIZaporne;
            this.txtZbyvaZalohaDPH.Size = new System.Drawing.Size(100, 20);
            this.txtZbyvaZalohaDPH.TabIndex = 25;
            this.txtZbyvaZalohaDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grpSazbaDPH
            // 
            this.grpSazbaDPH.Controls.Add(this.lbl_S_DPH);
            this.grpSazbaDPH.Controls.Add(this.txt_O_DPH);
            this.grpSazbaDPH.Controls.Add(this.lbl_Z_DPH);
            this.grpSazbaDPH.Controls.Add(this.lbl_O_DPH);
            this.grpSazbaDPH.Controls.Add(this.txt_Z_DPH);
            this.grpSazbaDPH.Controls.Add(this.txt_S_DPH);
            this.grpSazbaDPH.Location = new System.Drawing.Point(220, 136);
            this.grpSazbaDPH.Name = "grpSazbaDPH";
            this.grpSazbaDPH.Size = new System.Drawing.Size(208, 99);
            this.grpSazbaDPH.TabIndex = 23;
            this.grpSazbaDPH.TabStop = false;
            this.grpSazbaDPH.Text = "Sazba";
            // 
            // lbl_O_DPH
            // 
            this.lbl_O_DPH.GuidProText = "SO.lbl_Popis";
            this.lbl_O_DPH.Location = new System.Drawing.Point(6, 22);
            this.lbl_O_DPH.Name = "lbl_O_DPH";
            this.lbl_O_DPH.Size = new System.Drawing.Size(70, 13);
            this.lbl_O_DPH.TabIndex = 16;
            this.lbl_O_DPH.Text = "Osvobozeno:";
            // 
            // frmPodAgendaEvidenceDPH
            // 
            this.NadpisNadForm = "Evidence DPH";
            this.Name = "frmPodAgendaEvidenceDPH";
            this.Size = new System.Drawing.Size(436, 348);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.HorniPanel.PerformLayout();
            this.grpZaklad.ResumeLayout(false);
            this.grpZaklad.PerformLayout();
            this.grpSazbaZaklad.ResumeLayout(false);
            this.grpSazbaZaklad.PerformLayout();
            this.grpDPH.ResumeLayout(false);
            this.grpDPH.PerformLayout();
            this.grpSazbaDPH.ResumeLayout(false);
            this.grpSazbaDPH.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        #region IDetailForm Members

        /// <summary>
        /// Loads in three stages. First come the document totals and remaining amounts per rate.
        /// Next comes the entry itself, or only the document's DUZP for a new one. Last, in ADD or
        /// EDIT, the lookup filter is built. nacitam is held true while the controls are filled.
        /// Failures are reported through CYVETOErrors rather than thrown to the caller.
        /// </summary>
        public void Nacti(string uid, System.Data.DataRow dr)
        {
            #region nastaveni rozepsani
            try
            {
                nacitam = true;
                // Starts in the full layout. It switches to the compact one below once the loaded
                // entry turns out to have a source record.
                upravFormDleTypu(false);
                #region Prvni nacteni tabulek pro nacitani castek, ktere se mohou pouzit pri prvnim vlozeni
                Hashtable hash = new Hashtable();

                hash.Add("cObject_id", _dataForm.CObject_id.ToString());
                hash.Add("cObject_name", _dataForm.TypDokladu.ToString());

                try
                {
                    dtCastkyDleSazebDPH = cBaseDataCommunication.VratTabulkuZSQL("cEvidenceDPHSpoctiDleSazbyDPH", CYVETO.CYVETOFramework.Session.Current.ID, null, hash);

                    // duzp is added only after the first query. So the totals query receives just
                    // the object id and name, while the evidenced-amount query is limited to the
                    // document's DUZP.
                    hash.Add("duzp", UserFunction.DateTimeFormat(Convert.ToDateTime(_dataForm.Duzp.ToString()), "RRRR.MM.DD"));
                    dtEvidenceDPHSpoctiEvidovanouCastku = cBaseDataCommunication.VratTabulkuZSQL("cEvidenceDPHSpoctiEvidovanouCastku", CYVETO.CYVETOFramework.Session.Current.ID, null, hash);
                    // Objekty pro nastaveni castek
                    prepoctiCastky();
                }
                catch (Exception e1)
                {
                    CYVETOErrors.UserErrors(e1, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName,m_MainAgenda);
                    return;
                }
                #endregion

                #region Nacteni zaznamu z zakladni tabulky
                // A new entry takes only the document's DUZP; its amounts wait for a rate to be
                // chosen.
                if (string.IsNullOrEmpty(uid) && agenda.Operace.Equals("ADD"))
                {
                    upravFormDleTypu(false);
                    datDUZP.Datum = _dataForm.Duzp;
                }
                else
                {
                    // Replaces the entity with the one loaded by uid. A non-null CObject_id_Zdroj
                    // selects the compact layout.
                    _cFaDPHZdroj = (cFaDPHZdroj) _cFaDPHZdroj.ClientLoad(uid);
                    upravFormDleTypu(!_cFaDPHZdroj.CObject_id_Zdroj.IsNull);
                    
                    // These columns must hold parsable decimals. An empty value makes
                    // decimal.Parse throw, and the outer catch then reports it.
                    rozdilZaloh = decimal.Parse(((ISeznamSCudly)agenda.Seznam).CurrentDataRow["rozdilZaloh"].ToString());
                    rozdilZalohaZaklad = decimal.Parse(((ISeznamSCudly)agenda.Seznam).CurrentDataRow["rozdilZaklad"].ToString());
                    rozdilZalohaDPH = decimal.Parse(((ISeznamSCudly)agenda.Seznam).CurrentDataRow["rozdilDPH"].ToString());
                    // The entry's own rate id is OR-ed in front of any existing filter, so its
                    // stored rate can match even when that filter would exclude it. The ADD/EDIT
                    // block below appends more conditions with and.
                    string filter = string.IsNullOrEmpty(ciselnikSazbaDPHTyp.CurrentDataView.RowFilter) ? "" : " or " +  ciselnikSazbaDPHTyp.CurrentDataView.RowFilter;
                    ciselnikSazbaDPHTyp.CurrentDataView.RowFilter = " id='" + _cFaDPHZdroj.CSazbaDPHTyp_id.ToString() + "'"  + filter;
                    ciselnikSazbaDPHTyp.Key = _cFaDPHZdroj.CSazbaDPHTyp_id.ToString();

                    // If setting Hodnota raises TextChanged, the handlers see nacitam true. In
                    // EDIT they then only recompute remaining values and derive no VAT.
                    txtCastkaZaklad.Hodnota = _cFaDPHZdroj.CastkaZaklad;
                    txtCastkaDPH.Hodnota = _cFaDPHZdroj.CastkaDPH;
                    txtPoznamka.Text = _cFaDPHZdroj.Poznamka.ToString();
                    datDUZP.Datum = _cFaDPHZdroj.Duzp;

                    // Nastaveni obdobi
                    _dataForm.Obdobi = _cFaDPHZdroj.ObdobiDPH;

                    // Prepocteni zbyvajicich hodnot z povodni castky
                    spoctiZbyva(true);
                    spoctiZbyva(false);


                }
                #endregion

                #region operace ADD a EDIT
                // Filtr sazeb DPH na sazby ktere nejsou jeste pouzity
                if (agenda.Operace.Equals("ADD") || agenda.Operace.Equals("EDIT"))
                {
                    if (!hash.ContainsKey("cObject_name"))
                        hash.Add("cObject_name", _dataForm.TypDokladu.ToString());
                    // duzp is dropped from the parameters because the date is matched in the WHERE
                    // text. That text compares CONVERT style 102 (yyyy.mm.dd) with the document
                    // DUZP formatted as RRRR.MM.DD, and it excludes storno rows.
                    if (hash.ContainsKey("duzp"))
                        hash.Remove("duzp");
                    try
                    {
                        dtEvidovaneDPH = cBaseDataCommunication.VratTabulkuZSQL("cFaDPHZdrojAgenda", CYVETO.CYVETOFramework.Session.Current.ID, "DPH_Z.[storno]=0 and CONVERT ( varchar(30) ,DPH_Z.[duzp],102 )='" + UserFunction.DateTimeFormat(Convert.ToDateTime(_dataForm.Duzp.ToString()), "RRRR.MM.DD") + "'", hash);
                    }
                    catch (Exception e1)
                    {
                        CYVETOErrors.UserErrors(e1, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName,m_MainAgenda);
                        return;
                    }
                    string filter = "";
                    // Builds id<>'x' clauses joined with and, one for each rate already used on
                    // this DUZP. In EDIT the entry's own rate is skipped so it stays selectable.
                    // Example: rates A and B are used and the B entry is being edited, giving
                    // id<>'A'.
                    foreach (DataRow dr1 in dtEvidovaneDPH.Rows)
                    {
                        if (agenda.Operace.Equals("EDIT"))
                        {
                            if (dr1["cSazbaDPHTyp_id"].ToString().ToLower().Equals(_cFaDPHZdroj.CSazbaDPHTyp_id.ToString().ToLower()))
                                continue;
                        }
                        if (string.IsNullOrEmpty(filter))
                            filter = "id<>'" + dr1["cSazbaDPHTyp_id"].ToString() + "'";
                        else
                            filter = filter + " and id<>'" + dr1["cSazbaDPHTyp_id"].ToString() + "'";

                    }
                    // The new clauses are appended with and only when something was excluded; an
                    // empty current filter takes them without a connector.
                    if (!string.IsNullOrEmpty(filter))
                        ciselnikSazbaDPHTyp.CurrentDataView.RowFilter += string.IsNullOrEmpty(ciselnikSazbaDPHTyp.CurrentDataView.RowFilter) ? filter : " and " + filter;

                    // Received documents (PrijatyDoklad) see only rates with vstup=1; all other
                    // document types see vstup=0.
                    if (_dataForm.TypDane.Equals(TypDane.PrijatyDoklad))
                        ciselnikSazbaDPHTyp.CurrentDataView.RowFilter += string.IsNullOrEmpty(ciselnikSazbaDPHTyp.CurrentDataView.RowFilter) ? "vstup=1" : " and vstup=1";
                    else
                        ciselnikSazbaDPHTyp.CurrentDataView.RowFilter += string.IsNullOrEmpty(ciselnikSazbaDPHTyp.CurrentDataView.RowFilter) ? "vstup=0" : " and vstup=0";
                }
                #endregion

                nacitam = false;
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex,CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName,m_MainAgenda);
            }
            #endregion
        }

        /// <summary>
        /// With zaloha false it shows the full layout: remaining per rate, the O/S/Z groups and the
        /// note, at height 348. With zaloha true it shows the compact one at height 184: the
        /// rozdil-based remaining fields, with the rate groups and note hidden and the rate lookup
        /// disabled. The true branch writes the rozdil values held at the time of the call.
        /// </summary>
        private void upravFormDleTypu(bool zaloha)
        {
            if (!zaloha)
            {
                txtZbyvaZalohaZaklad.Visible = false;
                txtZbyvaZalohaDPH.Visible = false;
                txtZbyvaZaklad.Visible = true;
                txtZbyvaDPH.Visible = true;
                grpSazbaZaklad.Visible = true;
                grpSazbaDPH.Visible = true;
                lblPoznamka.Visible = true;
                txtPoznamka.Visible = true;
                this.Height = 348;
            }
            else
            {
                txtZbyvaZalohaZaklad.Hodnota = rozdilZalohaZaklad;
                txtZbyvaZalohaDPH.Hodnota = rozdilZalohaDPH;
                txtZbyvaZalohaZaklad.Visible = true;
                txtZbyvaZalohaDPH.Visible = true;
                txtZbyvaZaklad.Visible = false;
                txtZbyvaDPH.Visible = false;
                ciselnikSazbaDPHTyp.Enabled = false;
                grpSazbaZaklad.Visible = false;
                grpSazbaDPH.Visible = false;
                lblPoznamka.Visible = false;
                txtPoznamka.Visible = false;
                this.Height = 184;
            }

        }

        /// <summary>
        /// Overload that forwards to Nacti with no data row.
        /// </summary>
        public void Nacti(string uid)
        {
            Nacti(uid, null);
        }

        /// <summary>
        /// The permission keys must be assigned before CheckSecurity evaluates them.
        /// </summary>
        public void NactiPrava()
        {
            this.txtCastkaZaklad.GuidProPravo = "cFaDPHZdroj_castkaZaklad";
            this.txtCastkaDPH.GuidProPravo = "cFaDPHZdroj_castkaDPH";
            this.txtPoznamka.GuidProPravo = "cFaDPHZdroj_poznamka";
            this.datDUZP.GuidProPravo = "cFaDPHZdroj_duzp";
            this.ciselnikSazbaDPHTyp.GuidProPravo = "cFaDPHZdroj_cSazbaDPHTyp_id";

            this.CheckSecurity();
        }


        #endregion

        #region Ulozeni dat do databaze
        /// <summary>
        /// Procedura pro ulozeni dat do databazoveho serveru
        /// </summary>
        /// <returns></returns>
        private bool saveForm() {
            // CheckControl validates the controls first. checkControlOthers must run before Save
            // because, besides validating the totals, it sets evidenceDPH, which Save receives.
            if (this.CheckControl())
            {
                // Kontrola castek na zbyvajici castku a evidovane castky
                if (!checkControlOthers())
                    return false;

                // Only a new entry gets its document link, object name, period, type and
                // storno=false; an existing entry keeps its own.
                if (agenda.Operace.Equals("ADD"))
                {
                    _cFaDPHZdroj.CObject_id = _dataForm.CObject_id;
                    _cFaDPHZdroj.CObject_Name = _dataForm.TypDokladu.ToString();
                    _cFaDPHZdroj.ObdobiDPH = _dataForm.Obdobi;
                    _cFaDPHZdroj.TypDokladu = _dataForm.Typ;
                    _cFaDPHZdroj.Storno = false;
                }

                _cFaDPHZdroj.CastkaZaklad = txtCastkaZaklad.Hodnota;
                _cFaDPHZdroj.CastkaDPH = txtCastkaDPH.Hodnota;
                _cFaDPHZdroj.Poznamka = txtPoznamka.Text;
                _cFaDPHZdroj.Duzp = datDUZP.Datum;

                _cFaDPHZdroj.CSazbaDPHTyp_id = ciselnikSazbaDPHTyp.Key;

                string guid = null;
                try
                {
                    // The proxy returns the saved entry's id, which the refreshes below use. A
                    // failure is reported and the form stays open.
                    guid = cFaDPHZdrojSingl_Proxy.Save(_cFaDPHZdroj,evidenceDPH);
                }
                catch (Exception ex)
                {
                    CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, m_MainAgenda);
                    return false;
                }

                // The operation returns to OLD before refreshing. An entry without a source record
                // refreshes only its own row. Otherwise the other list rows with the same
                // CObject_id_Zdroj are refreshed first and the saved row last, and after either
                // path the main agenda's current row is refreshed.
                agenda.Operace = "OLD";

                // Refresh radku, ktery byl aktualizovany
                if(_cFaDPHZdroj.CObject_id_Zdroj.IsNull)
                    ObjektProRefresh.RefreshRow(guid);
                else
                {
                    
                    // Rows sharing the source record, excluding the saved one, which is refreshed
                    // separately afterwards.
                    DataRow[] dra = ((ISeznamSCudly)agenda.Seznam).GetDataTable().Select("cObject_id_Zdroj='" + _cFaDPHZdroj.CObject_id_Zdroj.ToString() + "' and id <>'" + guid + "'");
                    foreach (DataRow dr in dra)
                        ObjektProRefresh.RefreshRow(dr["id"].ToString());
                    
                    ObjektProRefresh.RefreshRow(guid);
                }
				((ISeznamSCudly)m_MainAgenda.Seznam).RefreshRow(((ISeznamSCudly)m_MainAgenda.Seznam).CurrentDataRow["id"].ToString());

                return true;
            }
            else
                return false;
        }
        #endregion


        /// <summary>
        /// Clears the typed and remaining amounts. The per-rate breakdown is cleared only when
        /// vypocetneCastkySazeb is true, so changing the rate keeps the totals loaded by Nacti.
        /// </summary>
        private void clearForm(bool vypocetneCastkySazeb)
        {
            txtCastkaZaklad.Text = null;
            txtCastkaDPH.Text = null;
            txtZbyvaZaklad.Text = null;
            txtZbyvaDPH.Text = null;
            if (vypocetneCastkySazeb)
            {
                txt_O.Text = null;
                txt_O_DPH.Text = null;
                txt_S.Text = null;
                txt_S_DPH.Text = null;
                txt_Z.Text = null;
                txt_Z_DPH.Text = null;
            }

        }

        /// <summary>
        /// The operation is set to OLD before the key is cleared. If the key change raises
        /// ciselnikSazbaDPHTyp_AfterKeyChangeEvent, the handler then skips its ADD/EDIT branches.
        /// </summary>
        public void ClearForm()
        {
            this.agenda.Operace = "OLD";
            ciselnikSazbaDPHTyp.Key = null;
            txtPoznamka.Text = null;
            datDUZP.Text = null;
            clearForm(true);

        }

        #region Ovladani tlacitek
        private void btnUloz_Click(object sender, System.EventArgs e)
        {
            if (saveForm())
                Thisform.Close();
        }
        /// <summary>
        /// After a successful save it resets the form, starts a fresh entity in ADD and reruns
        /// Nacti. The remaining amounts are thereby reloaded from the server and include the entry
        /// just saved.
        /// </summary>
        private void btnUlozAPridej_Click(object sender, System.EventArgs e)
        {
            if (saveForm())
            {
                ClearForm();
                _cFaDPHZdroj = new cFaDPHZdroj(Session.Current.ID);

                this.NadpisNadForm = "Evidence DPH - " + m_MainAgenda.NadpisNadAgendou + " " + _dataForm.CisloDokladu.ToString() + " - nový záznam";
                this.agenda.Operace = "ADD";
                Nacti(null,null);
            }
        }
        #endregion


        /// <summary>
        /// In ADD and EDIT the amount boxes are enabled only while a rate is chosen.
        /// </summary>
        private void ciselnikSazbaDPHTyp_AfterKeyChangeEvent(object sender, string newKey)
        {
            if (this.agenda.Operace.Equals("ADD") || this.agenda.Operace.Equals("EDIT"))
                txtCastkaDPH.Enabled = txtCastkaZaklad.Enabled = !string.IsNullOrEmpty(newKey);

            if (string.IsNullOrEmpty(newKey))
            {
                // With no rate chosen, the amounts and remaining fields are cleared and the
                // per-rate breakdown is kept.
                clearForm(false);
            }
            else
            {
                if (this.agenda.Operace.Equals("ADD") || this.agenda.Operace.Equals("EDIT"))
                {
                    // Highlighting and background are reset on all six breakdown fields before the
                    // chosen rate's pair is highlighted.
                    txt_Z_DPH.Zvyraznit = txt_Z.Zvyraznit = txt_S_DPH.Zvyraznit = txt_S.Zvyraznit = txt_O_DPH.Zvyraznit = txt_O.Zvyraznit = false;
                    txt_Z_DPH.BackColor = txt_Z.BackColor = txt_S_DPH.BackColor = txt_S.BackColor = txt_O_DPH.BackColor = txt_O.BackColor = SystemColors.Control;
                }
                // Spocteni castek podle zvolene sazby
                decimal castka = 0;
                decimal DPH = 0;
                // A typSazby other than O, S or Z leaves castka and DPH at zero, so the prefill
                // below writes zeros.
                if (ciselnikSazbaDPHTyp.CurrentDataRow["typSazby"].ToString() == "O")
                {
                    castka = txt_O.Hodnota.ToDecimal();
                    DPH = txt_O_DPH.Hodnota.ToDecimal();
                    if (this.agenda.Operace.Equals("ADD") || this.agenda.Operace.Equals("EDIT"))
                        txt_O_DPH.Zvyraznit = txt_O.Zvyraznit = true;
                }
                else if (ciselnikSazbaDPHTyp.CurrentDataRow["typSazby"].ToString() == "S")
                {
                    castka = txt_S.Hodnota.ToDecimal();
                    DPH = txt_S_DPH.Hodnota.ToDecimal();
                    if (this.agenda.Operace.Equals("ADD") || this.agenda.Operace.Equals("EDIT"))
                        txt_S_DPH.Zvyraznit = txt_S.Zvyraznit = true;
                }
                else if (ciselnikSazbaDPHTyp.CurrentDataRow["typSazby"].ToString() == "Z")
                {
                    castka = txt_Z.Hodnota.ToDecimal();
                    DPH = txt_Z_DPH.Hodnota.ToDecimal();
                    if (this.agenda.Operace.Equals("ADD") || this.agenda.Operace.Equals("EDIT"))
                        txt_Z_DPH.Zvyraznit = txt_Z.Zvyraznit = true;
                }
                if (this.agenda.Operace.Equals("ADD") || this.agenda.Operace.Equals("EDIT"))
                {
                    // Prefills with the remaining amounts in ADD, or in EDIT when the user changes
                    // the rate outside Nacti. Example: remaining Z amounts of 1000 and 210 fill
                    // the boxes with 1000 and 210. If setting the basis derives a VAT from the
                    // rate through TextChanged, the next line overwrites it with the remaining
                    // VAT.
                    if (this.agenda.Operace.Equals("ADD") || !nacitam)
                    {
                        txtCastkaZaklad.Hodnota = castka;
                        txtCastkaDPH.Hodnota = DPH;
                    }
                }
            }
 
        }

        /// <summary>
        /// Updates the remaining basis first. Then, in ADD or in EDIT outside Nacti, it requests a
        /// VAT derived from the basis. This happens only for a chosen, non-zero rate, so with a
        /// zero rate the VAT box keeps what was typed.
        /// </summary>
        private void txtCastkaZaklad_TextChanged(object sender, EventArgs e)
        {
            spoctiZbyva(true);
            if (agenda.Operace.Equals("ADD") || (agenda.Operace.Equals("EDIT") && !nacitam))
            {
                if (ciselnikSazbaDPHTyp.Key != null && decimal.Parse(ciselnikSazbaDPHTyp.CurrentDataRow["sazba"].ToString()) != 0)
                {
                    OnCastkaChanged(txtCastkaZaklad.Hodnota.ToDecimal(), decimal.Parse(ciselnikSazbaDPHTyp.CurrentDataRow["sazba"].ToString()), true);
                }
            }
        }

        /// <summary>
        /// Same pattern for the VAT box. dopoctiCastku does nothing when zaklad is false, so
        /// editing the VAT only updates the remaining VAT.
        /// </summary>
        private void txtCastkaDPH_TextChanged(object sender, EventArgs e)
        {
            spoctiZbyva(false);
            if (agenda.Operace.Equals("ADD") || (agenda.Operace.Equals("EDIT") && !nacitam))
            {
                if (ciselnikSazbaDPHTyp.Key != null && decimal.Parse(ciselnikSazbaDPHTyp.CurrentDataRow["sazba"].ToString()) != 0)
                {
                    OnCastkaChanged(txtCastkaDPH.Hodnota.ToDecimal(), decimal.Parse(ciselnikSazbaDPHTyp.CurrentDataRow["sazba"].ToString()), false);
                }
            }
        }

        /// <summary>
        /// VAT is the basis times the rate divided by 100, rounded to 2 places with Math.Round's
        /// default round-half-to-even rule. A zero basis gives zero. Example: 12.50 at 21 gives
        /// 2.625, which becomes 2.62; 1000 at 21 gives 210.00.
        /// </summary>
        private void dopoctiCastku(decimal castka,decimal sazba,bool zaklad)
        {
            decimal castkadane = 0;
            decimal castkamin = 0;
            if (zaklad)
            {
                // Pokud je castka zadana, ale castka DPH je jeste NULL, tak si dopocitam castku DPH
                if (castka != 0)
                    castkadane = Math.Round(castka * sazba / 100, 2);
                txtCastkaDPH.Hodnota = castkadane;
            }
            else
            {
            }
        }

        /// <summary>
        /// The remaining value is the rate's remaining amount minus the difference between the
        /// entered amount and the amount stored on the entity. So in EDIT only the change against
        /// the saved amount reduces it. Example: remaining Z is 500 with 300 stored, and the entry
        /// changes to 350: 500 − (350 − 300) = 450. Nothing is computed without a chosen rate.
        /// </summary>
        private void spoctiZbyva(bool zaklad)
        {
            decimal castkaZaklad;
            decimal castkaDPH;

            
            // Spocitat zbyvajici castku
            if (ciselnikSazbaDPHTyp.Key != null)
            {
                castkaZaklad = _cFaDPHZdroj.CastkaZaklad.IsNull ? 0 : _cFaDPHZdroj.CastkaZaklad.ToDecimal();
                castkaDPH = _cFaDPHZdroj.CastkaDPH.IsNull ? 0 : _cFaDPHZdroj.CastkaDPH.ToDecimal();
                if (ciselnikSazbaDPHTyp.CurrentDataRow["typSazby"].ToString() == "O")
                {
                    if (zaklad)
                    {
                        txtZbyvaZaklad.Hodnota = txt_O.Hodnota - (txtCastkaZaklad.Hodnota - castkaZaklad);
                    }
                    else
                    {
                        txtZbyvaDPH.Hodnota = txt_O_DPH.Hodnota - (txtCastkaDPH.Hodnota - castkaDPH);
                        
                    }
                }
                else if (ciselnikSazbaDPHTyp.CurrentDataRow["typSazby"].ToString() == "S")
                {
                    if (zaklad)
                    {
                        txtZbyvaZaklad.Hodnota = txt_S.Hodnota - (txtCastkaZaklad.Hodnota - castkaZaklad);
                    }
                    else
                    {
                        txtZbyvaDPH.Hodnota = txt_S_DPH.Hodnota - (txtCastkaDPH.Hodnota - castkaDPH);

                    }
                }
                else if (ciselnikSazbaDPHTyp.CurrentDataRow["typSazby"].ToString() == "Z")
                {
                    if (zaklad)
                    {
                        txtZbyvaZaklad.Hodnota = txt_Z.Hodnota - (txtCastkaZaklad.Hodnota - castkaZaklad);
                    }
                    else
                    {
                        txtZbyvaDPH.Hodnota = txt_Z_DPH.Hodnota - (txtCastkaDPH.Hodnota - castkaDPH);

                    }
                }
                // Pokud existuje pouze zaloha, tam je potreba prepocitat rozdil podle toho, kam se vlozi zbyvaZaklad ci zbyvaDPH
                if (!_cFaDPHZdroj.CObject_id_Zdroj.IsNull && rozdilZaloh != 0)
                {
                    // Applies only to entries with a source record and a non-zero rozdilZaloh. The
                    // result is the stored amount minus the entered amount minus the rozdil value.
                    // Example: stored 1000, entered 800 and rozdilZalohaZaklad 200 give 0, shown
                    // in the normal colour.
                    if (zaklad)
                    {
                        txtZbyvaZalohaZaklad.Hodnota = castkaZaklad - txtCastkaZaklad.Hodnota - rozdilZalohaZaklad;
                    }
                    else
                    {
                        txtZbyvaZalohaDPH.Hodnota = castkaDPH - txtCastkaDPH.Hodnota - rozdilZalohaDPH;
                    }
                    // Both backgrounds are updated whichever side changed; any non-zero difference
                    // is shown in MistyRose.
                    if (txtZbyvaZalohaZaklad.Hodnota != 0)
                        txtZbyvaZalohaZaklad.BackColor = Color.MistyRose;
                    else
                        txtZbyvaZalohaZaklad.BackColor = SystemColors.Control;

                    if (txtZbyvaZalohaDPH.Hodnota != 0)
                        txtZbyvaZalohaDPH.BackColor = Color.MistyRose;
                    else
                        txtZbyvaZalohaDPH.BackColor = SystemColors.Control;

                }
            }
        }

        /// <summary>
        /// Sums the evidenced basis and VAT returned for this document and rate, adds the typed
        /// amounts, and rejects the save if either sum exceeds the document's amount. Example:
        /// document 1000/210, evidenced 600/126. Typing 450 gives 1050 &gt; 1000 and an error,
        /// while typing 400/84 reaches exactly 1000/210 and sets evidenceDPH true. A query failure
        /// is reported and blocks the save.
        /// </summary>
        private bool checkControlOthers()
        {
            try
            {
                // kontrola zadani castek
                Hashtable hash = new Hashtable();
                hash.Add("cObject_id", _dataForm.CObject_id.ToString());
                // When the lookup row's id is DBNull, a freshly generated GUID is sent in its
                // place.
                hash.Add("cSazbaDPHTyp_id", ciselnikSazbaDPHTyp.CurrentDataRow["id"] == DBNull.Value ? Guid.NewGuid().ToString() : ciselnikSazbaDPHTyp.CurrentDataRow["id"].ToString());

                hash.Add("duzp", UserFunction.DateTimeFormat(Convert.ToDateTime(_dataForm.Duzp.ToString()), "RRRR.MM.DD"));

                hash.Add("cObject_name", _dataForm.TypDokladu.ToString());
                // onlyDoklad - volba urci, zda se maji pocitat evidovane castky i ze vsech zapocetych cerpani.
                hash.Add("onlyDoklad", false);
                hash.Add("cFaDPHZdroj_id", _cFaDPHZdroj.ID);
                // Overwrites the table that Nacti filled for prepoctiCastky; the next Nacti
                // reloads it.
                dtEvidenceDPHSpoctiEvidovanouCastku = cBaseDataCommunication.VratTabulkuZSQL("cEvidenceDPHSpoctiEvidovanouCastku", CYVETO.CYVETOFramework.Session.Current.ID, null, hash);

                decimal evidZaklad = 0;
                if (dtEvidenceDPHSpoctiEvidovanouCastku.Rows.Count > 0)
                {
                    // Compute returns DBNull when there is nothing to sum. Its string form is
                    // empty, so the sum stays zero.
                    string temp = dtEvidenceDPHSpoctiEvidovanouCastku.Compute("Sum (castka)", null).ToString();
                    if (!string.IsNullOrEmpty(temp))
                        evidZaklad = decimal.Parse(temp);
                }
                evidZaklad += txtCastkaZaklad.Hodnota.ToDecimal(); 

                if (_dataForm.CastkaZaklad.ToDecimal() < evidZaklad)
                {
                    AvMessageBox.Show(string.Format("Není možné zadat větší základ DPH než je zbývající částka bez DPH na daňovém dokladu.\n\nČástka na dokladu:\t\t{0}\nČástka základu DPH:\t{1}", _dataForm.CastkaZaklad.ToString(), evidZaklad.ToString()),
                        base.Agenda.Label, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                decimal evidDPH = 0;
                if (dtEvidenceDPHSpoctiEvidovanouCastku.Rows.Count > 0)
                {
                    string temp = dtEvidenceDPHSpoctiEvidovanouCastku.Compute("Sum (DPH)", null).ToString();
                    if (!string.IsNullOrEmpty(temp))
                        evidDPH = decimal.Parse(temp);
                }
                evidDPH += txtCastkaDPH.Hodnota.ToDecimal();
                if (_dataForm.CastkaDPH.ToDecimal() < evidDPH)
                {
                    AvMessageBox.Show(string.Format("Není možné zadat větší DPH než je DPH na daňovém dokladu.\n\nČástka DPH na dokladu:\t{0}\nČástka  DPH:\t\t{1}", _dataForm.CastkaDPH.ToString(), evidDPH),
                        base.Agenda.Label, MessageBoxButtons.OK, MessageBoxIcon.Error);   
                    return false;
                }
                // evidenceDPH is true only on exact equality of both sums with the document. Any
                // shortfall leaves it false.
                if (_dataForm.CastkaZaklad.ToDecimal() == evidZaklad && _dataForm.CastkaDPH.ToDecimal() == evidDPH)
                    evidenceDPH = true;
                else
                    evidenceDPH = false;
            }
            catch (Exception ex )
            {
                CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, m_MainAgenda);
                return false;
            }
            return true;
        }


        /// <summary>
        /// For each rate-type row of the document totals, the remaining amount is the total minus
        /// the absolute evidenced amount when the evidenced table has exactly one row of that type.
        /// Otherwise the full total is shown. Example: Z total 1000/210 with evidenced −400/−84
        /// gives 600/126. Rows whose type isn't O, S or Z are skipped.
        /// </summary>
        private void prepoctiCastky()
        {
            foreach (DataRow dr in dtCastkyDleSazebDPH.Rows)
            {
                if (dr["typSazby"].ToString() == "O" )
                {
                    DataRow[] dra =dtEvidenceDPHSpoctiEvidovanouCastku.Select("typSazby = 'O'");
                    if (dra.Length == 1)
                    {
                        txt_O.Hodnota = decimal.Parse(dr["castka"].ToString()) - Math.Abs(decimal.Parse(dra[0]["castka"].ToString()));
                        txt_O_DPH.Hodnota = decimal.Parse(dr["DPH"].ToString()) - Math.Abs(decimal.Parse(dra[0]["DPH"].ToString()));
                    }
                    else
                    {
                        txt_O.Hodnota = decimal.Parse(dr["castka"].ToString());
                        txt_O_DPH.Hodnota = decimal.Parse(dr["DPH"].ToString());
                    }
                }
                else if (dr["typSazby"].ToString() == "S")
                {
                    DataRow[] dra = dtEvidenceDPHSpoctiEvidovanouCastku.Select("typSazby = 'S'");
                    if (dra.Length == 1)
                    {
                        txt_S.Hodnota = decimal.Parse(dr["castka"].ToString()) - Math.Abs(decimal.Parse(dra[0]["castka"].ToString()));
                        txt_S_DPH.Hodnota = decimal.Parse(dr["DPH"].ToString()) - Math.Abs(decimal.Parse(dra[0]["DPH"].ToString()));
                    }
                    else
                    {
                        txt_S.Hodnota = decimal.Parse(dr["castka"].ToString());
                        txt_S_DPH.Hodnota = decimal.Parse(dr["DPH"].ToString());
                    }
                }
                else if (dr["typSazby"].ToString() == "Z")
                {
                    DataRow[] dra = dtEvidenceDPHSpoctiEvidovanouCastku.Select("typSazby = 'Z'");
                    if (dra.Length == 1)
                    {
                        txt_Z.Hodnota = decimal.Parse(dr["castka"].ToString()) - Math.Abs(decimal.Parse(dra[0]["castka"].ToString()));
                        txt_Z_DPH.Hodnota = decimal.Parse(dr["DPH"].ToString()) - Math.Abs(decimal.Parse(dra[0]["DPH"].ToString()));
                    }
                    else
                    {
                        txt_Z.Hodnota = decimal.Parse(dr["castka"].ToString());
                        txt_Z_DPH.Hodnota = decimal.Parse(dr["DPH"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribes itself while dopoctiCastku writes txtCastkaDPH, whose TextChanged would
        /// raise castkaChanged again, and resubscribes afterwards.
        /// </summary>
        void txtCastka_castkaChanged(decimal castka, decimal sazba, bool zaklad)
        {
            castkaChanged -= new afterCastkaChanged(txtCastka_castkaChanged);            
            dopoctiCastku(castka, sazba,zaklad);
            castkaChanged += new afterCastkaChanged(txtCastka_castkaChanged);
        }
    }                             
}
