/*
 * Hosts a GridPredek grid beside a right-docked button column and forwards add, delete, save and
 * validation calls to the grid. The grid instance comes from the overridable setGrid factory
 * before the designer code runs. InitializeComponent creates a default grid only when that factory
 * returned null, so a subclass can supply its own grid type, which the designer layout then
 * configures.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Akce
{
    public class GridPredekPanel :  EDSFormPanel
    {
        private IsPanel isPanel1;
        private IsPanel isPanelPravy;
        private AvButton isButtonUlozit;
        private AvButton isButtonSmazat;
        private AvButton isButtonPridatRok;
        private AvButton isButtonPridat = null;

        private int panelWidth = 0;

        private GridPredek gridPredek = null;
        
        private System.ComponentModel.Container components = null;

        public GridPredekPanel()
        {
            // Called before InitializeComponent so that the designer code places and configures
            // the grid returned by setGrid instead of replacing it.
            gridPredek = setGrid();
            
            InitializeComponent();
          
            panelWidth = isPanelPravy.Size.Width;
        }

        /// <summary>
        /// Subclasses override this to return a derived grid; it runs from the base constructor,
        /// before the subclass's own constructor body.
        /// </summary>
        protected virtual GridPredek setGrid()
        {
            return new GridPredek();
        }

        public void Init(AgendaIsprofinBase aAgenda , GridPredek gridBilance)
        {
        }

        /// <summary>
        /// Disposes of resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        #region Kód vygenerovaný pomocí Návrháře Windows Form

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.isPanel1 = new CYVETO.EDS.Base.IsPanel();
            this.gridPredek = this.gridPredek ?? new CYVETO.EDS.Base.GridPredek();
            this.isPanelPravy = new CYVETO.EDS.Base.IsPanel();
            this.isButtonPridat = new CYVETO.WinControls.Basic.AvButton();
            this.isButtonUlozit = new CYVETO.WinControls.Basic.AvButton();
            this.isButtonSmazat = new CYVETO.WinControls.Basic.AvButton();
            this.isButtonPridatRok = new CYVETO.WinControls.Basic.AvButton();
            this.isPanel1.SuspendLayout();
            this.isPanelPravy.SuspendLayout();
            this.SuspendLayout();
            // 
            // isPanel1
            // 
            this.isPanel1.Controls.Add(this.gridPredek);
            this.isPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.isPanel1.Location = new System.Drawing.Point(0, 0);
            this.isPanel1.Name = "isPanel1";
            this.isPanel1.Size = new System.Drawing.Size(555, 180);
            this.isPanel1.TabIndex = 0;
            // 
            // gridPredek
            // 
            this.gridPredek.AllowUserToDeleteRows = true;
            this.gridPredek.AutoResizeColumnsOnCreation = true;
            this.gridPredek.AutoScroll = true;
            this.gridPredek.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.gridPredek.Bdc = null;
            this.gridPredek.BusObjekt = null;
            this.gridPredek.DBReadOnlyColumns = null;
            this.gridPredek.DefaultDecimalPlaces = 3;
            this.gridPredek.DefaultEmptyValueForDec = ((object)(0));
            this.gridPredek.DefaultEmptyValueForInt32 = ((object)(0));
            this.gridPredek.DefaultShowDetail = false;
            this.gridPredek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPredek.IdForXML = "GridPredek";
            this.gridPredek.IsMultiSelect = true;
            this.gridPredek.Location = new System.Drawing.Point(0, 0);
            this.gridPredek.ModAddParams = false;
            this.gridPredek.Name = "gridPredek";
            this.gridPredek.NoveUkladani = false;
            this.gridPredek.PictureBoxProNevyplneny = null;
            this.gridPredek.RowsCountForAutoSizeColumns = 20;
            this.gridPredek.Size = new System.Drawing.Size(555, 180);
            this.gridPredek.SqlObjectName = null;
            this.gridPredek.TabIndex = 0;
            this.gridPredek.VsechnyVyrazy = false;
            // 
            // isPanelPravy
            // 
            this.isPanelPravy.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.isPanelPravy.Controls.Add(this.isButtonPridat);
            this.isPanelPravy.Controls.Add(this.isButtonUlozit);
            this.isPanelPravy.Controls.Add(this.isButtonSmazat);
            this.isPanelPravy.Controls.Add(this.isButtonPridatRok);
            this.isPanelPravy.Dock = System.Windows.Forms.DockStyle.Right;
            this.isPanelPravy.Location = new System.Drawing.Point(555, 0);
            this.isPanelPravy.Name = "isPanelPravy";
            this.isPanelPravy.Size = new System.Drawing.Size(80, 180);
            this.isPanelPravy.TabIndex = 1;
            // 
            // isButtonPridat
            // 
            this.isButtonPridat.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.isButtonPridat.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.isButtonPridat.Location = new System.Drawing.Point(8, 8);
            this.isButtonPridat.Name = "isButtonPridat";
            this.isButtonPridat.Size = new System.Drawing.Size(64, 23);
            this.isButtonPridat.TabIndex = 4;
            this.isButtonPridat.Text = "Přidat";
            this.isButtonPridat.TriTecky = false;
            this.isButtonPridat.Click += new System.EventHandler(this.isButtonPridat_Click);
            // 
            // isButtonUlozit
            // 
            this.isButtonUlozit.Location = new System.Drawing.Point(8, 104);
            this.isButtonUlozit.Name = "isButtonUlozit";
            this.isButtonUlozit.Size = new System.Drawing.Size(64, 23);
            this.isButtonUlozit.TabIndex = 3;
            this.isButtonUlozit.Text = "Uložit";
            this.isButtonUlozit.TriTecky = false;
            this.isButtonUlozit.Visible = false;
            this.isButtonUlozit.Click += new System.EventHandler(this.isButton4_Click);
            // 
            // isButtonSmazat
            // 
            this.isButtonSmazat.Location = new System.Drawing.Point(8, 72);
            this.isButtonSmazat.Name = "isButtonSmazat";
            this.isButtonSmazat.Size = new System.Drawing.Size(64, 23);
            this.isButtonSmazat.TabIndex = 2;
            this.isButtonSmazat.Text = "Smazat";
            this.isButtonSmazat.TriTecky = false;
            this.isButtonSmazat.Click += new System.EventHandler(this.isButton3_Click);
            // 
            // isButtonPridatRok
            // 
            this.isButtonPridatRok.Location = new System.Drawing.Point(8, 40);
            this.isButtonPridatRok.Name = "isButtonPridatRok";
            this.isButtonPridatRok.Size = new System.Drawing.Size(64, 23);
            this.isButtonPridatRok.TabIndex = 1;
            this.isButtonPridatRok.Text = "Přidat rok";
            this.isButtonPridatRok.TriTecky = false;
            // 
            // GridPredekPanel
            // 
            this.Controls.Add(this.isPanel1);
            this.Controls.Add(this.isPanelPravy);
            this.Name = "GridPredekPanel";
            this.Size = new System.Drawing.Size(635, 180);
            this.isPanel1.ResumeLayout(false);
            this.isPanelPravy.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void isButton4_Click(object sender, EventArgs e)
        {
        }

        private void isButton3_Click(object sender, EventArgs e)
        {
            gridPredek.SmazatRadek();
        }

        private void isButtonPridat_Click(object sender, EventArgs e)
        {
            Pridej();
        }
        public void Nacti(DataRow dr)
        {
        }

        public void Uloz()
        {
            gridPredek.UlozData();
        }

        public void Pridej()
        {
            gridPredek.PridatRadek();
        }
        /// <summary>
        /// Delegates to the grid, which appends its messages to sb; unlike GridBilancePanel, no
        /// message box is shown here.
        /// </summary>
        public bool ValidateAll(ref StringBuilder sb)
        {
            return gridPredek.ValidateAll(ref sb);
        }

        #endregion

        public override void Nacti(CYVETO.CYVETOFramework.DBGuid businessId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override T VratBusiness<T>()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
