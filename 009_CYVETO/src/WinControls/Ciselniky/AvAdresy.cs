/*
 * A Windows Forms control for viewing and editing the addresses of one owning object, either as a
 * grid plus a detail panel (MultiView) or as a single detail form. NactiAdresy loads the rows into
 * dtAdresa using the object name, id, type and the "zakladni" flag kept in additionalParms. In
 * multi view, the grid's SynchronizeEvent copies the selected row into the text boxes and pickers.
 * The Add, Edit, Delete and Save buttons change rows of dtAdresa only in memory. The public Save
 * and Delete methods then walk the row states and push each changed row to the server through
 * fillSaveAdresy and a reused cAdresa object. Shared state is drAdresa (the current row),
 * readOnly, defaultStat and the remembered Top positions used to move rows when fields are hidden.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.Basic;
using Prizpusobeni = CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Prizpusobeni;


namespace CYVETO.WinControls.Ciselniky
{
	public class AvAdresy : CYVETO.WinControls.Custom.AvFormBasedOnUserControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Built in constructGrid by the Prizpusobeni factory; its SynchronizeEvent drives
		/// Synchronize, which refills the detail panel from the selected row.
		/// </summary>
		private Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma gridAdresa;
		private string UID;
		private cAdresa _cAdresa;
		/// <summary>
		/// The four Top fields hold the designer positions captured in the constructor.
		/// ChangePositionObecStat uses them both to shift rows up and to restore them.
		/// </summary>
		private int iTopStatPopis = 0;
		private int iTopStatText = 0;
		private int iTopObecText = 0;
		private int iTopPostaText = 0;
		/// <summary>
		/// Filled by NactiAdresy and reused by fillSaveAdresy for its lookups, so Save and Delete
		/// rely on NactiAdresy having run first.
		/// </summary>
		private System.Collections.Hashtable additionalParms;
		private string object_name;
		private string object_id;
		private CYVETO.WinControls.Basic.AvPanel panelSeznamAdres;
		private CYVETO.WinControls.Basic.AvPanel panelDetal;
		private CYVETO.WinControls.Basic.AvPanel panelButons;
		private CYVETO.WinControls.Basic.AvButton cmdSave;
		private CYVETO.WinControls.Basic.AvButton cmdDelete;
		private CYVETO.WinControls.Basic.AvButton cmdEdit;
		private CYVETO.WinControls.Basic.AvButton cmAddNew;
		private CYVETO.WinControls.Basic.AvPanel panelDetailAdresa;
		private CYVETO.WinControls.Basic.AvLabel lblStat;
		private CYVETO.WinControls.Basic.AvLabel lblOkres;
		private CYVETO.WinControls.Basic.AvLabel lblCastObce;
		private CYVETO.WinControls.Basic.AvLabel avLabel1;
		private CYVETO.WinControls.Basic.AvLabel lblCislo;
		private CYVETO.WinControls.Basic.AvLabel lblUlice;
		private CYVETO.WinControls.Basic.AvTextBox txtCisloDomovni;
		private CYVETO.WinControls.Basic.AvTextBox txtCisloPopisne;
		private CYVETO.WinControls.Basic.AvTextBox txtCastObce;
		private CiselnikOkres ciselnikOkres1;
		private CiselnikObecPSC ciselnikObecPSC;
		private CiselnikStat ciselnikStat;
		private CYVETO.WinControls.Basic.AvTextBox txtPosta;
		private CYVETO.WinControls.Basic.AvLabel lblPosta;
		private CYVETO.WinControls.Basic.AvTextBox txtUlice;

		/// <summary>
		/// Detaches every handler attached in the constructor, InitializeComponent and
		/// constructGrid, then lets the grid release its own objects if it supports the same
		/// interface.
		/// </summary>
		public override void OdstranSiObjekty()
		{
			odstranSiObjektyVolano = true;
			ciselnikStat.AfterKeyChangeEvent-=new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(ciselnikStat_AfterKeyChangeEvent);
			cmdSave.Click-=new EventHandler(cmdSave_Click);
			cmdDelete.Click-=new EventHandler(cmdDelete_Click);
			cmdEdit.Click-=new EventHandler(cmdEdit_Click);
			cmAddNew.Click-=new EventHandler(cmAddNew_Click);
			this.Load-=new EventHandler(avAdresy_Load);
			this.gridAdresa.SynchronizeEvent-=new CYVETO.WinControls.Interfaces.SynchronizeDelegate(Synchronize);
			if (gridAdresa is CYVETOFramework.IOdstranSiObjekty) 
				((CYVETOFramework.IOdstranSiObjekty)gridAdresa).OdstranSiObjekty();
		}
		public AvAdresy()
		{
			try 
			{
				// The state picker is created in code rather than by the designer; its layout is
				// set below and it is added to panelDetailAdresa by hand.
				ciselnikStat = new CiselnikStat(!ReadOnly, false);
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
                // Gives the Adresa getter an instance to fill from the controls even before any
                // load.
                this.adresa = new CYVETO.CYVETOFramework.cAdresa(Session.Current.ID);
				this.ciselnikStat.Povinne = true;
				this.txtCisloDomovni.Povinne = true;
				this.ciselnikObecPSC.PovinneObec = true;
				ciselnikStat.Display = null;
				ciselnikStat.DisplayWidth = 346;
				ciselnikStat.FillText = true;
				ciselnikStat.Location = new System.Drawing.Point(64, 100);
				ciselnikStat.Name = "ciselnikStat";
				ciselnikStat.PolozkaContextMenu = null;
				ciselnikStat.Size = new System.Drawing.Size(362, 20);
				ciselnikStat.TabIndex = 6;
				ciselnikStat.WHEre = null;
				// The default state key is compared case-insensitively in fillFullControl and
				// ciselnikStat_AfterKeyChangeEvent; both call ToLower on it, so it must not be
				// null there.
				defaultStat = cParametr.DejHodnotu("OO", "GC", "DefaultStat", Session.Current.ID);
				ciselnikStat.AfterKeyChangeEvent+=new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(ciselnikStat_AfterKeyChangeEvent);
				ciselnikObecPSC.FillTextObec = true;
				ciselnikObecPSC.FillTextPSC = true;
				this.panelDetailAdresa.Controls.Add(ciselnikStat);
				ciselnikObecPSC.PSCChanged += new CYVETO.WinControls.Ciselniky.CiselnikObecPSC.PSCChangedHandler(ciselnikObecPSC_PSCChanged);
			}
			catch{}
			try 
			{
				constructGrid();
			}
			catch{}
			try 
			{
				// These positions are the ones ChangePositionObecStat puts back. With the designer
				// values they are 52 for the town/postcode row and 76 for the post office row.
				iTopObecText = ciselnikObecPSC.Top;
				iTopPostaText = txtPosta.Top;
			} 
			catch{}
			// Unlike the blocks above, these lines have no try around them. With the values set
			// above, iTopStatPopis is 99 and iTopStatText is 100.
			iTopStatPopis = lblStat.Top;
			iTopStatText = ciselnikStat.Top;
		}

		/// <summary>
		/// Fills the post office box from the "posta" column of the postcode row passed as sender.
		/// A null key clears the box. Nothing changes while the control is read-only.
		/// </summary>
		private void ciselnikObecPSC_PSCChanged(object sender, string key)
		{
			if(!readOnly)
			{
				if (sender != null && sender is DataRow)
					txtPosta.Text = ((DataRow)sender)["posta"].ToString();

				if (key == null)
					txtPosta.Text = null;
			}
		}
		/// <summary>
		/// The row currently shown in the detail panel. Synchronize, NactiAdresy and cmAddNew_Click
		/// set it; cmdSave_Click, Save, Delete and fillSaveAdresy read or write it.
		/// </summary>
		DataRow drAdresa = null;
		DataTable dtAdresa = null;
		string defaultStat = null;
		/// <summary>
		/// True when the chosen state key equals defaultStat or is null; it also decides whether
		/// the postcode picker is shown.
		/// </summary>
		bool defaultStatSelected = false;
		string cZaznam_id = null;
		bool readOnly = false;
		bool ciselnikyAktual = false;
		bool showInDetail = false;
		bool multiView = true;
		private bool showOkres = true;
		private bool showPSC = true;
		private bool zakladni = true;
		private string typ = "S";
		bool showStat = true;
		bool showCastObce = true;
		string textikKNovemuZaznamu = "";
		/// <summary>
		/// Keeps zrobSloupce from mapping the grid columns more than once.
		/// </summary>
		private bool sloupceUzBylyVytvoreny = false;
		private bool povinne = true;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelSeznamAdres = new CYVETO.WinControls.Basic.AvPanel();
			this.panelDetal = new CYVETO.WinControls.Basic.AvPanel();
			this.panelButons = new CYVETO.WinControls.Basic.AvPanel();
			this.cmdSave = new CYVETO.WinControls.Basic.AvButton();
			this.cmdDelete = new CYVETO.WinControls.Basic.AvButton();
			this.cmdEdit = new CYVETO.WinControls.Basic.AvButton();
			this.cmAddNew = new CYVETO.WinControls.Basic.AvButton();
			this.panelDetailAdresa = new CYVETO.WinControls.Basic.AvPanel();
			this.ciselnikObecPSC = new CYVETO.WinControls.Ciselniky.CiselnikObecPSC();
			this.ciselnikOkres1 = new CYVETO.WinControls.Ciselniky.CiselnikOkres();
			this.lblStat = new CYVETO.WinControls.Basic.AvLabel();
			this.lblOkres = new CYVETO.WinControls.Basic.AvLabel();
			this.lblCastObce = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
			this.lblCislo = new CYVETO.WinControls.Basic.AvLabel();
			this.lblUlice = new CYVETO.WinControls.Basic.AvLabel();
			this.txtCisloDomovni = new CYVETO.WinControls.Basic.AvTextBox();
			this.txtCisloPopisne = new CYVETO.WinControls.Basic.AvTextBox();
			this.txtCastObce = new CYVETO.WinControls.Basic.AvTextBox();
			this.txtUlice = new CYVETO.WinControls.Basic.AvTextBox();
			this.lblPosta = new CYVETO.WinControls.Basic.AvLabel();
			this.txtPosta = new CYVETO.WinControls.Basic.AvTextBox();
			this.HorniPanel.SuspendLayout();
			this.panelDetal.SuspendLayout();
			this.panelButons.SuspendLayout();
			this.panelDetailAdresa.SuspendLayout();
			this.SuspendLayout();
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 304);
			this.DolniPanel.Size = new System.Drawing.Size(540, 8);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.panelSeznamAdres);
			this.HorniPanel.Controls.Add(this.panelDetal);
			this.HorniPanel.Size = new System.Drawing.Size(540, 304);
			// 
			// panelSeznamAdres
			// 
			this.panelSeznamAdres.BackColor = System.Drawing.SystemColors.Control;
			this.panelSeznamAdres.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSeznamAdres.Location = new System.Drawing.Point(0, 0);
			this.panelSeznamAdres.Name = "panelSeznamAdres";
			this.panelSeznamAdres.Size = new System.Drawing.Size(540, 179);
			this.panelSeznamAdres.TabIndex = 0;
			// 
			// panelDetal
			// 
			this.panelDetal.Controls.Add(this.panelButons);
			this.panelDetal.Controls.Add(this.panelDetailAdresa);
			this.panelDetal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelDetal.Location = new System.Drawing.Point(0, 179);
			this.panelDetal.Name = "panelDetal";
			this.panelDetal.Size = new System.Drawing.Size(540, 125);
			this.panelDetal.TabIndex = 1;
			// 
			// panelButons
			// 
			this.panelButons.BackColor = System.Drawing.SystemColors.Control;
			this.panelButons.Controls.Add(this.cmdSave);
			this.panelButons.Controls.Add(this.cmdDelete);
			this.panelButons.Controls.Add(this.cmdEdit);
			this.panelButons.Controls.Add(this.cmAddNew);
			this.panelButons.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButons.Location = new System.Drawing.Point(460, 0);
			this.panelButons.Name = "panelButons";
			this.panelButons.Size = new System.Drawing.Size(80, 125);
			this.panelButons.TabIndex = 1;
			// 
			// cmdSave
			// 
			this.cmdSave.BackColor = System.Drawing.SystemColors.Control;
			this.cmdSave.Enabled = false;
			this.cmdSave.Location = new System.Drawing.Point(8, 76);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(68, 20);
			this.cmdSave.TabIndex = 3;
			this.cmdSave.Text = "&Uložit";
			this.cmdSave.TriTecky = false;
			this.cmdSave.UseVisualStyleBackColor = false;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.BackColor = System.Drawing.SystemColors.Control;
			this.cmdDelete.Location = new System.Drawing.Point(8, 52);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(68, 20);
			this.cmdDelete.TabIndex = 2;
			this.cmdDelete.Text = "&Smazat";
			this.cmdDelete.TriTecky = false;
			this.cmdDelete.UseVisualStyleBackColor = false;
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// cmdEdit
			// 
			this.cmdEdit.BackColor = System.Drawing.SystemColors.Control;
			this.cmdEdit.Location = new System.Drawing.Point(8, 28);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size(68, 20);
			this.cmdEdit.TabIndex = 1;
			this.cmdEdit.Text = "&Opravit";
			this.cmdEdit.TriTecky = false;
			this.cmdEdit.UseVisualStyleBackColor = false;
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// cmAddNew
			// 
			this.cmAddNew.BackColor = System.Drawing.SystemColors.Control;
			this.cmAddNew.Location = new System.Drawing.Point(8, 4);
			this.cmAddNew.Name = "cmAddNew";
			this.cmAddNew.Size = new System.Drawing.Size(68, 20);
			this.cmAddNew.TabIndex = 0;
			this.cmAddNew.Text = "&Přidat";
			this.cmAddNew.TriTecky = false;
			this.cmAddNew.UseVisualStyleBackColor = false;
			this.cmAddNew.Click += new System.EventHandler(this.cmAddNew_Click);
			// 
			// panelDetailAdresa
			// 
			this.panelDetailAdresa.BackColor = System.Drawing.SystemColors.Control;
			this.panelDetailAdresa.Controls.Add(this.txtPosta);
			this.panelDetailAdresa.Controls.Add(this.lblPosta);
			this.panelDetailAdresa.Controls.Add(this.ciselnikObecPSC);
			this.panelDetailAdresa.Controls.Add(this.ciselnikOkres1);
			this.panelDetailAdresa.Controls.Add(this.lblStat);
			this.panelDetailAdresa.Controls.Add(this.lblOkres);
			this.panelDetailAdresa.Controls.Add(this.lblCastObce);
			this.panelDetailAdresa.Controls.Add(this.avLabel1);
			this.panelDetailAdresa.Controls.Add(this.lblCislo);
			this.panelDetailAdresa.Controls.Add(this.lblUlice);
			this.panelDetailAdresa.Controls.Add(this.txtCisloDomovni);
			this.panelDetailAdresa.Controls.Add(this.txtCisloPopisne);
			this.panelDetailAdresa.Controls.Add(this.txtCastObce);
			this.panelDetailAdresa.Controls.Add(this.txtUlice);
			this.panelDetailAdresa.Location = new System.Drawing.Point(0, 0);
			this.panelDetailAdresa.Name = "panelDetailAdresa";
			this.panelDetailAdresa.Size = new System.Drawing.Size(456, 125);
			this.panelDetailAdresa.TabIndex = 0;
			// 
			// ciselnikObecPSC
			// 
			this.ciselnikObecPSC.DalsiWhere = null;
			this.ciselnikObecPSC.FillTextObec = false;
			this.ciselnikObecPSC.FillTextPSC = false;
			this.ciselnikObecPSC.GuidProShozeniFrmWorking = null;
			this.ciselnikObecPSC.HromadneNenastavovatNePovinneVSetReadOnly = true;
			this.ciselnikObecPSC.KontrolovatSoubeh = false;
			this.ciselnikObecPSC.Location = new System.Drawing.Point(0, 52);
			this.ciselnikObecPSC.ModAddParams = false;
			this.ciselnikObecPSC.NadpisNadForm = null;
			this.ciselnikObecPSC.Name = "ciselnikObecPSC";
			this.ciselnikObecPSC.PictureBoxProNevyplneny = null;
			this.ciselnikObecPSC.PovinneObec = false;
			this.ciselnikObecPSC.PovinnePSC = false;
			this.ciselnikObecPSC.RefreshObject = null;
			this.ciselnikObecPSC.SelectedObec = "";
			this.ciselnikObecPSC.SelectedPSC = "";
			this.ciselnikObecPSC.ShowCiselnik = false;
			this.ciselnikObecPSC.Size = new System.Drawing.Size(444, 20);
			this.ciselnikObecPSC.CYVETODialogResult = CYVETO.Prizpusobeni.CYVETODialogResult.OK;
			this.ciselnikObecPSC.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ciselnikObecPSC.TabIndex = 5;
			this.ciselnikObecPSC.Thisform = null;
			this.ciselnikObecPSC.TopMost = false;
			this.ciselnikObecPSC.VsechnyVyrazy = false;
			this.ciselnikObecPSC.WindowState = System.Windows.Forms.FormWindowState.Normal;
			// 
			// ciselnikOkres1
			// 
			this.ciselnikOkres1.DalsiWhere = null;
			this.ciselnikOkres1.Display = "";
			this.ciselnikOkres1.FillText = false;
			this.ciselnikOkres1.JsemVeFiltru = false;
			this.ciselnikOkres1.Key = null;
			this.ciselnikOkres1.Location = new System.Drawing.Point(276, 28);
			this.ciselnikOkres1.MaxLength = 32767;
			this.ciselnikOkres1.ModAddParams = false;
			this.ciselnikOkres1.MultiCiselnikVSestave = null;
			this.ciselnikOkres1.Name = "ciselnikOkres1";
			this.ciselnikOkres1.NenastavovatNahodnouHodnotu = false;
			this.ciselnikOkres1.ObjektVyplneneHodnoty = null;
			this.ciselnikOkres1.ParametryProAgendu = null;
			this.ciselnikOkres1.PictureBoxProNevyplneny = null;
			this.ciselnikOkres1.PolozkaContextMenu = null;
			this.ciselnikOkres1.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
			this.ciselnikOkres1.Size = new System.Drawing.Size(140, 20);
			this.ciselnikOkres1.TabIndex = 4;
			this.ciselnikOkres1.VsechnyVyrazy = false;
			this.ciselnikOkres1.Where = null;
			this.ciselnikOkres1.WHEre = null;
			// 
			// lblStat
			// 
			this.lblStat.BackColor = System.Drawing.SystemColors.Control;
			this.lblStat.GuidProText = "AvAdresy.lblStat";
			this.lblStat.Location = new System.Drawing.Point(0, 99);
			this.lblStat.Name = "lblStat";
			this.lblStat.Size = new System.Drawing.Size(29, 13);
			this.lblStat.TabIndex = 14;
			this.lblStat.Text = "Stát:";
			// 
			// lblOkres
			// 
			this.lblOkres.BackColor = System.Drawing.SystemColors.Control;
			this.lblOkres.GuidProText = "AvAdresy.lblOkres";
			this.lblOkres.Location = new System.Drawing.Point(236, 32);
			this.lblOkres.Name = "lblOkres";
			this.lblOkres.Size = new System.Drawing.Size(38, 13);
			this.lblOkres.TabIndex = 11;
			this.lblOkres.Text = "Okres:";
			// 
			// lblCastObce
			// 
			this.lblCastObce.AutoSize = false;
			this.lblCastObce.BackColor = System.Drawing.SystemColors.Control;
			this.lblCastObce.GuidProText = "AvAdresy.lblCastObce";
			this.lblCastObce.Location = new System.Drawing.Point(0, 32);
			this.lblCastObce.Name = "lblCastObce";
			this.lblCastObce.Size = new System.Drawing.Size(58, 13);
			this.lblCastObce.TabIndex = 8;
			this.lblCastObce.Text = "Část obce:";
			// 
			// avLabel1
			// 
			this.avLabel1.BackColor = System.Drawing.SystemColors.Control;
			this.avLabel1.GuidProText = "AvAdresy.lblCislo";
			this.avLabel1.Location = new System.Drawing.Point(340, 8);
			this.avLabel1.Name = "avLabel1";
			this.avLabel1.Size = new System.Drawing.Size(12, 13);
			this.avLabel1.TabIndex = 7;
			this.avLabel1.Text = "/";
			this.avLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCislo
			// 
			this.lblCislo.BackColor = System.Drawing.SystemColors.Control;
			this.lblCislo.GuidProText = "AvAdresy.lblCislo";
			this.lblCislo.Location = new System.Drawing.Point(240, 8);
			this.lblCislo.Name = "lblCislo";
			this.lblCislo.Size = new System.Drawing.Size(34, 13);
			this.lblCislo.TabIndex = 6;
			this.lblCislo.Text = "Číslo:";
			// 
			// lblUlice
			// 
			this.lblUlice.BackColor = System.Drawing.SystemColors.Control;
			this.lblUlice.GuidProText = "AvAdresy.lblUlice";
			this.lblUlice.Location = new System.Drawing.Point(0, 8);
			this.lblUlice.Name = "lblUlice";
			this.lblUlice.Size = new System.Drawing.Size(34, 13);
			this.lblUlice.TabIndex = 5;
			this.lblUlice.Text = "Ulice:";
			// 
			// txtCisloDomovni
			// 
			this.txtCisloDomovni.Location = new System.Drawing.Point(276, 4);
			this.txtCisloDomovni.MaxLength = 4;
			this.txtCisloDomovni.Name = "txtCisloDomovni";
			this.txtCisloDomovni.NenastavovatNahodnouHodnotu = false;
			this.txtCisloDomovni.ObjektVyplneneHodnoty = null;
			this.txtCisloDomovni.Povinne = true;
			this.txtCisloDomovni.Size = new System.Drawing.Size(56, 20);
			this.txtCisloDomovni.TabIndex = 1;
			// 
			// txtCisloPopisne
			// 
			this.txtCisloPopisne.Location = new System.Drawing.Point(356, 4);
			this.txtCisloPopisne.MaxLength = 4;
			this.txtCisloPopisne.Name = "txtCisloPopisne";
			this.txtCisloPopisne.NenastavovatNahodnouHodnotu = false;
			this.txtCisloPopisne.ObjektVyplneneHodnoty = null;
			this.txtCisloPopisne.Size = new System.Drawing.Size(56, 20);
			this.txtCisloPopisne.TabIndex = 2;
			// 
			// txtCastObce
			// 
			this.txtCastObce.Location = new System.Drawing.Point(64, 28);
			this.txtCastObce.MaxLength = 48;
			this.txtCastObce.Name = "txtCastObce";
			this.txtCastObce.NenastavovatNahodnouHodnotu = false;
			this.txtCastObce.ObjektVyplneneHodnoty = null;
			this.txtCastObce.Size = new System.Drawing.Size(152, 20);
			this.txtCastObce.TabIndex = 3;
			// 
			// txtUlice
			// 
			this.txtUlice.Location = new System.Drawing.Point(64, 4);
			this.txtUlice.MaxLength = 48;
			this.txtUlice.Name = "txtUlice";
			this.txtUlice.NenastavovatNahodnouHodnotu = false;
			this.txtUlice.ObjektVyplneneHodnoty = null;
			this.txtUlice.Size = new System.Drawing.Size(152, 20);
			this.txtUlice.TabIndex = 0;
			// 
			// lblPosta
			// 
			this.lblPosta.BackColor = System.Drawing.SystemColors.Control;
			this.lblPosta.GuidProText = "AvAdresy.lblPosta";
			this.lblPosta.Location = new System.Drawing.Point(0, 76);
			this.lblPosta.Name = "lblPosta";
			this.lblPosta.Size = new System.Drawing.Size(96, 13);
			this.lblPosta.TabIndex = 15;
			this.lblPosta.Text = "Doručovací pošta:";
			// 
			// txtPosta
			// 
			this.txtPosta.Enabled = false;
			this.txtPosta.Location = new System.Drawing.Point(106, 76);
			this.txtPosta.MaxLength = 48;
			this.txtPosta.Name = "txtPosta";
			this.txtPosta.NenastavovatNahodnouHodnotu = false;
			this.txtPosta.ObjektVyplneneHodnoty = null;
			this.txtPosta.Size = new System.Drawing.Size(306, 20);
			this.txtPosta.TabIndex = 16;
			// 
			// AvAdresy
			// 
			this.Name = "AvAdresy";
			this.Size = new System.Drawing.Size(540, 312);
			this.Load += new System.EventHandler(this.avAdresy_Load);
			this.HorniPanel.ResumeLayout(false);
			this.panelDetal.ResumeLayout(false);
			this.panelButons.ResumeLayout(false);
			this.panelDetailAdresa.ResumeLayout(false);
			this.panelDetailAdresa.PerformLayout();
			this.ResumeLayout(false);

		}
		public void DorucovaciPostaEnabled(bool enable)
		{
			txtPosta.Enabled = enable;
		}
		#endregion
		private void CheckKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			CYVETO.WinControls.Report.Utility.KeyFilter_Number (sender,e);
		}
		private void CheckTextChanged(object sender, System.EventArgs e)
		{
			CYVETO.WinControls.Report.Utility.TextChanged_TextChanged (sender, e);
		}
		/// <summary>
		/// Reading the property first refreshes the stored cAdresa from the controls through
		/// getAdresuZTextBoxu. The setter only stores the value.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false),DefaultValue(null)]
		public CYVETO.CYVETOFramework.cAdresa Adresa
		{
			set{this.adresa = value;}
			get 
			{
				getAdresuZTextBoxu();
				return this.adresa;
			}
		}
		private CYVETO.CYVETOFramework.cAdresa adresa = null;
		private string cadresa_id = null;
		[DefaultValue(null)]public string cAdresa_id {
			get {
				return cadresa_id;
			}
			set {
				cadresa_id = value;
			}
		}
		/// <summary>
		/// Turning this on forces MultiView on and undocks the detail panel. Synchronize then
		/// ignores grid selection changes, so the detail panel no longer follows the grid.
		/// </summary>
		[DefaultValue(false)] public bool ShowInDetail
		{
			get{return showInDetail;}
			set
			{
				showInDetail = value;
				if(showInDetail)
				{
					if (!MultiView)
						MultiView = true;
					panelDetal.Dock = DockStyle.None;
				}
				else
					panelDetal.Dock = DockStyle.Bottom;
				panelSeznamAdres.Dock = DockStyle.Fill;
			}
		}
		/// <summary>
		/// Shows or hides the grid and the button column and resizes the control. In single view
		/// the size is 456x110 when both district and town part are hidden, and 456x130 otherwise.
		/// </summary>
		[DefaultValue(true)] public bool MultiView
		{
			get{return multiView;}
			set
			{
				multiView = value;
				panelSeznamAdres.Visible = multiView;
				panelButons.Visible = multiView;
				if(multiView)
				{
					if (showInDetail)
					{
						panelDetal.Dock = DockStyle.None;
					}
					else
					{
						panelDetal.Dock = DockStyle.Bottom;
					}
					panelSeznamAdres.Dock = DockStyle.Fill;
					panelButons.Dock = DockStyle.Right;
					panelDetailAdresa.Dock = DockStyle.Fill;
					this.Size = new Size(496, 264);
				}
				else
				{
					panelDetal.Dock = DockStyle.Fill;
					
					if (!showOkres && !showCastObce)
						this.Size = new Size(456, 110);
					else
						this.Size = new Size(456, 130);
				}	

				// Sizes the state picker to end 5 px past the second number box. For example, with
				// left 356 and width 56, width is 412, so a picker at left 64 becomes 412-64+5=353
				// wide.
				txtCisloPopisne.Width = txtCisloDomovni.Width;
				int width = txtCisloPopisne.Left + txtCisloPopisne.Width;
				ciselnikStat.Width = width - ciselnikStat.Left + 5;
			}
		}
		/// <summary>
		/// Hides or shows the district field. The rows are shifted only when the town part is
		/// hidden as well.
		/// </summary>
		[DefaultValue(true)] public bool ShowOkres
		{
			get{return showOkres;}
			set
			{
				showOkres = value;
				lblOkres.Visible = showOkres;
				try
				{
					ciselnikOkres1.Visible = showOkres;
				}
				catch{}
				ChangePositionObecStat(!showOkres && !showCastObce);
			}
		}
		/// <summary>
		/// Toggles lblCislo together with the town/postcode picker, as the code stands.
		/// </summary>
		[DefaultValue(true)] public bool ShowPSC
		{
			get{return showPSC;}
			set
			{
				showPSC = value;
				lblCislo.Visible = showPSC;
				ciselnikObecPSC.Visible = showPSC;
			}
		}
		/// <summary>
		/// Each set changes Height by the picker height plus 2, whatever the previous value was.
		/// For a 20 px picker, setting true twice adds 44 px.
		/// </summary>
		[DefaultValue(true)] public bool ShowStat
		{
			get{return showStat;}
			set
			{
				showStat = value;
				lblStat.Visible = showStat;
				try
				{
					this.ciselnikStat.Visible = showStat;
					if (showStat)
						this.Height = this.Height + (ciselnikStat.Height + 2);
					else
						this.Height = this.Height - (ciselnikStat.Height + 2);
				}
				catch{}
			}
		}
		[DefaultValue(true)] public bool ShowCastObce
		{
			get{return showCastObce;}
			set
			{
				showCastObce = value;
				lblCastObce.Visible = showCastObce;
				txtCastObce.Visible = showCastObce;
				ChangePositionObecStat(!showCastObce && !showOkres);
			}
		}
		/// <summary>
		/// When presun is true, rows move up one slot each. Town/postcode goes to the town-part row
		/// (28), the post office to the old town row (52), and the state to the old post office row
		/// (76). Otherwise the original Tops are restored.
		/// </summary>
		private void ChangePositionObecStat(bool presun)
		{
			if (presun)
			{
				try
				{
					lblStat.Top = iTopPostaText;
					lblPosta.Top = iTopObecText;
					txtPosta.Top = iTopObecText;
					ciselnikStat.Top = iTopPostaText;
					ciselnikObecPSC.Top = txtCastObce.Top;
				}
				catch{}
				if (!multiView)
					this.Size = new Size(456, 110);
			}
			else
			{
				try
				{
					ciselnikObecPSC.Top = iTopObecText;
				}
				catch{}
				lblPosta.Top = iTopPostaText;
				txtPosta.Top = iTopPostaText;
				lblStat.Top = iTopStatPopis;
				ciselnikStat.Top = iTopStatText;
				if (!multiView)
					this.Size = new Size(456, 130);
			}
		}
		/// <summary>
		/// Used only in grid mode without ShowInDetail. A null row clears the detail panel, which
		/// cmdDelete_Click relies on after the last row is removed.
		/// </summary>
		private void Synchronize (string UID, DataRow dr)
		{
			if (!ShowInDetail)
			{
				this.UID = UID;
				drAdresa = dr;
				if (drAdresa != null)
					fillFullControl();
				else
					fillEmptyControl();
			}
		}
		public void NactiAdresy(string cObject_name, string cObject_id, bool CiselnikyAktual)
		{
			NactiAdresy(cObject_name, cObject_id, CiselnikyAktual, true, "S");
		}
		/// <summary>
		/// CiselnikyAktual also sets editability: false makes the control read-only. The address
		/// query is keyed by object name, id, "zakladni" and "typ".
		/// </summary>
		public void NactiAdresy(string cObject_name, string cObject_id, bool CiselnikyAktual, bool zakladni, string typ)
		{
			this.zakladni = zakladni;
			this.typ = typ;
			readOnly = !CiselnikyAktual;
			object_id = cObject_id;
			object_name = cObject_name;
			ciselnikyAktual = CiselnikyAktual;
			ciselnikObecPSC.NastavAktual(ciselnikyAktual);
			ciselnikOkres1.Aktual = ciselnikyAktual;

			// The table is reused and cleared before filling, because Hashtable.Add throws on a
			// duplicate key.
			if (additionalParms == null)
				additionalParms = new System.Collections.Hashtable();
			else
				additionalParms.Clear();
			if (object_name != null)
				additionalParms.Add("cObject_name", object_name);
			if (object_id != null)
				additionalParms.Add("cObject_id", object_id);
			additionalParms.Add("zakladni", this.zakladni);
			additionalParms.Add("typ", this.typ);
			dtAdresa = cBaseDataCommunication.VratTabulkuZSQL ("cAdresa", Session.Current.ID, null, additionalParms);
			if (dtAdresa.Rows.Count > 0)
			{
				// The first row's id is remembered for the Adresa getter, which reloads that
				// record by it.
				cadresa_id = dtAdresa.Rows[0]["id"].ToString ();
				if (dtAdresa.Rows[0]["id"].ToString() == null || dtAdresa.Rows[0]["id"].ToString () == "")
				{
					drAdresa = dtAdresa.Rows[0];
					fillEmptyControl();
				}
				else
				{
					drAdresa = dtAdresa.Rows[0];
					fillFullControl();
				}
			}
			else
			{
				// With no rows, Rows[0] throws and the catch runs. In single view it adds one
				// empty row, so Save always has a drAdresa to write into.
				try
				{
					drAdresa = dtAdresa.Rows[0];
				}
				catch
				{
					if (!multiView)
					{
						Utility.FillEmptyRow (ref dtAdresa);
						drAdresa = dtAdresa.Rows[0];
					}
					fillEmptyControl();
				}
			}
			// In grid mode the table is bound and its columns mapped. Edit and Delete are disabled
			// when there is nothing to act on.
			if(multiView)
			{
				gridAdresa.SetDataTable(dtAdresa);
				zrobSloupce();
				if (dtAdresa.Rows.Count == 0)
				{
					cmdEdit.Enabled = false;
					cmdDelete.Enabled = false;
				}
			}
		}
		public void SetReadOnly ()
		{
			readOnly = true;
			SetReadOnly(this, readOnly);
		}
		/// <summary>
		/// Clears and unlocks the detail panel and disables the grid so the selection cannot
		/// replace drAdresa mid-edit. It then appends a new row in Added state, which gets its ID
		/// in cmdSave_Click.
		/// </summary>
		private void cmAddNew_Click(object sender, System.EventArgs e)
		{
			fillEmptyControl();
			readOnly = false;
			SetReadOnly(this, readOnly);
			cmAddNew.Enabled = false;
			cmdEdit.Enabled = false;
			cmdDelete.Enabled = false;
			cmdSave.Enabled = true;
			((Control)gridAdresa).Enabled = false;
			txtUlice.Focus();
			DataRow NovyRadek = dtAdresa.NewRow ();
			dtAdresa.Rows.Add (NovyRadek);
			drAdresa = NovyRadek;
		}
		/// <summary>
		/// Unlocks the current row for editing. The grid stays disabled until cmdSave_Click enables
		/// it again.
		/// </summary>
		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			readOnly = false;
			SetReadOnly(this, readOnly);
			cmdEdit.Enabled = false;
			cmAddNew.Enabled = false;
			cmdDelete.Enabled = false;
			cmdSave.Enabled = true;
			((Control)gridAdresa).Enabled = false;
			txtUlice.Focus();
		}
		/// <summary>
		/// After confirmation the row is marked deleted in memory only; a row still in Added state
		/// is removed from the table instead. Persisting happens in Save.
		/// </summary>
		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			if(AvMessageBox.Show("Opravdu si přejete smazat adresu\n"+txtUlice.Text+"" +
				" "+txtCisloDomovni.Text+" "+"\n"+
				ciselnikObecPSC.cisPSC.Display.ToString() + " "+ciselnikObecPSC.SelectedObec.ToString()+"?",
				"Varování",MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Keeps the grid on the same row number. If the grid reports a lower position and
				// nothing is selected, it steps back one. At -1 the detail panel is cleared.
				int presunoutKolik = gridAdresa.CurrentRowNumber;
				drAdresa.Delete();
				gridAdresa.CurrentRowNumber = presunoutKolik;
				if (gridAdresa.CurrentRowNumber < presunoutKolik)
				{
					if (gridAdresa.GetSelectedRows() == null)
					{
						presunoutKolik--;
						gridAdresa.CurrentRowNumber = presunoutKolik;
						if (presunoutKolik == -1)
							this.Synchronize(null, null);
					}
				}
			}			
		}
		/// <summary>
		/// Copies the controls into drAdresa only when CheckControl passes. A row without an ID
		/// gets a new Guid. Nothing reaches the server until Save.
		/// </summary>
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			if(CheckControl())
			{
			   if(drAdresa["ID"] == null || drAdresa["ID"].ToString()=="") // pokud neni nove zadana nemam ho nastavit
				   drAdresa["ID"] = System.Guid.NewGuid();
                drAdresa["ulice"] = txtUlice.Text;
				drAdresa["cisloDomovni"] = txtCisloDomovni.Text;
				drAdresa["cisloOrientacni"] = txtCisloPopisne.Text;
				drAdresa["castObce"] = txtCastObce.Text;
				drAdresa["posta"] = txtPosta.Text;
				if(defaultStatSelected)
					drAdresa["obec"] = ciselnikObecPSC.SelectedObec.ToString();
				else
					drAdresa["obec"] = ciselnikObecPSC.SelectedObec.ToString();
				// District is written only when its picker has a key; otherwise the previous
				// column value stays.
				if (ciselnikOkres1.Key != null)
					drAdresa["okres"] = ciselnikOkres1.Display.ToString();
				drAdresa["psc"] = ciselnikObecPSC.SelectedPSC.ToString();
				drAdresa["stat"] = ciselnikStat.Display.ToString();
				drAdresa["cStat_id"] = ciselnikStat.Key;
				drAdresa["zakladni"] = zakladni;
				drAdresa["typ"] = typ;
				readOnly = true;
				SetReadOnly(this, readOnly);
				cmAddNew.Enabled = true;
				cmdEdit.Enabled = true;	
				cmdDelete.Enabled = true;
				cmdSave.Enabled = false;
				((Control)gridAdresa).Enabled = true;
			}
		}
		/// <summary>
		/// Persists with the given owner id. Single view first copies the controls into drAdresa,
		/// mapping missing state and key values to DBNull. Grid mode walks every row and sends
		/// Added, Modified and Deleted ones.
		/// </summary>
		public void Save(string cObject_id)
		{
				this.object_id = cObject_id;
				if(!multiView)
				{
					drAdresa["ulice"] = txtUlice.Text;
					drAdresa["cisloDomovni"] = txtCisloDomovni.Text;
					drAdresa["cisloOrientacni"] = txtCisloPopisne.Text;
					drAdresa["castObce"] = txtCastObce.Text;
					drAdresa["posta"] = txtPosta.Text;
					drAdresa["obec"] = ciselnikObecPSC.SelectedObec.ToString();
					if (ciselnikOkres1.Display == null)
						drAdresa["okres"] = null;
					else
						drAdresa["okres"] = ciselnikOkres1.Display.ToString();
					drAdresa["psc"] = ciselnikObecPSC.SelectedPSC.ToString();
					if (ciselnikStat.Key == null)
						drAdresa["cStat_id"] = System.DBNull.Value;
					else
						drAdresa["cStat_id"] = ciselnikStat.Key;
					drAdresa["stat"] = ciselnikStat.Display == null ? (object)System.DBNull.Value : ciselnikStat.Display;
					drAdresa["zakladni"] = zakladni;
					drAdresa["typ"] = typ;
					this.cZaznam_id = drAdresa["ID"].ToString();
					fillSaveAdresy(object_id, cZaznam_id);
				}
				else
				{
					foreach (DataRow dr in dtAdresa.Rows)
					{
						drAdresa = dr;
						if (drAdresa.RowState == DataRowState.Added || drAdresa.RowState == DataRowState.Modified)
						{
							if (drAdresa.RowState != DataRowState.Deleted)
							{
								this.cZaznam_id = drAdresa["ID"].ToString();
								fillSaveAdresy(object_id, cZaznam_id);
							}
						}
						// The current values of a deleted row can no longer be read, so its ID is
						// taken from a DataView over deleted rows, which exposes the original
						// version.
						if (drAdresa.RowState == DataRowState.Deleted)
						{
							DataView dv = new DataView(dtAdresa, null, "ID", DataViewRowState.Deleted);
							for(int ct = 0; ct < dv.Count; ct++)
							{
								if (drAdresa.GetHashCode() == dv[ct].GetHashCode())
								{
									this.cZaznam_id = dv[ct]["ID"].ToString();
									fillSaveAdresy(object_id, cZaznam_id);
									break;
								}
							}
						}
					}
				}
			}
		/// <summary>
		/// Removes every address of the owner. In grid mode, Select with CurrentRows|Deleted
		/// returns both live and already-deleted rows, and live ones are marked deleted first. A
		/// row that was only Added becomes detached by Delete, so fillSaveAdresy skips it.
		/// </summary>
		public void Delete(string cObject_id)
		{
			if(!multiView)
			{
				this.cZaznam_id = drAdresa["ID"].ToString();
				drAdresa.Delete();
				this.fillSaveAdresy(cObject_id, cZaznam_id);
			}
			else
			{
				foreach (DataRow dr in dtAdresa.Select(null, null, DataViewRowState.CurrentRows | DataViewRowState.Deleted))
				{
					drAdresa = dr;
					if (drAdresa.RowState == DataRowState.Deleted)
						this.cZaznam_id = drAdresa["ID", DataRowVersion.Original].ToString();
					else
					{
						this.cZaznam_id = drAdresa["ID"].ToString();
						drAdresa.Delete();
					}
					this.fillSaveAdresy(cObject_id, cZaznam_id);
				}
			}
		}
		[DefaultValue("")] public string TextikKNovemuZaznamu
		{
			set
			{
				this.textikKNovemuZaznamu = value;
			}
			get
			{
				return this.textikKNovemuZaznamu;
			}
		}
		/// <summary>
		/// Acts only on rows in Added, Modified or Deleted state. The cAdresa instance is created
		/// once and Reset on later calls. If the lookup returns a row, that stored record is loaded
		/// before the fields are overwritten.
		/// </summary>
		private void fillSaveAdresy(string cObject_id, string cZaznam_id)
		{
			if(drAdresa.RowState==DataRowState.Added||drAdresa.RowState==DataRowState.Modified||drAdresa.RowState==DataRowState.Deleted)
			{
				if (this._cAdresa == null)
				{
					this._cAdresa=new  cAdresa(Session.Current.ID);
					_cAdresa.TextikKNovemuZaznamu = this.textikKNovemuZaznamu;
				}
				else
					_cAdresa.Reset();
				DataTable dtCdestina = null;
				// An Added row is looked up by a freshly generated id, while other rows use
				// cZaznam_id.
				if (drAdresa.RowState == DataRowState.Added)
					dtCdestina = cBaseDataCommunication.VratTabulkuZSQL (System.Guid.NewGuid ().ToString (), "cAdresa", Session.Current.ID, null, this.additionalParms);
				else
					dtCdestina = cBaseDataCommunication.VratTabulkuZSQL (cZaznam_id, "cAdresa", Session.Current.ID, null, this.additionalParms);				
				if (dtCdestina.Rows.Count > 0)
					_cAdresa= (cAdresa)this._cAdresa.ClientLoad(dtCdestina.Rows[0]["id"].ToString());
				// Field values are copied only for live rows, because reading the current version
				// of a deleted row throws.
				if(drAdresa.RowState!=DataRowState.Deleted)
				{
                    _cAdresa.Ulice = drAdresa["ulice"].ToString();
					_cAdresa.CisloDomovni = drAdresa["cisloDomovni"].ToString();
					_cAdresa.CisloOrientacni = drAdresa["cisloOrientacni"].ToString();
					_cAdresa.CastObce = drAdresa["castObce"].ToString();
					_cAdresa.Posta = drAdresa["posta"].ToString();
					_cAdresa.Obec = drAdresa["obec"].ToString();
					_cAdresa.Okres = drAdresa["okres"].ToString();
					_cAdresa.Psc = drAdresa["psc"].ToString();
					_cAdresa.CStat_id = drAdresa["cStat_id"].ToString();
					_cAdresa.Stat = drAdresa["Stat"].ToString();
					_cAdresa.Zakladni = drAdresa["zakladni"].ToString();
					_cAdresa.Typ = drAdresa["typ"].ToString();
				}
				_cAdresa.CObject_name=object_name;
				_cAdresa.CObject_id=object_id;
				//=====================SAVE===============================
				try
				{
                    // Deleted rows are hard-deleted by ID. Others are saved, and the returned id
                    // replaces cadresa_id. Errors are reported through CYVETOErrors and not
                    // rethrown.
                    if (drAdresa.RowState == DataRowState.Deleted)
                        this._cAdresa.ClientHardDelete(cZaznam_id);
                    else
                    {
                        cadresa_id = this._cAdresa.ClientSave();
                    }
				}
				catch(Exception exc)
				{
					CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this.Agenda);
				}
			}
		}
		/// <summary>
		/// Reloads with a newly generated owner id, so the load is not keyed to any existing object
		/// and the form comes up empty for new input.
		/// </summary>
		public void FillEmptyAdress()
		{
			FillEmptyAdress(ciselnikyAktual);
		}
		public void FillEmptyAdress(bool ciselnikyAktual)
		{
			NactiAdresy(object_name, System.Guid.NewGuid().ToString(), ciselnikyAktual);
		}
		public void FillEmptyAdress(bool ciselnikyAktual, bool zakladni, string typ)
		{
			NactiAdresy(object_name, System.Guid.NewGuid().ToString(), ciselnikyAktual, zakladni, typ);
		}
		/// <summary>
		/// Stat is taken as a key when it is 36 characters long with '-' at index 8 (the Guid
		/// layout), and as a display name otherwise. The postcode picker gets true only when Stat
		/// reads "česká republika", ignoring case.
		/// </summary>
		public void FillAdress(string Ulice, string CisloDomovni, string CisloPopisne, string CastObce, string PSC, string Obec, string Okres, string Stat, string Posta)
		{
			txtUlice.Text = Ulice;
			txtCisloDomovni.Text = CisloDomovni;
			txtCisloPopisne.Text = CisloPopisne;
			txtCastObce.Text = CastObce;
			txtPosta.Text = Posta;
			if(!string.IsNullOrEmpty(Stat) && Stat.Length == 36 && Stat.IndexOf("-")==8) //GUID?
				ciselnikStat.Key = Stat;
			else
				ciselnikStat.Display = Stat;

			
			ciselnikObecPSC.NastavPSCAObec(PSC, Obec, Stat != null && Stat.ToLower().Equals("česká republika"));
			if (Okres != null)
				ciselnikOkres1.Display = Okres;
			else
				ciselnikOkres1.Key = null;
		}
		
		/// <summary>
		/// The state key is set first, so if its key-change handler runs, the clearing of town and
		/// postcode text happens before the PSC/town pair is filled last. The final flag is true
		/// when the row's state id equals defaultStat, ignoring case.
		/// </summary>
		private void fillFullControl()
		{
				ciselnikStat.Key = drAdresa["cStat_id"].ToString();
			txtUlice.Text = drAdresa["ulice"].ToString();
			txtCisloDomovni.Text = drAdresa["cisloDomovni"].ToString();
			txtCisloPopisne.Text = drAdresa["cisloOrientacni"].ToString();
			txtCastObce.Text = drAdresa["castObce"].ToString();
			txtPosta.Text = drAdresa["posta"].ToString();
			// Display is cleared first, so a DBNull district leaves the picker empty rather than
			// showing the previous row's value.
			ciselnikOkres1.Display = null;
			if (drAdresa["okres"] == System.DBNull.Value)
				ciselnikOkres1.Key = null;
			else
				ciselnikOkres1.Display = drAdresa["okres"].ToString();
			ciselnikObecPSC.NastavPSCAObec(drAdresa["psc"].ToString(), drAdresa["obec"].ToString(), drAdresa["cStat_id"].ToString().ToLower().Equals(defaultStat.ToLower())); 
		}
		/// <summary>
		/// An editable form gets the default state preselected; a read-only one gets none.
		/// </summary>
		private void fillEmptyControl()
		{
			txtUlice.Text = null;
			txtCisloDomovni.Text = null;
			txtCisloPopisne.Text = null;
			txtCastObce.Text = null;
			ciselnikOkres1.Display = null;
			ciselnikOkres1.Key = null;
			ciselnikObecPSC.cisPSC.Key = null;
			ciselnikObecPSC.txtObec.Text = null;
			ciselnikObecPSC.txtPSC.Text = null;
			txtPosta.Text = null;
			if (!readOnly)
				ciselnikStat.Key = defaultStat;
			else
				ciselnikStat.Key = null;
		}
		/// <summary>
		/// In grid mode the control starts locked until Add or Edit is pressed.
		/// </summary>
		private void avAdresy_Load(object sender, System.EventArgs e)
		{
			if(multiView)
			{
				readOnly = true;
				SetReadOnly(this, readOnly);
			}
		}
		/// <summary>
		/// The column captions are mapped only on the first load; UpravSloupce runs on every load.
		/// </summary>
		private void zrobSloupce()
		{
			if (!sloupceUzBylyVytvoreny)
			{
				gridAdresa.ColumnMapping (new String[] {"ulice", "cisloDomovni", "cisloOrientacni", "castObce", "obec", "psc", "posta", "okres", "stat", "zakladni", "typ"},
					new String[] {"Ulice", "Číslo popisné", "Číslo orientační", "Název části obce", "Obec", "PSČ", "Doručovací pošta", "Okres", "Stát", "Základní", "Typ"});
				this.sloupceUzBylyVytvoreny = true;
			}
			gridAdresa.UpravSloupce ();
		}
		/// <summary>
		/// Creates the components container that Dispose releases, and builds the grid from the
		/// factory. It also makes town and postcode required.
		/// </summary>
		private void constructGrid()
		{
			components = new System.ComponentModel.Container();
			gridAdresa = Prizpusobeni.HlavniTrida.Instance.VratSeznamSCudly(components);
			gridAdresa.SynchronizeEvent +=new CYVETO.WinControls.Interfaces.SynchronizeDelegate(Synchronize);
			((Control)this.gridAdresa).Dock = DockStyle.Fill;
			((Control)this.gridAdresa).Name = "gridAdresa";
			((Control)this.gridAdresa).Size = new Size(560, 196);
			((Control)this.gridAdresa).TabIndex = 0;
			this.gridAdresa.CheckBoxColumns = null;
			this.gridAdresa.ColorStyles = null;
			this.gridAdresa.FilterEnabled = true;
			this.gridAdresa.GroupingEnabled = true;
			this.gridAdresa.GuidProText = null;
			this.gridAdresa.IsMultiSelect = false;
			this.gridAdresa.ItemForDoubleClick = null;
			this.gridAdresa.LoadKeyValue = null;
			this.gridAdresa.ObjektProSynchronizaci = null;
			this.gridAdresa.SortEnabled = true;
			this.gridAdresa.UID = null;
			panelSeznamAdres.Controls.AddRange(new Control[]{(Control)gridAdresa});
			this.gridAdresa.GroupingEnabled = false;
			this.gridAdresa.FilterTabPageVisible = false;
			gridAdresa.IsMultiSelect = false;
			ciselnikObecPSC.PovinneObec = true;
			ciselnikObecPSC.PovinnePSC = true;
		}
		/// <summary>
		/// With a known cadresa_id the stored record is reloaded and replaces adresa. Otherwise ID
		/// is cleared so the object counts as new. Then every field is overwritten from the
		/// controls. Exceptions are swallowed, so the getter can return a partly filled object.
		/// </summary>
		private void getAdresuZTextBoxu()
		{
			try
			{
				if(this.adresa != null)
				{
					this.adresa.SessionId = Session.Current.ID;
					if(this.cadresa_id != null && cadresa_id != "")
						this.adresa = (cAdresa)this.adresa.ClientLoad(this.cadresa_id);
					else
						this.adresa.ID = null;
					this.adresa.Ulice = this.txtUlice.Text;
					this.adresa.CisloDomovni = this.txtCisloDomovni.Text;
					this.adresa.CisloOrientacni = this.txtCisloPopisne.Text;
					this.adresa.CastObce = this.txtCastObce.Text;
					this.adresa.Posta = txtPosta.Text;
					this.adresa.Psc = this.ciselnikObecPSC.SelectedPSC;
					this.adresa.Obec = this.ciselnikObecPSC.SelectedObec;
					this.adresa.Okres = this.ciselnikOkres1.Display;
					this.adresa.CStat_id = this.ciselnikStat.Key;
					this.adresa.Stat = this.ciselnikStat.Display;
					this.adresa.CObject_name = this.object_name;
					this.adresa.CObject_id = this.object_id;
					this.adresa.Zakladni = this.zakladni;
					this.adresa.Typ = this.typ;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Setting this applies the same required flag to the house number, postcode, town and
		/// state controls.
		/// </summary>
		[DefaultValue(true)]
		public bool Povinne
		{
			get
			{
				return this.povinne;
			}
			set
			{
				this.povinne = value;
				this.txtCisloDomovni.Povinne = povinne;
				this.ciselnikObecPSC.PovinnePSC = povinne;
				this.ciselnikObecPSC.PovinneObec = povinne;
				this.ciselnikStat.Povinne = povinne;
			}
		}
		/// <summary>
		/// Selecting the default state clears town and postcode, shows the district, and refills
		/// the post office from the postcode picker's current row when editable. Any other state
		/// hides the district and clears the post office. A null key counts as the default.
		/// </summary>
		private void ciselnikStat_AfterKeyChangeEvent(object sender, string newKey)
		{
			if (newKey != null) 
			{
				if (newKey.ToLower().Equals(defaultStat.ToLower()))
				{
					ciselnikObecPSC.txtObec.Text = null;
					ciselnikObecPSC.txtPSC.Text = null;
					defaultStatSelected = true;
					ShowOkres = true;
					if (!readOnly && ciselnikObecPSC.cisPSC.CurrentDataRow != null)
						ciselnikObecPSC_PSCChanged(ciselnikObecPSC.cisPSC.CurrentDataRow, ciselnikObecPSC.cisPSC.CurrentDataRow["id"].ToString());
				}
				else
				{
					defaultStatSelected = false;
					ShowOkres = false;
					txtPosta.Text = null;
				}
			}
			else
			{
				defaultStatSelected = true;
				ShowOkres = true;
			}
			ciselnikObecPSC.ShowCiselnik = defaultStatSelected;
		}
	}
}
