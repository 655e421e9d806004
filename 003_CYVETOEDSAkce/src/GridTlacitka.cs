/*
 * A panel of buttons beside a GridPredek grid that passes clicks on to that grid. "Přidat" calls
 * PridatRadek and "Smazat" calls SmazatRadek. Init must be called with the grid before any click,
 * because the handlers use the grid it stores. "Uložit" and "Přidat rok" are created hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
    public class GridTlacitka : AvUserControl
    {
        #region Variables

        private AvButton isButtonUlozit;
        private AvButton isButtonSmazat;
        private AvButton isButtonPridatRok;

        private AvButton isButtonPridat;
        /// <summary>
        /// Set only by Init. It stays null until then, and the click handlers use it without
        /// checking.
        /// </summary>
        private GridPredek gridPredek;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #region Constructors

        public GridTlacitka()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Stores the grid that later button clicks act on.
        /// </summary>
        public void Init(AgendaIsprofinBase aAgenda,GridPredek grid)
        {
            this.gridPredek = grid;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose(true), not on the
            // finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.isButtonPridat = new CYVETO.WinControls.Basic.AvButton();
            this.isButtonUlozit = new CYVETO.WinControls.Basic.AvButton();
            this.isButtonSmazat = new CYVETO.WinControls.Basic.AvButton();
            this.isButtonPridatRok = new CYVETO.WinControls.Basic.AvButton();
            this.SuspendLayout();
            // 
            // isButtonPridat
            // 
            this.isButtonPridat.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.isButtonPridat.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.isButtonPridat.Location = new System.Drawing.Point(3, 3);
            this.isButtonPridat.Name = "isButtonPridat";
            this.isButtonPridat.Size = new System.Drawing.Size(69, 23);
            this.isButtonPridat.TabIndex = 0;
            this.isButtonPridat.Text = "Přidat";
            this.isButtonPridat.TriTecky = false;
            this.isButtonPridat.Click += new System.EventHandler(this.isButtonPridat_Click);
            // 
            // isButtonUlozit
            // 
            this.isButtonUlozit.Location = new System.Drawing.Point(3, 96);
            this.isButtonUlozit.Name = "isButtonUlozit";
            this.isButtonUlozit.Size = new System.Drawing.Size(69, 23);
            this.isButtonUlozit.TabIndex = 3;
            this.isButtonUlozit.Text = "Uložit";
            this.isButtonUlozit.TriTecky = false;
            this.isButtonUlozit.Visible = false;
            this.isButtonUlozit.Click += new System.EventHandler(this.isButton4_Click);
            // 
            // isButtonSmazat
            // 
            this.isButtonSmazat.Location = new System.Drawing.Point(3, 67);
            this.isButtonSmazat.Name = "isButtonSmazat";
            this.isButtonSmazat.Size = new System.Drawing.Size(69, 23);
            this.isButtonSmazat.TabIndex = 2;
            this.isButtonSmazat.Text = "Smazat";
            this.isButtonSmazat.TriTecky = false;
            this.isButtonSmazat.Click += new System.EventHandler(this.isButton3_Click);
            // 
            // isButtonPridatRok
            // 
            this.isButtonPridatRok.Location = new System.Drawing.Point(3, 35);
            this.isButtonPridatRok.Name = "isButtonPridatRok";
            this.isButtonPridatRok.Size = new System.Drawing.Size(69, 23);
            this.isButtonPridatRok.TabIndex = 1;
            this.isButtonPridatRok.Text = "Přidat rok";
            this.isButtonPridatRok.TriTecky = false;
            this.isButtonPridatRok.Visible = false;
            // 
            // GridTlacitka
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.isButtonPridat);
            this.Controls.Add(this.isButtonUlozit);
            this.Controls.Add(this.isButtonSmazat);
            this.Controls.Add(this.isButtonPridatRok);
            this.Name = "GridTlacitka";
            this.Size = new System.Drawing.Size(74, 121);
            this.ResumeLayout(false);

        }
        #endregion


        private void isButton4_Click(object sender, EventArgs e)
        {
            
        }

        private void isButton3_Click(object sender, EventArgs e)
        {
            // Deleting is left to the grid. This button only forwards the click.
            gridPredek.SmazatRadek();
        }

        private void isButtonPridat_Click(object sender, EventArgs e)
        {
            // Adding a row is likewise delegated to the grid stored by Init.
            gridPredek.PridatRadek();
        }
    }
}
