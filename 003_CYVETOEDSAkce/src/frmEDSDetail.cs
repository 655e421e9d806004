/*
 * Detail form that shows one record in a ZakladniInfoPanel filling the upper area, above the save
 * and cancel buttons inherited from the base form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Akce
{
	public class frmEDSDetail : frmIsprofinUPBase, IDetailForm, IOptionToXML
	{
        private ZakladniInfoPanel zakladniInfoPanel1;
        
        private bool projektEDS = true;

        public frmEDSDetail()
		{
		}

		
		/// <summary>
		/// Stores the agenda and its business object before InitializeComponent; projektEDS is true
		/// when the parameterless constructor is used.
		/// </summary>
		public frmEDSDetail(AgendaIsprofinBase Agenda, bool aprojektEDS): base()
		{
			iAgenda = Agenda;
            projektEDS = aprojektEDS;
			objectProForm = Agenda.of_getBusinessObject();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		public override void Nacti(string uid, DataRow dr)
		{
			// A null row leaves the panel's fields unchanged, and uid is not read here.
			if (dr != null) zakladniInfoPanel1.DataDoFormulare(dr);
            
		}


		/// <summary>
		///		nacteni parametru konfigurace z XML
		/// </summary>
		public void ReadOptionFromXML()
		{
		}

        /// <summary>
        /// 	ulozeni parametru konfigurace do XML
        /// </summary>
        public void SaveOptionToXML()
        {
		}




		private void InitializeComponent()
		{
            this.zakladniInfoPanel1 = new CYVETO.EDS.Akce.ZakladniInfoPanel();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(387, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(512, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 550);
            this.DolniPanel.Size = new System.Drawing.Size(975, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.zakladniInfoPanel1);
            this.HorniPanel.Size = new System.Drawing.Size(975, 550);
            // 
            // zakladniInfoPanel1
            // 
            this.zakladniInfoPanel1.DalsiWhere = null;
            this.zakladniInfoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zakladniInfoPanel1.Location = new System.Drawing.Point(0, 0);
            this.zakladniInfoPanel1.ModAddParams = false;
            this.zakladniInfoPanel1.Name = "zakladniInfoPanel1";
            this.zakladniInfoPanel1.PictureBoxProNevyplneny = null;
            this.zakladniInfoPanel1.Size = new System.Drawing.Size(975, 550);
            this.zakladniInfoPanel1.TabIndex = 0;
            this.zakladniInfoPanel1.VsechnyVyrazy = false;
            // 
            // frmEDSDetail
            // 
            this.AutoScroll = true;
            this.Name = "frmEDSDetail";
            this.Size = new System.Drawing.Size(975, 590);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		
	}
}
