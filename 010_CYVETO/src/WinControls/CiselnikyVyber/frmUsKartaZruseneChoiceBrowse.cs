/*
 * Puts an embedded frmUsKartaBrowse into an OK/Cancel form with a "Zobrazit i zrušené" check box
 * and offers it as a filter source. The constructor creates the browse control inside avPanel2.
 * Members such as DataProCiselnik, KeyField and VratVyrazWhere forward their questions to that
 * browse control. Toggling the check box switches the browse between JenNezrus and Vsechny and
 * reloads it. Several interface members here are empty or return fixed values such as null or
 * false.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVETO.WinControls.CiselnikyVyber
{
	public class frmUsKartaZruseneChoiceBrowse : 
		CYVETO.WinControls.BasicForms.frmOkZrus, CYVETOFramework.Interfaces.ISourceProFiltry,
		WinControls.Interfaces.IWhereAbleControl, ICloneable, WinControls.Interfaces.IUID
	{
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent; every forwarding member
        /// below reads it.
        /// </summary>
        private frmUsKartaBrowse frmUsKartaBrowse;
        private Basic.AvPanel avPanel1;
        private Basic.AvPanel avPanel2;
        private Basic.AvCheckBox avCheckBoxCoZobrazit;

		private string uid;

		[System.ComponentModel.DefaultValueAttribute(null)]
		public string UID
		{
			get
			{
				return uid;
			}
			set
			{
				uid = value;
			}
		}

		private EventHandler afterValueChangeHandler;

		public event System.EventHandler AfterValueChange 
		{
			add{afterValueChangeHandler += value;}
			remove {afterValueChangeHandler -= value;}
		}


		/// <summary>
		/// Passes cesky through and returns the inner browse's WHERE text unchanged.
		/// </summary>
		public string VratVyrazWhere(bool cesky)
		{
            return this.frmUsKartaBrowse.VratVyrazWhere(cesky); 
		}


		/// <summary>
		/// Adds nothing to addp and returns null, so this dialog supplies no extra parameters.
		/// </summary>
		public override string  PridejAddParams(ref System.Collections.Hashtable addp, bool cesky)
		{
			return null;
		}


		/// <summary>
		/// Does nothing here; a given expression is not parsed or applied.
		/// </summary>
		public void RozeberVyraz(string vyraz)
		{
		}

		/// <summary>
		/// Does nothing here; no state is cleared.
		/// </summary>
		public void Smaz()
		{
		}

		[System.ComponentModel.DefaultValueAttribute(CYVETO.WinControls.CiselnikyWhere.FilterRezim.Extend)]
		private CYVETO.WinControls.CiselnikyWhere.FilterRezim rezim = CYVETO.WinControls.CiselnikyWhere.FilterRezim.Extend;
		public CYVETO.WinControls.CiselnikyWhere.FilterRezim Rezim
		{
			get
			{
				return rezim;
			}
			set
			{
				rezim = value;

			}
		}


		/// <summary>
		/// Starts at -1 until a caller sets TopProSimple, while the other layout values start at 0.
		/// </summary>
		private int topProSimple = -1;
		public int TopProSimple
		{

			get
			{
				return topProSimple;
			}
			set
			{
				topProSimple = value;

			}
		}


		private int tabIndexProSimple;
		public int TabIndexProSimple
		{

			get
			{
				return tabIndexProSimple;
			}
			set
			{
				tabIndexProSimple = value;

			}
		}


		private int topProDetail;
		public int TopProDetail
		{

			get
			{
				return topProDetail;
			}
			set
			{
				topProDetail = value;

			}
		}


		private int tabIndexProDetail;
		public int TabIndexProDetail
		{


			get
			{
				
				return tabIndexProDetail;
			}
			set
			{
				tabIndexProDetail = value;


			}
		}

		public virtual void ZpracujZmenuPriZadani()
		{
		}

		private CYVETOFramework.Interfaces.VyplneneHodnoty objektVyplneneHodnoty;
		public CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty ObjektVyplneneHodnoty {
			get
			{
				return objektVyplneneHodnoty;
			}

			set
			{
				objektVyplneneHodnoty = value;

			}
		}


		/// <summary>
		/// This property, and Multiselect, UseTempTable and the field and name properties below,
		/// forward to the inner browse, so they reflect its current state.
		/// </summary>
		public virtual DataView  DataProCiselnik {
			get
			{
				return this.frmUsKartaBrowse.DataProCiselnik;
			}
		}

		public virtual bool Multiselect {
			get
			{
                return this.frmUsKartaBrowse.Multiselect;
			}
		}

		public virtual bool UseTempTable {
			get
			{
                return this.frmUsKartaBrowse.UseTempTable;
			}
		}

		/// <summary>
		/// Always false here.
		/// </summary>
		public bool NewWindow {
			get
			{
				return false;
			}
		}

		public string DetailField {
			get
			{
                return this.frmUsKartaBrowse.DetailField;
			}
		}
		
		public string DisplayField {
			get
			{
                return this.frmUsKartaBrowse.DisplayField;
			}
		}

		public string KeyField {
			get
			{
                return this.frmUsKartaBrowse.KeyField;
			}
		}

		public string[]  DataSetNames {
			get
			{
                return this.frmUsKartaBrowse.DataSetNames;
			}
		}

		public string[]  PublicNames {
			get
			{
                return this.frmUsKartaBrowse.PublicNames;
			}
		}

		/// <summary>
		/// Always null here.
		/// </summary>
		public string GuidProXML {
			get
			{
				return null;
			}
		}

		private string[] povoleneOperatory;

		public string[] PovoleneOperatory {
			get
			{
				return povoleneOperatory;
			}

			set
			{
				povoleneOperatory = value;

			}
		}


		private string prednastavitOperator;

		public string PrednastavitOperator {
			get
			{
				return prednastavitOperator;
			}

			set
			{
				prednastavitOperator = value;

			}
		}


		private string hodnotaKPredvyplneni;

		public string HodnotaKPredvyplneni {
			get
			{
				return hodnotaKPredvyplneni;
			}

			set
			{
				hodnotaKPredvyplneni = value;

			}
		}


		/// <summary>
		/// Virtual so a subclass can return a different database object name.
		/// </summary>
		protected virtual string getDbObjectName()
		{
			return "cUsSkladoveKartyTreeView";
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string cUsKarta_id = "";

        /// <summary>
        /// cUsSklad_id is passed straight to the inner browse.
        /// </summary>
        public frmUsKartaZruseneChoiceBrowse(string cUsSklad_id)
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
            // InitializeComponent has run by this point, so avPanel2 exists to host the browse
            // control.
            NadpisNadForm = "Skladové karty";
			// OK starts disabled.
			btnOK.Enabled = false;

            // Starting with JenNezrus matches the check box, which starts unchecked, so at first
            // only cards that are not cancelled are shown.
            this.frmUsKartaBrowse = new frmUsKartaBrowse(cUsSklad_id, frmUsKartaBrowse.JakyKartyVracetEnum.JenNezrus);
            this.frmUsKartaBrowse.Name = "frmUsKartaBrowse";
            this.frmUsKartaBrowse.Dock = DockStyle.Fill;
            this.avPanel2.Controls.Add(this.frmUsKartaBrowse);
		}

        /// <summary>
        /// Raises AfterValueChange with empty EventArgs when at least one handler is attached; the
        /// uid and row arguments are not used.
        /// </summary>
        protected virtual void avTreeViewSCudly_SynchronizeEvent(string uid, DataRow dr)
		{
			if (afterValueChangeHandler != null) afterValueChangeHandler(this, new EventArgs());
		}

        /// <summary>
        /// Read-only; returns the field set at construction, and nothing in this class assigns it
        /// afterwards.
        /// </summary>
        public string CUsKarta_id
		{
			get
			{
				return cUsKarta_id;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never creates components, so it stays null and only base
			// disposal runs.
			if( disposing )
				if (components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.avPanel2 = new CYVETO.WinControls.Basic.AvPanel();
            this.avPanel1 = new CYVETO.WinControls.Basic.AvPanel();
            this.avCheckBoxCoZobrazit = new CYVETO.WinControls.Basic.AvCheckBox();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.avPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(72, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(152, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 260);
            this.DolniPanel.Size = new System.Drawing.Size(300, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.avPanel2);
            this.HorniPanel.Controls.Add(this.avPanel1);
            this.HorniPanel.Size = new System.Drawing.Size(300, 260);
            // 
            // avPanel2
            // 
            this.avPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avPanel2.Location = new System.Drawing.Point(0, 23);
            this.avPanel2.Name = "avPanel2";
            this.avPanel2.Size = new System.Drawing.Size(300, 237);
            this.avPanel2.TabIndex = 2;
            // 
            // avPanel1
            // 
            this.avPanel1.Controls.Add(this.avCheckBoxCoZobrazit);
            this.avPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.avPanel1.Location = new System.Drawing.Point(0, 0);
            this.avPanel1.Name = "avPanel1";
            this.avPanel1.Size = new System.Drawing.Size(300, 23);
            this.avPanel1.TabIndex = 1;
            // 
            // avCheckBoxCoZobrazit
            // 
            this.avCheckBoxCoZobrazit.AutoSize = true;
            this.avCheckBoxCoZobrazit.GuidProText = null;
            this.avCheckBoxCoZobrazit.Location = new System.Drawing.Point(3, 3);
            this.avCheckBoxCoZobrazit.Name = "avCheckBoxCoZobrazit";
            this.avCheckBoxCoZobrazit.Size = new System.Drawing.Size(109, 17);
            this.avCheckBoxCoZobrazit.TabIndex = 0;
            this.avCheckBoxCoZobrazit.Text = "Zobrazit i zrušené";
            this.avCheckBoxCoZobrazit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.avCheckBoxCoZobrazit.TextAlignCYVETO = System.Drawing.ContentAlignment.MiddleRight;
            this.avCheckBoxCoZobrazit.UseVisualStyleBackColor = true;
            this.avCheckBoxCoZobrazit.CheckedChanged += new System.EventHandler(this.avCheckBoxCoZobrazit_CheckedChanged);
            // 
            // frmUsKartaZruseneChoiceBrowse
            // 
            this.MaximumSize = new System.Drawing.Size(315, 315);
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "frmUsKartaZruseneChoiceBrowse";
            this.Size = new System.Drawing.Size(300, 300);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.avPanel1.ResumeLayout(false);
            this.avPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// When checked, all cards are shown (Vsechny); when unchecked, only cards that are not
        /// cancelled (JenNezrus).
        /// </summary>
        private void avCheckBoxCoZobrazit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.avCheckBoxCoZobrazit.Checked)
                this.frmUsKartaBrowse.JakyKartyVracet = frmUsKartaBrowse.JakyKartyVracetEnum.Vsechny;
            else
                this.frmUsKartaBrowse.JakyKartyVracet = frmUsKartaBrowse.JakyKartyVracetEnum.JenNezrus;
            // Requery has to follow the mode change so the reload uses the new mode.
            this.frmUsKartaBrowse.Requery();
        }
	}

}
