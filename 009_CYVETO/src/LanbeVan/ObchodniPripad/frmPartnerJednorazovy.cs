/*
 * Edits a partner record that is saved with Jednorazovy = "A". The form covers the partner code,
 * IČ/DIČ, three name lines, person type, one address (through avAdresy) and one bank account. The
 * constructor builds empty session-bound business objects, wires input filters and permissions,
 * and in ADD mode fetches the next partner code. Nacti replaces those objects with a stored
 * branch, its partner and its first bank account. Saving runs, in order, the mandatory-field
 * check, the code, account and IČ checks, and the duplicate lookup. It then copies the controls
 * into the objects and calls cPobockaSingl_Proxy.SavePartnerJednorazovy. The saved records are
 * read back into __cPartner/__cPobocka, which callers read through Partner and Pobocka.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using static CYVETO.LanbeVan.SharedClasses.AgendaPartner;
using CYVETO.LanbeVan.SharedClasses;


namespace CYVETO.LanbeVan.ObchodniPripad
{
	
	/// <summary>
	/// Detail form for a one-off partner.
	/// </summary>
	public class frmPartnerJednorazovy : frmUlozAPridej, IDetailForm
	{
		
		#region promenne
		/// <summary>
		/// Five-digit code produced by ZjistiCisloPartnera and copied into txtKodPartnera; stays
		/// empty or null until that method runs.
		/// </summary>
		private string sCisloPartnera;
		/// <summary>
		/// Single-underscore objects are the working copies that Nacti loads and saveForm fills
		/// before saving; frm_ClosingForm drops them.
		/// </summary>
		private cPartner _cPartner = null;
        /// <summary>
        /// Double-underscore objects hold the result: the records reloaded after a successful save,
        /// or the existing records the user chose in checkPartnerExists. They are exposed through
        /// Partner and Pobocka.
        /// </summary>
        private cPartner __cPartner = null;
		private cPobocka _cPobocka = null;
        private cPobocka __cPobocka = null;
		private cAdresa _cAdresa = null;
		private cBankovniUcty _cBankovniUcty = null;
		/// <summary>
		/// Name of the MenuAkce member ("ADD", "EDIT", "COPY", ...); every mode decision in the
		/// form compares against these strings.
		/// </summary>
		private string operaceZaznam;
		private string UID;
		/// <summary>
		/// Shared by ZjistiCisloPartnera and txtICO_Leave, which both query cOPPartnerMaxKod; each
		/// call overwrites the previous result.
		/// </summary>
		private DataTable existKodMaxKod = null;
		private DBDateTime platnostOd = (string)null;
		private DBDateTime platnostDo = (string)null;
		private PraAgenda agenda = null;
		AvLabel lblDIC;
		AvLabel lblICO;
		AvLabel lblNazev;
		AvLabel lblkodPartnera;
		AvTextBox txtNazev;
        AvTextBoxMaskDIC txtDIC;
		AvTextBox txtICO;
		AvTextBox txtKodPartnera;
		AvGroupBox grpAdresa;
		CYVETO.WinControls.Ciselniky.AvAdresy avAdresy;
		AvGroupBox grpTypOsoby;
		AvRadioButton rbPravnicka;
		AvRadioButton rbFyzicka;
		AvLabel lblTypOsoby;
		AvGroupBox grpBankUcet;
		AvGroupBox grpBanka;
		AvLabel lblSidloPobocky;
		AvTextBox avTextBox1;
		CiselnikBanka ciselnikBanka;
		AvLabel avLabel1;
        AvTextBox txtUcet;
        AvLabel lblUcet;
        AvLabel avLabel5;
        CiselnikMena cisMena;
        AvTextBox txtSpecS;
        AvLabel avLabel3;
        AvTextBox txtNazev3;
        AvTextBox txtNazev2;
        AvLabel lblNazev3;
        AvLabel lblNazev2;

        /// <summary>
        /// Snapshot of the bank account as loaded by Nacti; saveForm refreshes specSymbol, which
        /// SpecifickySymbol returns.
        /// </summary>
        private string ucet = null;
        private string specSymbol = null;
        private string kodBanka = null;
        /// <summary>
        /// Id of the loaded branch, set by Nacti. In ADD mode it stays null until
        /// checkBankovniUcetExist assigns it a freshly generated Guid.
        /// </summary>
        private DBGuid cPobocka_id = (string)null;
        /// <summary>
        /// Result flags of the duplicate checks. checkPartnerExists resets them, then
        /// checkICExists, checkBankovniUcetExist and checkAdresaNazev set them to true on a hit.
        /// </summary>
        private bool isSamePartner = false;
        private bool isExistPartner = false;
        private bool isExistPartnerIC = false;
        private bool isExistPartnerBU = false;

        /// <summary>
        /// Home currency code. It is the default currency on ADD, and it decides whether
        /// checkBankovniUcet validates a domestic account number or an IBAN.
        /// </summary>
        private string domaciMena;
		#endregion

        /// <summary>
        /// Null until a save succeeds or an existing partner is chosen in checkPartnerExists.
        /// </summary>
        public cPartner Partner
        {
            get { return this.__cPartner; }
        }

        public cPobocka Pobocka
        {
            get { return this.__cPobocka; }
        }

        /// <summary>
        /// Returns the key of the currency lookup, not its displayed code.
        /// </summary>
        public string Mena
        {
            get { return this.cisMena.Key.ToString(); }
        }

        /// <summary>
        /// Holds the value from Nacti or the last value taken from txtSpecS in saveForm, not the
        /// live text box.
        /// </summary>
        public string SpecifickySymbol
        {
            get { return this.specSymbol; }
        }

		#region konstruktor
		/// <summary>
		/// The class constructor.
		/// </summary>
		public frmPartnerJednorazovy(PraAgenda Agenda, MenuAkce akce):base()
		{
			agenda = Agenda;
			// The enum member name is what the switch below and later checks compare against.
			operaceZaznam = akce.ToString();
            

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Fetched before the ADD branch below, which puts this code into the currency lookup.
            domaciMena = Enviroment.GetKodDomaciMeny(Session.Current.ID);

			ReadLookups();

			//spoutime
			if(this._cPartner == null) {this._cPartner = new cPartner(Session.Current.ID); }
			if(this._cPobocka == null) {this._cPobocka = new cPobocka(Session.Current.ID); }
			if(this._cAdresa == null) {this._cAdresa = new cAdresa(Session.Current.ID); }
			if(this._cBankovniUcty == null) {this._cBankovniUcty= new cBankovniUcty(Session.Current.ID); }

			// Code and IČ get both the key filter and text_TextChanged, so pasted non-digits are
			// also removed.
			this.txtKodPartnera.KeyPress += new KeyPressEventHandler(this.keyFilter);
			this.txtICO.KeyPress += new KeyPressEventHandler(this.keyFilter);
			this.txtDIC.Leave += new EventHandler(this.txtDIC_Leave);

            // Must come after InitializeComponent, because it assigns permission keys to the
            // created controls before CheckSecurity runs.
            this.inicializujPrava();

			switch (operaceZaznam)
			{
				case "ADD":
                    // Only ADD gets a generated code and an empty address set for "cPobocka"; EDIT
                    // expects Nacti to fill the controls afterwards.
                    this.ZjistiCisloPartnera();
                    avAdresy.NactiAdresy("cPobocka", null, true);

                    this.cisMena.Display = domaciMena;
					break;
				case "EDIT":
					break;
				case "COPY":
					break;
				default:
					break;			
			}
            
			if(operaceZaznam.Equals("ADD") || operaceZaznam.Equals("EDIT"))	
			{
				// In EDIT this constructor never calls ZjistiCisloPartnera, so the code field is
				// blank here until Nacti writes the stored code.
				this.txtKodPartnera.Text = sCisloPartnera;
				this.txtDIC.Mask = "&&#############";
				this.txtDIC.MaskBit = "111111110000000";
				// Prefills the two-letter prefix expected by the DIČ mask. saveForm treats a DIČ
				// that is only "CZ" as empty, and txtDIC_Leave skips validation for it.
				this.txtDIC.Text = "CZ";

				// Called directly with nulls so IČ/DIČ visibility matches the default "Fyzická"
				// selection (hidden) even though no CheckedChanged fired.
				this.typOsoby_CheckedChanged(null, null);
			}
            this.btnUloz.ItemUloz.Click += new EventHandler(btnUloz_Click);
            this.btnUloz.ItemUlozAPridej.Click += new EventHandler(btnUlozAPridej_Click);
            // The save-and-add path stays wired but hidden, so only plain save can be reached from
            // this button by default.
            this.btnUloz.ItemUlozAPridej.Visible = false;
		}
		#endregion		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}		

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpTypOsoby = new AvGroupBox();
			this.rbPravnicka = new AvRadioButton();
			this.rbFyzicka = new AvRadioButton();
			this.lblDIC = new AvLabel();
			this.lblICO = new AvLabel();
			this.txtNazev3 = new AvTextBox();
			this.txtNazev2 = new AvTextBox();
			this.txtNazev = new AvTextBox();
			this.txtDIC = new AvTextBoxMaskDIC();
			this.txtICO = new AvTextBox();
			this.lblNazev3 = new AvLabel();
			this.txtKodPartnera = new AvTextBox();
			this.lblNazev2 = new AvLabel();
			this.lblTypOsoby = new AvLabel();
			this.lblNazev = new AvLabel();
			this.lblkodPartnera = new AvLabel();
			this.grpAdresa = new AvGroupBox();
            this.avAdresy = new CYVETO.WinControls.Ciselniky.AvAdresy();
            this.grpBanka = new AvGroupBox();
			this.lblSidloPobocky = new AvLabel();
			this.avTextBox1 = new CYVETO.WinControls.Basic.AvTextBox();
            this.ciselnikBanka = new CiselnikBanka();
            this.avLabel1 = new AvLabel();
            this.grpBankUcet = new AvGroupBox();
            this.txtUcet = new AvTextBox();
            this.lblUcet = new AvLabel();
            this.avLabel5 = new AvLabel();
            this.cisMena = new CiselnikMena();
            this.txtSpecS = new AvTextBox();
            this.avLabel3 = new AvLabel();
            AvGroupBox grpPartner = new AvGroupBox();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            grpPartner.SuspendLayout();
            this.grpTypOsoby.SuspendLayout();
            this.grpAdresa.SuspendLayout();
            this.grpBanka.SuspendLayout();
            this.grpBankUcet.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(123, 9);
            this.btnUloz.TabIndex = 0;
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(248, 9);
            this.btnZrus.TabIndex = 1;
            this.btnZrus.Click += new System.EventHandler(this.btnZrus_Click);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 424);
            this.DolniPanel.Size = new System.Drawing.Size(446, 40);
            this.DolniPanel.TabIndex = 1;
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(grpPartner);
            this.HorniPanel.Controls.Add(this.grpBankUcet);
            this.HorniPanel.Controls.Add(this.grpBanka);
            this.HorniPanel.Controls.Add(this.grpAdresa);
            this.HorniPanel.Size = new System.Drawing.Size(446, 424);
            this.HorniPanel.TabIndex = 0;
            // 
            // grpPartner
            // 
            grpPartner.Controls.Add(this.grpTypOsoby);
            grpPartner.Controls.Add(this.lblDIC);
            grpPartner.Controls.Add(this.lblICO);
            grpPartner.Controls.Add(this.txtNazev3);
            grpPartner.Controls.Add(this.txtNazev2);
            grpPartner.Controls.Add(this.txtNazev);
            grpPartner.Controls.Add(this.txtDIC);
            grpPartner.Controls.Add(this.txtICO);
            grpPartner.Controls.Add(this.lblNazev3);
            grpPartner.Controls.Add(this.txtKodPartnera);
            grpPartner.Controls.Add(this.lblNazev2);
            grpPartner.Controls.Add(this.lblTypOsoby);
            grpPartner.Controls.Add(this.lblNazev);
            grpPartner.Controls.Add(this.lblkodPartnera);
            grpPartner.Location = new System.Drawing.Point(4, 4);
            grpPartner.Name = "grpPartner";
            grpPartner.Size = new System.Drawing.Size(440, 140);
            grpPartner.TabIndex = 0;
            grpPartner.TabStop = false;
            grpPartner.Text = "Partner";
            // 
            // grpTypOsoby
            // 
            this.grpTypOsoby.Controls.Add(this.rbPravnicka);
            this.grpTypOsoby.Controls.Add(this.rbFyzicka);
            this.grpTypOsoby.Location = new System.Drawing.Point(73, 106);
            this.grpTypOsoby.Name = "grpTypOsoby";
            this.grpTypOsoby.Size = new System.Drawing.Size(161, 28);
            this.grpTypOsoby.TabIndex = 6;
            this.grpTypOsoby.TabStop = false;
            // 
            // rbPravnicka
            // 
            this.rbPravnicka.AutoSize = true;
            this.rbPravnicka.Location = new System.Drawing.Point(73, 9);
            this.rbPravnicka.Name = "rbPravnicka";
            this.rbPravnicka.Size = new System.Drawing.Size(73, 17);
            this.rbPravnicka.TabIndex = 1;
            this.rbPravnicka.Text = "Právnická";
            this.rbPravnicka.UseVisualStyleBackColor = true;
            this.rbPravnicka.CheckedChanged += new System.EventHandler(this.typOsoby_CheckedChanged);
            // 
            // rbFyzicka
            // 
            this.rbFyzicka.AutoSize = true;
            this.rbFyzicka.Checked = true;
            this.rbFyzicka.Location = new System.Drawing.Point(6, 9);
            this.rbFyzicka.Name = "rbFyzicka";
            this.rbFyzicka.Size = new System.Drawing.Size(61, 17);
            this.rbFyzicka.TabIndex = 0;
            this.rbFyzicka.TabStop = true;
            this.rbFyzicka.Text = "Fyzická";
            this.rbFyzicka.UseVisualStyleBackColor = true;
            this.rbFyzicka.CheckedChanged += new System.EventHandler(this.typOsoby_CheckedChanged);
            // 
            // lblDIC
            // 
            this.lblDIC.GuidProText = "frmPartnerJednorazovy.lblDIC";
            this.lblDIC.Location = new System.Drawing.Point(254, 20);
            this.lblDIC.Name = "lblDIC";
            this.lblDIC.Size = new System.Drawing.Size(28, 13);
            this.lblDIC.TabIndex = 91;
            this.lblDIC.Text = "DIČ:";
            // 
            // lblICO
            // 
            this.lblICO.GuidProText = "frmPartnerJednorazovy.lblICO";
            this.lblICO.Location = new System.Drawing.Point(167, 20);
            this.lblICO.Name = "lblICO";
            this.lblICO.Size = new System.Drawing.Size(20, 13);
            this.lblICO.TabIndex = 90;
            this.lblICO.Text = "IČ:";
            // 
            // txtNazev3
            // 
            this.txtNazev3.Location = new System.Drawing.Point(73, 86);
            this.txtNazev3.MaxLength = 75;
            this.txtNazev3.Name = "txtNazev3";
            this.txtNazev3.NenastavovatNahodnouHodnotu = false;
            this.txtNazev3.ObjektVyplneneHodnoty = null;
            this.txtNazev3.Size = new System.Drawing.Size(343, 20);
            this.txtNazev3.TabIndex = 5;
            // 
            // txtNazev2
            // 
            this.txtNazev2.Location = new System.Drawing.Point(73, 63);
            this.txtNazev2.MaxLength = 75;
            this.txtNazev2.Name = "txtNazev2";
            this.txtNazev2.NenastavovatNahodnouHodnotu = false;
            this.txtNazev2.ObjektVyplneneHodnoty = null;
            this.txtNazev2.Size = new System.Drawing.Size(343, 20);
            this.txtNazev2.TabIndex = 4;
            // 
            // txtNazev
            // 
            this.txtNazev.Location = new System.Drawing.Point(73, 40);
            this.txtNazev.MaxLength = 75;
            this.txtNazev.Name = "txtNazev";
            this.txtNazev.NenastavovatNahodnouHodnotu = false;
            this.txtNazev.ObjektVyplneneHodnoty = null;
            this.txtNazev.Povinne = true;
            this.txtNazev.Size = new System.Drawing.Size(343, 20);
            this.txtNazev.TabIndex = 3;
            // 
            // txtDIC
            // 
            this.txtDIC.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.Nezalezi;
            this.txtDIC.Location = new System.Drawing.Point(284, 16);
            this.txtDIC.MaxLength = 15;
            this.txtDIC.Name = "txtDIC";
            this.txtDIC.NenastavovatNahodnouHodnotu = false;
            this.txtDIC.ObjektVyplneneHodnoty = null;
            this.txtDIC.OddelovacTisicu = " ";
            this.txtDIC.Size = new System.Drawing.Size(132, 20);
            this.txtDIC.TabIndex = 2;
            // 
            // txtICO
            // 
            this.txtICO.Location = new System.Drawing.Point(187, 16);
            this.txtICO.MaxLength = 8;
            this.txtICO.Name = "txtICO";
            this.txtICO.NenastavovatNahodnouHodnotu = false;
            this.txtICO.ObjektVyplneneHodnoty = null;
            this.txtICO.Size = new System.Drawing.Size(64, 20);
            this.txtICO.TabIndex = 1;
            this.txtICO.TextChanged += new System.EventHandler(this.text_TextChanged);
            // 
            // lblNazev3
            // 
            this.lblNazev3.GuidProText = "frmPartnerJednorazovy.lblNazev3";
            this.lblNazev3.Location = new System.Drawing.Point(23, 86);
            this.lblNazev3.Name = "lblNazev3";
            this.lblNazev3.Size = new System.Drawing.Size(50, 13);
            this.lblNazev3.TabIndex = 89;
            this.lblNazev3.Text = "Název 3:";
            // 
            // txtKodPartnera
            // 
            this.txtKodPartnera.Location = new System.Drawing.Point(73, 16);
            this.txtKodPartnera.MaxLength = 5;
            this.txtKodPartnera.Name = "txtKodPartnera";
            this.txtKodPartnera.NenastavovatNahodnouHodnotu = false;
            this.txtKodPartnera.ObjektVyplneneHodnoty = null;
            this.txtKodPartnera.Povinne = true;
            this.txtKodPartnera.Size = new System.Drawing.Size(67, 20);
            this.txtKodPartnera.TabIndex = 0;
            this.txtKodPartnera.TextChanged += new System.EventHandler(this.text_TextChanged);
            // 
            // lblNazev2
            // 
            this.lblNazev2.GuidProText = "frmPartnerJednorazovy.lblNazev2";
            this.lblNazev2.Location = new System.Drawing.Point(24, 63);
            this.lblNazev2.Name = "lblNazev2";
            this.lblNazev2.Size = new System.Drawing.Size(50, 13);
            this.lblNazev2.TabIndex = 89;
            this.lblNazev2.Text = "Název 2:";
            // 
            // lblTypOsoby
            // 
            this.lblTypOsoby.GuidProText = "frmPartnerJednorazovy.lblTypOsoby";
            this.lblTypOsoby.Location = new System.Drawing.Point(15, 116);
            this.lblTypOsoby.Name = "lblTypOsoby";
            this.lblTypOsoby.Size = new System.Drawing.Size(59, 13);
            this.lblTypOsoby.TabIndex = 89;
            this.lblTypOsoby.Text = "Typ osoby:";
            // 
            // lblNazev
            // 
            this.lblNazev.GuidProText = "frmPartnerJednorazovy.lblNazev";
            this.lblNazev.Location = new System.Drawing.Point(33, 44);
            this.lblNazev.Name = "lblNazev";
            this.lblNazev.Size = new System.Drawing.Size(41, 13);
            this.lblNazev.TabIndex = 89;
            this.lblNazev.Text = "Název:";
            // 
            // lblkodPartnera
            // 
            this.lblkodPartnera.AutoSize = false;
            this.lblkodPartnera.GuidProText = "frmPartnerJednorazovy.lblkodPartnera";
            this.lblkodPartnera.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblkodPartnera.Location = new System.Drawing.Point(1, 20);
            this.lblkodPartnera.Name = "lblkodPartnera";
            this.lblkodPartnera.Size = new System.Drawing.Size(72, 13);
            this.lblkodPartnera.TabIndex = 88;
            this.lblkodPartnera.Text = "Kód partnera:";
            this.lblkodPartnera.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpAdresa
            // 
            this.grpAdresa.Controls.Add(this.avAdresy);
            this.grpAdresa.Location = new System.Drawing.Point(4, 144);
            this.grpAdresa.Name = "grpAdresa";
            this.grpAdresa.Size = new System.Drawing.Size(440, 117);
            this.grpAdresa.TabIndex = 1;
            this.grpAdresa.TabStop = false;
            this.grpAdresa.Text = "Adresa";
            // 
            // avAdresy
            // 
            this.avAdresy.DalsiWhere = null;
            this.avAdresy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avAdresy.GuidProShozeniFrmWorking = null;
            this.avAdresy.HromadneNenastavovatNePovinneVSetReadOnly = true;
            this.avAdresy.KontrolovatSoubeh = false;
            this.avAdresy.Location = new System.Drawing.Point(3, 16);
            this.avAdresy.ModAddParams = false;
            this.avAdresy.MultiView = false;
            this.avAdresy.NadpisNadForm = null;
            this.avAdresy.Name = "avAdresy";
            this.avAdresy.PictureBoxProNevyplneny = null;
            this.avAdresy.RefreshObject = null;
            this.avAdresy.Size = new System.Drawing.Size(434, 98);
            this.avAdresy.CYVETODialogResult = CYVETO.Prizpusobeni.CYVETODialogResult.Cancel;
            this.avAdresy.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.avAdresy.TabIndex = 0;
            this.avAdresy.Thisform = null;
            this.avAdresy.TopMost = false;
            this.avAdresy.VsechnyVyrazy = false;
            this.avAdresy.WindowState = System.Windows.Forms.FormWindowState.Normal;
            this.avAdresy.ZobrazCasNacteniCiselnikuVReadLookups = false;
            // 
            // grpBanka
            // 
            this.grpBanka.Controls.Add(this.lblSidloPobocky);
            this.grpBanka.Controls.Add(this.avTextBox1);
            this.grpBanka.Controls.Add(this.ciselnikBanka);
            this.grpBanka.Controls.Add(this.avLabel1);
            this.grpBanka.Location = new System.Drawing.Point(4, 262);
            this.grpBanka.Name = "grpBanka";
            this.grpBanka.Size = new System.Drawing.Size(440, 72);
            this.grpBanka.TabIndex = 2;
            this.grpBanka.TabStop = false;
            this.grpBanka.Text = "Banka";
            // 
            // lblSidloPobocky
            // 
            this.lblSidloPobocky.GuidProText = "frmUtctyOrg.KodBanky";
            this.lblSidloPobocky.Location = new System.Drawing.Point(1, 49);
            this.lblSidloPobocky.Name = "lblSidloPobocky";
            this.lblSidloPobocky.Size = new System.Drawing.Size(122, 13);
            this.lblSidloPobocky.TabIndex = 94;
            this.lblSidloPobocky.Text = "Pobočka banky - město:";
            this.lblSidloPobocky.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // avTextBox1
            // 
            this.avTextBox1.Enabled = false;
            this.avTextBox1.Location = new System.Drawing.Point(127, 46);
            this.avTextBox1.Name = "avTextBox1";
            this.avTextBox1.NenastavovatNahodnouHodnotu = false;
            this.avTextBox1.ObjektVyplneneHodnoty = null;
            this.avTextBox1.Size = new System.Drawing.Size(289, 20);
            this.avTextBox1.TabIndex = 2;
            // 
            // ciselnikBanka
            // 
            this.ciselnikBanka.DalsiWhere = null;
            this.ciselnikBanka.Display = "";
            this.ciselnikBanka.DisplayWidth = 260;
            this.ciselnikBanka.FillText = true;
            this.ciselnikBanka.JsemVeFiltru = false;
            this.ciselnikBanka.Key = null;
            this.ciselnikBanka.Location = new System.Drawing.Point(70, 22);
            this.ciselnikBanka.MaxLength = 32767;
            this.ciselnikBanka.ModAddParams = false;
            this.ciselnikBanka.MultiCiselnikVSestave = null;
            this.ciselnikBanka.Name = "ciselnikBanka";
            this.ciselnikBanka.NenastavovatNahodnouHodnotu = false;
            this.ciselnikBanka.ObjektVyplneneHodnoty = null;
            this.ciselnikBanka.ParametryProAgendu = null;
            this.ciselnikBanka.PictureBoxProNevyplneny = null;
            this.ciselnikBanka.PolozkaContextMenu = null;
            this.ciselnikBanka.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
            this.ciselnikBanka.Size = new System.Drawing.Size(346, 20);
            this.ciselnikBanka.TabIndex = 0;
            this.ciselnikBanka.VsechnyVyrazy = false;
            this.ciselnikBanka.Where = null;
            this.ciselnikBanka.WHEre = null;
            this.ciselnikBanka.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.ciselnikBanka_AfterKeyChangeEvent);
            // 
            // avLabel1
            // 
            this.avLabel1.GuidProText = "frmUtctyOrg.KodBanky";
            this.avLabel1.Location = new System.Drawing.Point(1, 29);
            this.avLabel1.Name = "avLabel1";
            this.avLabel1.Size = new System.Drawing.Size(41, 13);
            this.avLabel1.TabIndex = 92;
            this.avLabel1.Text = "Banka:";
            this.avLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpBankUcet
            // 
            this.grpBankUcet.Controls.Add(this.txtUcet);
            this.grpBankUcet.Controls.Add(this.lblUcet);
            this.grpBankUcet.Controls.Add(this.avLabel5);
            this.grpBankUcet.Controls.Add(this.cisMena);
            this.grpBankUcet.Controls.Add(this.txtSpecS);
            this.grpBankUcet.Controls.Add(this.avLabel3);
            this.grpBankUcet.Location = new System.Drawing.Point(4, 334);
            this.grpBankUcet.Name = "grpBankUcet";
            this.grpBankUcet.Size = new System.Drawing.Size(440, 86);
            this.grpBankUcet.TabIndex = 3;
            this.grpBankUcet.TabStop = false;
            this.grpBankUcet.Text = "Bankovní účet";
            // 
            // txtUcet
            // 
            this.txtUcet.Location = new System.Drawing.Point(161, 12);
            this.txtUcet.Name = "txtUcet";
            this.txtUcet.NenastavovatNahodnouHodnotu = false;
            this.txtUcet.ObjektVyplneneHodnoty = null;
            this.txtUcet.Size = new System.Drawing.Size(255, 20);
            this.txtUcet.TabIndex = 0;
            this.txtUcet.TextChanged += new System.EventHandler(this.txtUcet_TextChanged);
            // 
            // lblUcet
            // 
            this.lblUcet.AutoSize = false;
            this.lblUcet.GuidProText = "frmUtctyOrg.Ucet";
            this.lblUcet.Location = new System.Drawing.Point(67, 14);
            this.lblUcet.Name = "lblUcet";
            this.lblUcet.Size = new System.Drawing.Size(94, 13);
            this.lblUcet.TabIndex = 88;
            this.lblUcet.Text = "Účet:";
            this.lblUcet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // avLabel5
            // 
            this.avLabel5.AutoSize = false;
            this.avLabel5.GuidProText = "frmUtctyOrg.KodBanky";
            this.avLabel5.Location = new System.Drawing.Point(124, 60);
            this.avLabel5.Name = "avLabel5";
            this.avLabel5.Size = new System.Drawing.Size(37, 13);
            this.avLabel5.TabIndex = 92;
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
            this.cisMena.Location = new System.Drawing.Point(161, 60);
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
            this.cisMena.Size = new System.Drawing.Size(64, 24);
            this.cisMena.TabIndex = 2;
            this.cisMena.VsechnyVyrazy = false;
            this.cisMena.Where = null;
            this.cisMena.WHEre = null;
            this.cisMena.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.cisMena_AfterKeyChangeEvent);
            // 
            // txtSpecS
            // 
            this.txtSpecS.Location = new System.Drawing.Point(161, 36);
            this.txtSpecS.Name = "txtSpecS";
            this.txtSpecS.NenastavovatNahodnouHodnotu = false;
            this.txtSpecS.ObjektVyplneneHodnoty = null;
            this.txtSpecS.Size = new System.Drawing.Size(255, 20);
            this.txtSpecS.TabIndex = 1;
            // 
            // avLabel3
            // 
            this.avLabel3.AutoSize = false;
            this.avLabel3.GuidProText = "frmUtctyOrg.SpecSymbol";
            this.avLabel3.Location = new System.Drawing.Point(67, 36);
            this.avLabel3.Name = "avLabel3";
            this.avLabel3.Size = new System.Drawing.Size(94, 13);
            this.avLabel3.TabIndex = 91;
            this.avLabel3.Text = "Specifický symbol:";
            this.avLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmPartnerJednorazovy
            // 
            this.NadpisNadForm = "Partneři";
            this.Name = "frmPartnerJednorazovy";
            this.Size = new System.Drawing.Size(446, 464);
            this.ClosingForm += new System.ComponentModel.CancelEventHandler(this.frm_ClosingForm);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            grpPartner.ResumeLayout(false);
            grpPartner.PerformLayout();
            this.grpTypOsoby.ResumeLayout(false);
            this.grpTypOsoby.PerformLayout();
            this.grpAdresa.ResumeLayout(false);
            this.grpBanka.ResumeLayout(false);
            this.grpBanka.PerformLayout();
            this.grpBankUcet.ResumeLayout(false);
            this.grpBankUcet.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion	
					
		/// <summary>
		/// A non-empty account makes bank, currency and account mandatory and highlighted. Clearing
		/// the account drops those requirements and also clears the bank selection.
		/// </summary>
		private void txtUcet_TextChanged(object sender, EventArgs e)
        {
            if (txtUcet.Text != null && txtUcet.Text.Length > 0)
            {
                ciselnikBanka.Povinne = true;
                cisMena.Povinne = true;
                txtUcet.Povinne = true;
                this.ZvyrazniPovinne(ciselnikBanka, true);
                this.ZvyrazniPovinne(cisMena, true);
                this.ZvyrazniPovinne(txtUcet, true);
            }
            else
            {
                ciselnikBanka.Povinne = false;
                cisMena.Povinne = false;
                txtUcet.Povinne = false;
                this.ZvyrazniPovinne(ciselnikBanka, false);
                this.ZvyrazniPovinne(cisMena, false);
                this.ZvyrazniPovinne(txtUcet, false);
                ciselnikBanka.Key = null;
            }
        }

        private void btnZrus_Click(object sender, EventArgs e)
        {
            // Closes the hosting form; the working objects are then released in frm_ClosingForm.
            this.Thisform.Close(); 
        }
        private void btnUloz_Click(object sender, EventArgs e)
        {
            // Closes only on success. When the user picks an existing partner, saveForm closes the
            // form itself and returns false, so it is not closed twice.
            if (saveForm()) this.Thisform.Close();
        }

        /// <summary>
        /// After a successful save, resets the form for another new partner. The saved results stay
        /// in __cPartner/__cPobocka until the next save.
        /// </summary>
        private void btnUlozAPridej_Click(object sender, EventArgs e)
        {
            if (saveForm())
            {
                // Set to ADD here, so the ADD block below always runs on this path.
                operaceZaznam = "ADD";
                this._cPartner = new cPartner(Session.Current.ID);
                this._cPobocka = new cPobocka(Session.Current.ID);
                this._cAdresa = new cAdresa(Session.Current.ID);
                this._cBankovniUcty = new cBankovniUcty(Session.Current.ID);
                avAdresy.FillEmptyAdress(true);

                this.NadpisNadForm = "Partneři - zadání nového partnera";
                txtKodPartnera.Enabled = true;
                txtKodPartnera.Text = null;
                txtICO.Text = null;
                txtNazev.Text = null;
                txtNazev2.Text = null;
                txtNazev3.Text = null;
                // Selecting "Fyzická" plus the explicit showIC_DIC(false) hides IČ/DIČ, whether or
                // not the radio state changed.
                rbFyzicka.Checked = true;
                showIC_DIC(false);

                if (operaceZaznam == "ADD")
                {
                    this.ZjistiCisloPartnera();
                    this.txtKodPartnera.Text = sCisloPartnera;
                    this.txtDIC.Mask = "&&##########";
                    this.txtDIC.MaskBit = "111111110000";
                    this.txtDIC.Text = "CZ";

                    this.cisMena.Display = domaciMena;

                    txtKodPartnera.Focus();

                    ucet = null;
                    specSymbol = null;
                    kodBanka = null;
                    this.ciselnikBanka.Key = null;
                    this.txtUcet.Text = null;
                    this.txtSpecS.Text = null;
                }
                // Highlights the mandatory fields of the whole form again, since the previous
                // entry's values are gone.
                this.ZvyrazniPovinne(this, true);
            }
        }

        /// <summary>
        /// Only the working objects are cleared. Partner and Pobocka still return the saved or
        /// chosen records to the caller after closing.
        /// </summary>
        private void frm_ClosingForm(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this._cPartner = null;
            this._cPobocka = null;
            this._cAdresa = null;
            this._cBankovniUcty = null;
        }

		#region Zjisti cislo partnera
		/// <summary>
		/// Queries cOPPartnerMaxKod with jednorazovy = 1 and uses column "kod" as the next code.
		/// With no rows it starts at "90001". Otherwise 0 becomes 1 and the number is left-padded
		/// to five digits. Example: kod 90017 gives "90017"; kod 0 gives "00001", which
		/// checkPartnerKod later rejects as below 90001.
		/// </summary>
		public void ZjistiCisloPartnera()
		{
			Hashtable param = new Hashtable();
			sCisloPartnera = "";

			param.Add("jednorazovy", 1);
			existKodMaxKod = cBaseDataCommunication.VratTabulkuZSQL("cOPPartnerMaxKod", Session.Current.ID, null, param);				

			if(existKodMaxKod.Rows.Count == 0)	sCisloPartnera = "90001";
			else
			{
				Int32 k = Convert.ToInt32(existKodMaxKod.Rows[0]["kod"]);
				if(k == 0) k++;
				sCisloPartnera = Convert.ToString(k).PadLeft(5,'0');
			}
		}
		#endregion

		#region nacteni dat.
		/// <summary>
		/// uid is a branch id. The branch is loaded first, then its partner through CPartner_id, so
		/// the partner always matches the branch. The code field is locked because the stored code
		/// is shown, not edited.
		/// </summary>
		public void Nacti(string uid, DataRow dr)
		{
			UID = uid;
            cPobocka_id = uid;

			txtKodPartnera.Enabled = false;
			_cPobocka = (cPobocka)_cPobocka.ClientLoad(uid);
			_cPartner = (cPartner)_cPartner.ClientLoad(_cPobocka.CPartner_id.ToString());
			txtKodPartnera.Text = _cPartner.KodPartnera.ToString();
			txtICO.Text = _cPartner.Ico.ToString();
			bool isCZ;
			// A stored DIČ that doesn't start with "CZ" gets the prefix so it fits the mask. For
			// example "12345678" becomes "CZ12345678". An empty DIČ counts as already prefixed and
			// is then set to just "CZ" below.
			if ( _cPartner.Dic.ToString() != null && _cPartner.Dic.ToString().Length > 0 ) isCZ = _cPartner.Dic.ToString().Substring(0, 2).Equals("CZ"); else isCZ = true;
			if (!isCZ) txtDIC.Text = "CZ" + _cPartner.Dic.ToString().Trim(); else txtDIC.Text = _cPartner.Dic.ToString();
			if( txtDIC == null || txtDIC.Text == "") txtDIC.Text = "CZ";
			txtNazev.Text = _cPartner.Nazev.ToString();
			// Only "P" means a legal person; any other stored value shows as "Fyzická".
			if (_cPartner.TypOsoby.ToString().Equals("P")) rbPravnicka.Checked = true; else rbFyzicka.Checked = true;
			// Called explicitly because setting an already-checked radio raises no CheckedChanged,
			// which would leave IČ/DIČ visibility out of sync.
			typOsoby_CheckedChanged(null, null);
			platnostOd = _cPobocka.PlatnostOd;
			platnostDo = _cPobocka.PlatnostDo;

            txtNazev2.Text = _cPobocka.Nazev2.ToString();
            txtNazev3.Text = _cPobocka.Nazev3.ToString();


			// The third NactiAdresy argument is true only in ADD mode, matching the constructor's
			// ADD call.
			if (this.operaceZaznam.Equals("ADD"))
                avAdresy.NactiAdresy("cPobocka", _cPobocka.ID, true);
			else
                avAdresy.NactiAdresy("cPobocka", _cPobocka.ID, false);

            Hashtable param = new Hashtable();
			param.Add("idObjektu", _cPobocka.ID);

			// Only the first bank account row for the branch is used. With no rows, _cBankovniUcty
			// stays the blank object from the constructor, and its empty values fill the account
			// controls below.
			DataTable existBankovniUcet = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcet", Session.Current.ID, null, param);				
			if (existBankovniUcet.Rows.Count > 0)
				_cBankovniUcty = (cBankovniUcty)_cBankovniUcty.ClientLoad(existBankovniUcet.Rows[0]["id"].ToString());
            
            ciselnikBanka.Key = _cBankovniUcty.CBanka_id.ToString();
            txtUcet.Text = _cBankovniUcty.Ucet.ToString();
            txtSpecS.Text = _cBankovniUcty.SpecSymbol.ToString();
            cisMena.Key = _cBankovniUcty.CMena_id.ToString();

            // Snapshot of the loaded account values, kept separately from the editable controls.
            ucet = _cBankovniUcty.Ucet.ToString();
            specSymbol = _cBankovniUcty.SpecSymbol.ToString();
            kodBanka = _cBankovniUcty.CBanka_id.ToString();
		}
		#endregion

        /// <summary>
        /// Returns true only after the server save succeeds and the result is reloaded. Any failed
        /// check, a declined warning, a duplicate, or the choice of an existing partner returns
        /// false. The checks run in a fixed order so each later one sees final IČ/DIČ values.
        /// </summary>
        private bool saveForm()
        {
            if (this.CheckControl())
            {
                if (rbFyzicka.Checked) 
                {
                    // A natural person is saved without IČ and DIČ even if they were typed before
                    // switching the person type. The emptied IČ is what checkIC and
                    // checkPartnerExists then see.
                    txtICO.Text = null; 
                    txtDIC.Text = null; 
                }


                if (checkPartnerKod())
                {
                    if (!checkBankovniUcet()) return false;
                    if (!checkIC()) return false;
                    // "NO" aborts. "OLD" means the user chose an existing partner;
                    // checkPartnerExists has already loaded it into __cPartner/__cPobocka, so the
                    // form just closes without saving.
                    string resultPartnerExist = checkPartnerExists();
                    switch (resultPartnerExist)
                    {
                        case "OK":
                            break;
                        case "NO":
                            return false;
                        case "OLD":
                            this.Thisform.Close();
                            return false;
                        default:
                            break;
                    }
                    string result="";
                    this._cPartner.KodPartnera = txtKodPartnera.Text;
                    this._cPartner.Jednorazovy = "A";
                    this._cPartner.Ico = txtICO.Text;
                    // A DIČ that is only the mask prefix "CZ" is stored as empty.
                    if (txtDIC.Text.ToString().Trim().ToUpper() == "CZ") txtDIC.Text = null;
                    this._cPartner.Dic = txtDIC.Text;
                    this._cPartner.Nazev = txtNazev.Text;
                    this._cPartner.TypOsoby = rbPravnicka.Checked ? "P" : "F";
                    // The branch gets the partner code plus "-01", e.g. "90017-01", typed "Sídlo",
                    // with no validity bounds.
                    this._cPobocka.KodPobocky = txtKodPartnera.Text + "-01";
                    this._cPobocka.TypPobocky = "Sídlo";
                    this._cPobocka.Poznamka = null;
                    this._cPobocka.PlatnostOd = null;
                    this._cPobocka.PlatnostDo = null;
                    this._cPobocka.Nazev2 = txtNazev2.Text;
                    this._cPobocka.Nazev3 = txtNazev3.Text;
                    if (operaceZaznam.Equals("ADD"))
                    {
                        // On ADD the address control's id is cleared and its Adresa replaced with
                        // a new cAdresa before the address is taken for saving.
                        avAdresy.cAdresa_id = null;
                        avAdresy.Adresa = new cAdresa(Session.Current.ID);
                    }
                    this._cAdresa = avAdresy.Adresa;
                    this._cBankovniUcty.CBanka_id = ciselnikBanka.Key;
                    this._cBankovniUcty.Ucet = txtUcet.Text;
                    this._cBankovniUcty.SpecSymbol = txtSpecS.Text; ;
                    this._cBankovniUcty.Poznamka = null;
                    // The single account is always marked as the main account and saved without
                    // validity bounds.
                    this._cBankovniUcty.HlavniUcet = true;
                    this._cBankovniUcty.CMena_id = cisMena.Key;
                    this._cBankovniUcty.PlatnostOd = null;
                    this._cBankovniUcty.PlatnostDo = null;

                    specSymbol = txtSpecS.Text;
                    try
                    {
                        // The returned string is loaded as a branch id. The partner is then
                        // reached through that branch's CPartner_id, the same way Nacti does it.
                        result = cPobockaSingl_Proxy.SavePartnerJednorazovy(_cPartner, _cPobocka, _cAdresa, _cBankovniUcty);
                        this.__cPobocka = new cPobocka(Session.Current.ID);
                        this.__cPartner = new cPartner(Session.Current.ID);
                        this.__cPobocka = (cPobocka)__cPobocka.ClientLoad(result);
                        this.__cPartner = (cPartner)__cPartner.ClientLoad(__cPobocka.CPartner_id.ToString());
                    }
                    catch (Exception ex)
                    {
                        CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, agenda);
                        // The error is reported first. If the message says the partner code
                        // already exists, a new code is fetched into the field so the user can
                        // save again.
                        if (ex.Message.IndexOf("Zadaný kód partnera již existuje") > -1) this.noveCisloPartnera();
                        return false;
                    }
                    return true;
                } else return false;
            } else return false;
        }

        /// <summary>
        /// '/' through '9' form one range, since '/' directly precedes the digits and ':' follows
        /// them. Besides those, only Ctrl+V/C/X/A, backspace, enter and escape get through. A '/'
        /// that passes here is still stripped by text_TextChanged for the code and IČ fields.
        /// </summary>
        private void keyFilter(object sender, KeyPressEventArgs e)
		{
			// kontrola jestli je zadano cislo nebo / nebo Ctrl v / c / x / a nebo backspace, enter nebo escape
			if(((e.KeyChar >= '/') && (e.KeyChar < ':')) ||
				(e.KeyChar == '\u0016' || e.KeyChar == '\u0003' || e.KeyChar == '\u0018' || e.KeyChar == '\u0001')
				|| (e.KeyChar == '\b')|| (e.KeyChar == '\r')|| (e.KeyChar == '\u001b')) 
			{
				return;
			} 
			else 
			{
				e.Handled = true;
			}
		}

		#region check OK
        /// <summary>
        /// Clears earlier highlights, then rejects codes shorter than five characters and codes
        /// numerically below 90001. For example "123" fails on length, "90000" fails on value, and
        /// "90001" passes.
        /// </summary>
        private bool checkPartnerKod()
        {
            txtICO.Zvyraznit = false;
            txtKodPartnera.Zvyraznit = false;
            if (txtKodPartnera.Text != null)
            {
                if (txtKodPartnera.Text.Length < 5)
                {
                    AvMessageBox.Show("Kód partnera musí být pětimístný ", "Chyba zadání", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.ActiveControl = txtKodPartnera;
                    txtKodPartnera.Focus();
                    txtKodPartnera.Zvyraznit = true;
                    return false;
                }
            }
            if (Convert.ToDouble(txtKodPartnera.Text) < 90001)
            {
                AvMessageBox.Show("Kód jednorázového partnera musí být vyšší než 90000 ", "Chyba zadání", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.ActiveControl = txtKodPartnera;
                txtKodPartnera.Focus();
                txtKodPartnera.Zvyraznit = true;
                return false;
            } else return true;
        }

        /// <summary>
        /// Keeps only the characters 0–9 and writes the result back, e.g. "12/4a5" becomes "1245".
        /// If writing back raises this handler again, the second pass finds only digits and changes
        /// nothing. The caret is moved to the end, so an edit in the middle puts it there.
        /// </summary>
        private void text_TextChanged(object sender, System.EventArgs e)
        {
            string numAllow = "0123456789";

            string newStr = "";
            string s = ((TextBox)sender).Text;
            for (int i = 0; i < s.Length; i++)
            {
                if (!(numAllow.IndexOf(s.Substring(i, 1)) == -1))
                    newStr += s.Substring(i, 1);

            }
            ((TextBox)sender).Text = newStr;
            ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
        }
		#endregion

		#region properties
		/// <summary>
		/// Changing the mode here after construction does not rerun the constructor's ADD setup; it
		/// only affects later checks such as Nacti and saveForm.
		/// </summary>
		public string OperaceZaznam
		{
			get{return operaceZaznam;}
			set{operaceZaznam = value;}
		}
		#endregion

        /// <summary>
        /// Each key names the permission for its control; CheckSecurity then applies them all at
        /// once.
        /// </summary>
        private void inicializujPrava()
        {
            this.txtNazev.GuidProPravo = "OPagendaPartner_nazev";
            this.txtNazev2.GuidProPravo = "OPagendaPartner_nazev2";
            this.txtNazev3.GuidProPravo = "OPagendaPartner_nazev3";
            this.txtDIC.GuidProPravo = "OPagendaPartner_dic";
            this.txtICO.GuidProPravo = "OPagendaPartner_ico";
            this.txtKodPartnera.GuidProPravo = "OPagendaPartner_cPartner_id";

            this.CheckSecurity();
        }

		#region txt action

        /// <summary>
        /// Does nothing when focus moves to save, save-and-add or cancel. Otherwise it checks the
        /// IČ value and then looks for another partner with the same IČ, leaving out the current
        /// partner when it has an id. Both problems are joined into one message.
        /// </summary>
        private void txtICO_Leave(object sender, EventArgs e)
        {
            if (!ActiveControl.Name.Equals("btnUloz") && !ActiveControl.Name.Equals("btnUlozAPridej") && !ActiveControl.Name.Equals("btnZrus"))
            {
                if (txtICO != null)
                {
                    if (txtICO.Text.Length > 0)
                    {
                        string error = null;

                        if (!UserFunction.KontrolaICO(txtICO.Text))
                            error = "Vyplněno neexistující IČ.";

                        string where = null;
                        if (this._cPartner.ID != null)
                            where = "ico='" + txtICO.Text + "' AND id != '" + this._cPartner.ID.ToString() + "'";
                        else
                            where = "ico='" + txtICO.Text + "'";

                        existKodMaxKod = cBaseDataCommunication.VratTabulkuZSQL("cOPPartnerMaxKod", Session.Current.ID, where, null);

                        if (existKodMaxKod.Rows.Count > 0)
                        {
                            this.ActiveControl = txtICO;
                            txtICO.Focus();
                            txtICO.Zvyraznit = true;
                            if (error != null) error += "\n\n";
                            // Names the first matching partner by code and name so the user can
                            // identify the duplicate.
                            error = error + "Zadané IČ partnera již existuje. (" + existKodMaxKod.Rows[0]["kodpartnera"].ToString() + " " + existKodMaxKod.Rows[0]["nazev"].ToString() + ")";
                        }
                        else txtICO.Zvyraznit = false;

                        if (error != null) AvMessageBox.Show(error, "Chyba zadání", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        /// <summary>
        /// Used after the server reports a duplicate code; fetches a fresh code and returns focus
        /// to the code field.
        /// </summary>
        private void noveCisloPartnera()
        {
            this.ZjistiCisloPartnera();


            this.txtKodPartnera.Text = sCisloPartnera;
            txtKodPartnera.Focus();
            this.ActiveControl = txtKodPartnera;
        }
        private void txtDIC_Leave(object sender, EventArgs e)
        {
            // Leaving toward cancel skips validation, so the form can be closed with an incomplete
            // DIČ.
            if (ActiveControl.Name.Equals("btnZrus")) return;
            if (txtDIC.Text != null)
            {
                // A DIČ that is only the prefix is treated as not entered and passes; anything
                // longer must fill the mask.
                if (!txtDIC.Text.Equals("CZ"))
                {
                    if (!txtDIC.IsValid())
                    {
                        AvMessageBox.Show("Neúplně vyplněné DIČ.", "Zadání DIČ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtDIC.Focus();
                    }
                }
            }
        }

        private bool setIsChangedPlatnost()
        {
            return false;
        }

        #endregion

        private void typOsoby_CheckedChanged(object sender, EventArgs e)
        {
            // IČ and DIČ are shown only for a legal person.
            showIC_DIC(!rbFyzicka.Checked);
        }
        private void showIC_DIC(bool show)
        {
            txtDIC.Visible = show;
            txtICO.Visible = show;
            lblICO.Visible = show;
            lblDIC.Visible = show;
        }

        #region banka action

        #region checkBankovniUcet
        /// <summary>
        /// An empty account passes. A one-character account is rejected. In the home currency the
        /// number goes through the domestic account check. In other currencies it must first match
        /// two letters plus 22 digits before the IBAN check runs. A non-matching foreign value
        /// (e.g. with spaces) fails without that check. A failure is only a warning: answering Yes
        /// saves anyway.
        /// </summary>
        private bool checkBankovniUcet()
        {
            if (txtUcet.Text != null)
            {
                if (txtUcet.Text.Length > 0)
                {
                    if (txtUcet.Text.Length < 2)
                    {
                        AvMessageBox.Show("Nesprávně zadaný bankovní účet.\nBankovní účet musí mít délku minimálně dva znaky", "Bankovní účet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.ActiveControl = txtUcet;
                        txtUcet.Focus();
                        txtUcet.Zvyraznit = true;
                        return false;
                    }
                    else
                    {
                        bool isRight = false;
                        // Compares the displayed currency code with the home currency code, not
                        // the lookup key.
                        bool isDomaciMena = cisMena.Display.Equals(domaciMena);
                        bool isIban = false;
                        if (isDomaciMena)
                            isRight = UserFunction.KontrolaBankovniUcet(txtUcet.Text);
                        else
                        {
                            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^[a-zA-Z]{2}[0-9]{22}$");
                            isIban = regex.IsMatch(txtUcet.Text);
                        }

                        if (isIban)
                            isRight = UserFunction.KontrolaBankovniUcetIBAN(txtUcet.Text);

                        if (!isRight)
                        {
                            string hlaseni = null;
                            if (!isDomaciMena)
                                hlaseni = "Vložené číslo IBAN neodpovídá mezinárodnímu formátu.";
                            else
                                hlaseni = "Vyplněný bankovní účet nemůže existovat nebo neodpovídá struktura účtu.";


                            // Answering No keeps the form open with the account highlighted; Yes
                            // clears the highlight and lets the save continue.
                            if (AvMessageBox.Show(hlaseni + "\nMám pokračovat v ukládání ? ", "Bankovní účet", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                this.ActiveControl = txtUcet;
                                txtUcet.Focus();
                                txtUcet.Zvyraznit = true;
                                return false;
                            }
                            else
                            {
                                txtUcet.Zvyraznit = false;
                            }

                        }
                    }
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Clearing the bank clears the account and drops the mandatory marks. Choosing a bank
        /// makes account, currency and bank mandatory and shows the "sidloBanky" value of the
        /// selected row in the read-only box.
        /// </summary>
        private void ciselnikBanka_AfterKeyChangeEvent(object sender, string newKey)
        {
            if (newKey == null)
            {
                txtUcet.Text = null;

                txtUcet.Povinne = false;
                cisMena.Povinne = false;
                ciselnikBanka.Povinne = false;

                this.ZvyrazniPovinne(txtUcet, false);
                this.ZvyrazniPovinne(cisMena, false);
                this.ZvyrazniPovinne(ciselnikBanka, false);

                avTextBox1.Text = "";
            }
            else
            {
                txtUcet.Povinne = true;
                cisMena.Povinne = true;
                ciselnikBanka.Povinne = true;

                this.ZvyrazniPovinne(txtUcet, true);
                this.ZvyrazniPovinne(cisMena, true);
                this.ZvyrazniPovinne(ciselnikBanka, true);

                avTextBox1.Text = ciselnikBanka.CurrentDataRow["sidloBanky"].ToString();
            }
        }
        
        private void cisMena_AfterKeyChangeEvent(object sender, string newKey)
        {
            // Reset first, so switching back to the home currency restores the plain label.
            lblUcet.Text = "Účet:";
            if (newKey != null)
            {
                if (!cisMena.Display.Equals(domaciMena))
                    lblUcet.Text = "Účet IBAN:";
            }
        }

        #endregion

        #region checkIC
        /// <summary>
        /// Natural persons and an empty IČ pass. An invalid IČ only warns, and answering Yes lets
        /// the save continue.
        /// </summary>
        private bool checkIC()
        {
            bool result = true;
            if (rbFyzicka.Checked) return true;
            else
            {
                if (txtICO.Text != null)
                {
                    if (txtICO.Text.Length > 0)
                    {
                        if (!UserFunction.KontrolaICO(txtICO.Text))
                        {
                            if (AvMessageBox.Show("Vyplněno neexistující IČ\nMám pokračovat v ukládání ? ", "Chyba zadání", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                this.ActiveControl = txtICO;
                                txtICO.Focus();
                                txtICO.Zvyraznit = true;
                                return false;
                            }

                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #region checkPartnerExists
        /// <summary>
        /// Returns "OK", "NO" or "OLD". The checks depend on whether IČ and account are filled.
        /// With neither, it looks for an exact name-and-address match. With either or both, it
        /// first looks for other partners with that IČ or account. On a hit it tries an exact
        /// match, and if none is found it loads the first hit's agenda row to describe it. An exact
        /// match lets the user reuse that record ("OLD"). A non-exact hit blocks the save ("NO").
        /// </summary>
        private string checkPartnerExists()
        {
            string result = "OK";
            bool isIC = false;
            bool isAccount = false;
            // Flags persist between calls, so they are reset before any check can set them.
            isSamePartner = false;
            isExistPartner = false;
            isExistPartnerBU = false;
            isExistPartnerIC = false;
            isIC = (txtICO.Text != null && txtICO.Text.Length > 0);
            isAccount = (txtUcet.Text != null && txtUcet.Text.Length > 0);
            DataRow dr = null;
            if (!isIC && !isAccount) { dr = checkAdresaNazev(null, null); }


            DataTable dtBankAccount;
            if (isIC && !isAccount)
            {
                DataTable dtICExists = checkICExists();
                if (isExistPartnerIC)
                {
                    // Each pass runs the same query with the same arguments, so the result depends
                    // only on the first pass; the break ends the loop on a match.
                    foreach (DataRow draw in dtICExists.Rows)
                    {
                        dr = checkAdresaNazev(txtICO.Text, null);
                        if (isSamePartner) break;
                    }
                    if (!isSamePartner)
                    {
                        Hashtable param = new Hashtable();
                        param.Add("jednorazovy", 0);
                        // Loads the full agenda row of the first IČ hit so slozHlasku can describe
                        // it in the message.
                        DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("OPagendaPartner", Session.Current.ID, " po.id='" + dtICExists.Rows[0]["id"].ToString() + "'", param);
                        dr = dt.Rows[0];
                    }
                }
                else
                {
                    result = "OK";
                }
            }

            if (!isIC && isAccount)
            {
                // The field cPobocka_id is passed; in ADD mode it is null here and receives a
                // generated Guid inside the call.
                dtBankAccount = checkBankovniUcetExist(cPobocka_id.ToString());
                if (isExistPartnerBU)
                {
                    foreach (DataRow draw in dtBankAccount.Rows)
                    {
                        dr = checkAdresaNazev(null, txtUcet.Text);
                        if (isSamePartner)
                            break;
                    }
                    if (!isSamePartner)
                    {
                        Hashtable param = new Hashtable();
                        param.Add("jednorazovy", 0);
                        DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("OPagendaPartner", Session.Current.ID, " po.id='" + dtBankAccount.Rows[0]["cPobocka_id"].ToString() + "'", param);
                        dr = dt.Rows[0];
                    }
                }
                else
                {
                    result = "OK";
                }

            }

            if (isIC && isAccount)
            {
                DataTable dtICExists = checkICExists();
                if (isExistPartnerIC)
                {
                    // When IČ and account both hit, the account hit decides which record is shown.
                    // When only the IČ hits, the first IČ hit is shown instead.
                    dtBankAccount = checkBankovniUcetExist(this.cPobocka_id.ToString());
                    if (isExistPartnerBU)
                    {
                        foreach (DataRow draw in dtBankAccount.Rows)
                        {
                            dr = checkAdresaNazev(txtICO.Text, txtUcet.Text);
                            if (isSamePartner) break;
                        }
                        if (!isSamePartner)
                        {
                            Hashtable param = new Hashtable();
                            param.Add("jednorazovy", 0);
                            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("OPagendaPartner", Session.Current.ID, " po.id='" + dtBankAccount.Rows[0]["cPobocka_id"].ToString() + "'", param);
                            dr = dt.Rows[0];
                        }
                    }
                    else
                    {
                        Hashtable param = new Hashtable();
                        param.Add("jednorazovy", 0);
                        DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("OPagendaPartner", Session.Current.ID, " po.id='" + dtICExists.Rows[0]["id"].ToString() + "'", param);
                        dr = dt.Rows[0];
                    }
                }
                else
                {
                    dtBankAccount = checkBankovniUcetExist(this.cPobocka_id.ToString());
                    if (isExistPartnerBU)
                    {
                        foreach (DataRow draw in dtBankAccount.Rows)
                        {
                            dr = checkAdresaNazev(txtICO.Text, txtUcet.Text);
                            if (isSamePartner) break;
                        }
                        if (!isSamePartner)
                        {
                            Hashtable param = new Hashtable();
                            param.Add("jednorazovy", 0);
                            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("OPagendaPartner", Session.Current.ID, " po.id='" + dtBankAccount.Rows[0]["cPobocka_id"].ToString() + "'", param);
                            dr = dt.Rows[0];
                        }
                    }
                    else
                    {
                        result = "OK";
                    }
                }
            }

            // Whichever checks hit pick the wording: IČ, bank account, or both. The later
            // assignments override the earlier ones.
            if (isExistPartner && !isSamePartner)
            {
                string where = null;
                if (isExistPartnerIC) where = "IČ";
                if (isExistPartnerBU) where = "bankovním účtem";
                if (isExistPartnerIC && isExistPartnerBU) where = "IČ nebo bankovním účtem";
                AvMessageBox.Show(string.Format("V databázi již existuje partner se stejným " + where + ".\n{0}", slozHlasku(dr)), "Partner", MessageBoxButtons.OK, MessageBoxIcon.Information);
                result = "NO";
            }
            // The two blocks are exclusive, since the first needs isSamePartner false. Choosing
            // Yes loads the matched partner and branch as the result, so Partner and Pobocka
            // return them.
            if (isSamePartner)
            {
                if (AvMessageBox.Show(string.Format("V databázi existuje partner se stejnými údaji:\n{0} \n\nPřejete si ho použít ?", slozHlasku(dr)), "Partner", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.__cPobocka = new cPobocka(Session.Current.ID);
                    this.__cPartner = new cPartner(Session.Current.ID);
                    this.__cPartner = (cPartner)this.__cPartner.ClientLoad(dr["cPartner_id"].ToString());
                    this.__cPobocka = (cPobocka)this.__cPobocka.ClientLoad(dr["id"].ToString());            
                    result = "OLD";
                }
                else result = "NO";
            }
            return result;
        }

        /// <summary>
        /// Builds a multi-line description of an agenda row: code and name, IČ, street and house
        /// number, postcode and town. The bank part includes account/bank code and specific symbol
        /// when the branch has an account, otherwise "nemá". The placeholders are numbered out of
        /// order so IČ appears right after the name line.
        /// </summary>
        private string slozHlasku(DataRow dr)
        {
            string result = null;
            if (dr["ucetPobocka"].ToString() != null && dr["ucetPobocka"].ToString().Length > 0)
            {
                string hlaseni = "\n{0} {1}\nIČ: {6}\n{2} {3}\n{4} {5}\nBankovní účet: {7}/{8}\nSpecifický symbol: {9}";
                result = string.Format(hlaseni, dr["kodPartnera"].ToString(), dr["nazev"].ToString(), dr["ulice"].ToString() == null ? "" : dr["ulice"].ToString(), dr["cisloDomovni"].ToString(),
                    dr["psc"].ToString(), dr["obec"].ToString(), dr["ico"].ToString(), dr["ucetPobocka"].ToString(), dr["kodBanky"].ToString(), dr["specSymbolPobocka"].ToString() == null ? "" : dr["specSymbolPobocka"].ToString());
            }
            else
            {
                string hlaseni = "\n{0} {1}\nIČ: {6}\n{2} {3}\n{4} {5}\nBankovní účet: nemá ";
                result = string.Format(hlaseni, dr["kodPartnera"].ToString(), dr["nazev"].ToString(), dr["ulice"].ToString() == null ? "" : dr["ulice"].ToString(), dr["cisloDomovni"].ToString(),
                    dr["psc"].ToString(), dr["obec"].ToString(), dr["ico"].ToString());
            }
            return result;

        }

        /// <summary>
        /// Passes the account, the specific symbol only when it is non-empty (null text passes
        /// null), the bank (or a generated Guid), the branch and the current account id (or a
        /// generated Guid). "cBankovniUcetDuplicita" decides what counts as a duplicate. Any
        /// returned row sets both flags.
        /// </summary>
        private DataTable checkBankovniUcetExist(string cPobocka_id)
        {
            Hashtable param = new Hashtable();
            param.Add("ucet", txtUcet.Text);
            if (txtSpecS.Text == null) param.Add("specSymbol", null);
            else { if (!txtSpecS.Text.Equals("")) param.Add("specSymbol", txtSpecS.Text); }
            // On ADD the field is still null, and a new Guid stands in for it. The query is given
            // the field's value, not the parameter that shadows it.
            if (this.cPobocka_id.IsNull) this.cPobocka_id = Guid.NewGuid();
            if (ciselnikBanka.Key != null) param.Add("cBanka_id", ciselnikBanka.Key); else param.Add("cBanka_id", Guid.NewGuid());
            param.Add("cObject_id", this.cPobocka_id.ToString());
            if (this._cBankovniUcty.ID != null) param.Add("cBankovniUcet_id", this._cBankovniUcty.ID); else param.Add("cBankovniUcet_id", Guid.NewGuid());
            param.Add("cObjectName", "cPobocka");

            DataTable existBankovniUcet = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcetDuplicita", Session.Current.ID, null, param);
            if (existBankovniUcet.Rows.Count > 0)
            {
                isExistPartner = true;
                isExistPartnerBU = true;
            }
            return existBankovniUcet;
        }

        /// <summary>
        /// Doubles single quotes so the value fits inside a quoted SQL literal, e.g. O'Neil becomes
        /// O''Neil. Null stays null and prints as nothing in String.Format.
        /// </summary>
        private static string sqlText(object value)
        {
            string text = value == null ? null : value.ToString();
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Looks for an active branch with the same name and address as in the form. Empty street
        /// or part of town must be null in the database. Null validity bounds count as 10000 days
        /// before or after now. For IČ and account, only whether the argument is null matters.
        /// Non-null always matches the form's text. Null matches the form's text when it is filled,
        /// otherwise an empty stored value. A hit sets isSamePartner and returns the first row.
        /// </summary>
        private DataRow checkAdresaNazev(string IC, string _ucetPobocka)
        {
            DataRow result = null;
            cAdresa newAdresa = this.avAdresy.Adresa;


            string where = String.Format(" pa.nazev='{0}' and a.obec='{1}' and a.psc='{2}' and a.cisloDomovni='{3}' and a.cStat_id='{4}' ",
                sqlText(txtNazev.Text), sqlText(newAdresa.Obec), sqlText(newAdresa.Psc), sqlText(newAdresa.CisloDomovni), newAdresa.CStat_id);

            where += (!newAdresa.Ulice.IsNull && newAdresa.Ulice.Length != 0) ? " and a.ulice='" + sqlText(newAdresa.Ulice) + "'" : " and a.ulice is null";
            where += (!newAdresa.CastObce.IsNull && newAdresa.CastObce.Length != 0)
                         ? " and a.castObce='" + sqlText(newAdresa.CastObce) + "'"
                         : " and a.castObce is null";
            where +=
                " and IsNUll(po.platnostOd,getDate()-10000) < getdate() and IsNull(po.platnostDo,getdate()+10000) > getDate()";

            // The IC argument's value is never used; only its nullness chooses the clause.
            if (IC == null)
                where += (txtICO.Text != null && txtICO.Text.Length != 0) ? " and pa.ico='" + txtICO.Text + "'" : " and (pa.ico is null or len(pa.ico)=0 )";
            else where += " and pa.ico='" + txtICO.Text + "'";
            if (_ucetPobocka == null)
                where += (txtUcet.Text != null && txtUcet.Text.Length != 0) ? " and buS.ucet='" + sqlText(txtUcet.Text) + "'" : " and (buS.ucet is null or len(buS.ucet)=0 )";
            else where += " and buS.ucet='" + sqlText(txtUcet.Text) + "'";

	
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("OPagendaPartner", Session.Current.ID, where, null);
            if (dt.Rows.Count > 0)
            {
                result = dt.Rows[0];
                this.isSamePartner = true;
            }
            return result;
        }
        /// <summary>
        /// Finds partners with the entered IČ in cOPPartnerMaxKod, leaving out the current partner
        /// when it already has an id. The datOd/datDo parameters are passed as null. Any row sets
        /// isExistPartner and isExistPartnerIC, and the table is returned so the caller can use the
        /// first hit's id.
        /// </summary>
        private DataTable checkICExists()
        {
            Hashtable param = new Hashtable();
            param.Add("datOd", null);
            param.Add("datDo", null);
            string where = null;
            if (this._cPartner.ID != null)
                where = "PA.ico='" + txtICO.Text + "' AND PA.id != '" + this._cPartner.ID.ToString() + "'";
            else
                where = "PA.ico='" + txtICO.Text + "'";
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cOPPartnerMaxKod", Session.Current.ID, where, param);
            if (dt.Rows.Count > 0)
            {
                this.isExistPartner = true;
                this.isExistPartnerIC = true;
            }
            return dt;
        }

        #endregion

    }
}
