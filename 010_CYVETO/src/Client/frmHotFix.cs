/*
 * Shows one hotfix record read-only. Nacti copies the columns of a DataRow into text boxes, date
 * boxes and check boxes, and the designer code sets all of these to read-only or disabled. The
 * constructor builds the controls, runs CheckSecurity on them, then hides the inherited save
 * button, so the form can only display the record and be closed. Any failure while filling the
 * fields goes to the shared user-error reporter, together with the current session's ID and login
 * name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.Client
{
	/// <summary>
	/// Summary description for frmHotFix.
	/// </summary>
	public class frmHotFix : frmUlozAPridej, IDetailForm
	{
        #region Components
        /// <summary>
        /// These controls are laid out by InitializeComponent. Nacti fills the text, date and check
        /// boxes; the labels only carry captions.
        /// </summary>
        private CYVETO.WinControls.Basic.AvLabel lblNazev;
        private CYVETO.WinControls.Basic.AvLabel lblDistribuce;
        private CYVETO.WinControls.Basic.AvLabel lblSpusteno;
        private CYVETO.WinControls.Basic.AvLabel lblUzivatel;
		private CYVETO.WinControls.Basic.AvTextBox txtUrcenoUzlu;
		private CYVETO.WinControls.Basic.AvTextBox txtNazev;
		private CYVETO.WinControls.Basic.AvTextBox txtPopis;
		private CYVETO.WinControls.Basic.AvTextBox txtUzivatel;
		private CYVETO.WinControls.Basic.AvTextBoxDatum txtSpusteno;
		private CYVETO.WinControls.Basic.AvTextBoxDatum txtDistribuce;
		private CYVETO.WinControls.Basic.AvCheckBox chkRestartAS;
		private CYVETO.WinControls.Basic.AvCheckBox chkZmenaDat;
		private CYVETO.WinControls.Basic.AvCheckBox chkIsOpakovatelny;
        private CYVETO.WinControls.Basic.AvCheckBox chkRestartDB;
        private CYVETO.WinControls.Basic.AvLabel lblUrcenoUzlu;
		private CYVETO.WinControls.Basic.AvLabel lblAplikovano;
        private CYVETO.WinControls.Basic.AvLabel lblUrceno;
        private CYVETO.WinControls.Basic.AvLabel lblPopis;
        private CYVETO.WinControls.Basic.AvTextBox txtUrcenoVerzi;
        private CYVETO.WinControls.Basic.AvTextBox txtAplikovano;
        
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

        #region Constructor
		public frmHotFix()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			this.CheckSecurity();


			// The inherited save button stays hidden, which leaves only the cancel button in the
			// lower panel.
			this.btnUloz.Visible = false;

		}
		#endregion

        #region Interface IDetailForm
		/// <summary>
		/// The uid argument is not used; everything comes from dr, which must contain every column
		/// named below. The fields are filled in order, so if one step throws, the fields above it
		/// keep their new values and the rest keep their old ones.
		/// </summary>
		public void Nacti(string uid, DataRow dr)
		{
			try
			{
				this.txtNazev.Text = dr["nazev"].ToString();
				// The column is turned into text first and then cast to DBDateTime, so a null
				// column arrives as an empty string.
				this.txtDistribuce.Datum = (DBDateTime) dr["distribuce"].ToString();
				this.txtSpusteno.Datum = (DBDateTime) dr["spusteno"].ToString();
				this.txtUzivatel.Text = dr["uzivatel"].ToString();
				this.txtPopis.Text = dr["popis"].ToString();
                this.txtUrcenoVerzi.Text = dr["urcenoVerzi"].ToString();
                this.txtAplikovano.Text = dr["aplikovanoVerzi"].ToString();
				// Convert.ToBoolean on the text accepts only "True" or "False", in any case. A
				// null column gives an empty string, which throws FormatException and jumps to the
				// catch.
				this.chkZmenaDat.Checked = Convert.ToBoolean(dr["zmenaDat"].ToString());
				this.chkRestartAS.Checked = Convert.ToBoolean(dr["restartAS"].ToString());
				this.chkRestartDB.Checked = Convert.ToBoolean(dr["restartDB"].ToString());
				this.chkIsOpakovatelny.Checked = Convert.ToBoolean(dr["IsOpakovatelny"].ToString());
				this.txtUrcenoUzlu.Text = dr["urcenoUzlu"].ToString();
			}
			catch (Exception ex)
			{
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}
		#endregion

        #region VS Generated Code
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblNazev = new CYVETO.WinControls.Basic.AvLabel();
            this.lblDistribuce = new CYVETO.WinControls.Basic.AvLabel();
            this.txtUrcenoUzlu = new CYVETO.WinControls.Basic.AvTextBox();
            this.txtNazev = new CYVETO.WinControls.Basic.AvTextBox();
            this.txtPopis = new CYVETO.WinControls.Basic.AvTextBox();
            this.txtUzivatel = new CYVETO.WinControls.Basic.AvTextBox();
            this.txtSpusteno = new CYVETO.WinControls.Basic.AvTextBoxDatum();
            this.txtDistribuce = new CYVETO.WinControls.Basic.AvTextBoxDatum();
            this.chkRestartAS = new CYVETO.WinControls.Basic.AvCheckBox();
            this.chkZmenaDat = new CYVETO.WinControls.Basic.AvCheckBox();
            this.chkIsOpakovatelny = new CYVETO.WinControls.Basic.AvCheckBox();
            this.chkRestartDB = new CYVETO.WinControls.Basic.AvCheckBox();
            this.lblSpusteno = new CYVETO.WinControls.Basic.AvLabel();
            this.lblUzivatel = new CYVETO.WinControls.Basic.AvLabel();
            this.lblUrcenoUzlu = new CYVETO.WinControls.Basic.AvLabel();
            this.lblAplikovano = new CYVETO.WinControls.Basic.AvLabel();
            this.lblUrceno = new CYVETO.WinControls.Basic.AvLabel();
            this.lblPopis = new CYVETO.WinControls.Basic.AvLabel();
            this.txtUrcenoVerzi = new CYVETO.WinControls.Basic.AvTextBox();
            this.txtAplikovano = new CYVETO.WinControls.Basic.AvTextBox();
            this.HorniPanel.SuspendLayout();
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(120, 9);
            this.btnUloz.Name = "btnUloz";
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(245, 9);
            this.btnZrus.Name = "btnZrus";
            this.btnZrus.TabIndex = 2;
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 344);
            this.DolniPanel.Name = "DolniPanel";
            this.DolniPanel.Size = new System.Drawing.Size(440, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.txtAplikovano);
            this.HorniPanel.Controls.Add(this.txtUrcenoVerzi);
            this.HorniPanel.Controls.Add(this.lblPopis);
            this.HorniPanel.Controls.Add(this.lblUrceno);
            this.HorniPanel.Controls.Add(this.lblAplikovano);
            this.HorniPanel.Controls.Add(this.lblUrcenoUzlu);
            this.HorniPanel.Controls.Add(this.lblUzivatel);
            this.HorniPanel.Controls.Add(this.lblSpusteno);
            this.HorniPanel.Controls.Add(this.chkRestartDB);
            this.HorniPanel.Controls.Add(this.chkIsOpakovatelny);
            this.HorniPanel.Controls.Add(this.chkZmenaDat);
            this.HorniPanel.Controls.Add(this.chkRestartAS);
            this.HorniPanel.Controls.Add(this.txtDistribuce);
            this.HorniPanel.Controls.Add(this.txtSpusteno);
            this.HorniPanel.Controls.Add(this.txtUzivatel);
            this.HorniPanel.Controls.Add(this.txtPopis);
            this.HorniPanel.Controls.Add(this.txtNazev);
            this.HorniPanel.Controls.Add(this.lblDistribuce);
            this.HorniPanel.Controls.Add(this.lblNazev);
            this.HorniPanel.Controls.Add(this.txtUrcenoUzlu);
            this.HorniPanel.Name = "HorniPanel";
            this.HorniPanel.Size = new System.Drawing.Size(440, 344);
            this.HorniPanel.TabIndex = 1;
            // 
            // lblNazev
            // 
            this.lblNazev.Location = new System.Drawing.Point(16, 16);
            this.lblNazev.Name = "lblNazev";
            this.lblNazev.Size = new System.Drawing.Size(39, 16);
            this.lblNazev.TabIndex = 0;
            this.lblNazev.Text = "&Název:";
            // 
            // lblDistribuce
            // 
            this.lblDistribuce.Location = new System.Drawing.Point(16, 42);
            this.lblDistribuce.Name = "lblDistribuce";
            this.lblDistribuce.Size = new System.Drawing.Size(58, 16);
            this.lblDistribuce.TabIndex = 2;
            this.lblDistribuce.Text = "&Distribuce:";
            // 
            // txtUrcenoUzlu
            // 
            this.txtUrcenoUzlu.DefiniceSestavy = null;
            this.txtUrcenoUzlu.Location = new System.Drawing.Point(112, 312);
            this.txtUrcenoUzlu.Name = "txtUrcenoUzlu";
            this.txtUrcenoUzlu.PictureBoxProNevyplneny = null;
            this.txtUrcenoUzlu.Povinne = true;
            this.txtUrcenoUzlu.ReadOnly = true;
            this.txtUrcenoUzlu.Size = new System.Drawing.Size(296, 20);
            this.txtUrcenoUzlu.TabIndex = 3;
            // 
            // txtNazev
            // 
            this.txtNazev.DefiniceSestavy = null;
            this.txtNazev.Location = new System.Drawing.Point(112, 14);
            this.txtNazev.Name = "txtNazev";
            this.txtNazev.PictureBoxProNevyplneny = null;
            this.txtNazev.Povinne = true;
            this.txtNazev.ReadOnly = true;
            this.txtNazev.Size = new System.Drawing.Size(296, 20);
            this.txtNazev.TabIndex = 1;
            // 
            // txtPopis
            // 
            this.txtPopis.AcceptsReturn = true;
            this.txtPopis.DefiniceSestavy = null;
            this.txtPopis.Location = new System.Drawing.Point(112, 112);
            this.txtPopis.Multiline = true;
            this.txtPopis.Name = "txtPopis";
            this.txtPopis.PictureBoxProNevyplneny = null;
            this.txtPopis.Povinne = true;
            this.txtPopis.ReadOnly = true;
            this.txtPopis.Size = new System.Drawing.Size(296, 72);
            this.txtPopis.TabIndex = 4;
            // 
            // txtUzivatel
            // 
            this.txtUzivatel.DefiniceSestavy = null;
            this.txtUzivatel.Location = new System.Drawing.Point(112, 88);
            this.txtUzivatel.Name = "txtUzivatel";
            this.txtUzivatel.PictureBoxProNevyplneny = null;
            this.txtUzivatel.Povinne = true;
            this.txtUzivatel.ReadOnly = true;
            this.txtUzivatel.Size = new System.Drawing.Size(296, 20);
            this.txtUzivatel.TabIndex = 5;
            // 
            // txtSpusteno
            // 
            this.txtSpusteno.DefiniceSestavy = null;
            this.txtSpusteno.Location = new System.Drawing.Point(112, 64);
            this.txtSpusteno.ModAddParams = false;
            this.txtSpusteno.Name = "txtSpusteno";
            this.txtSpusteno.PictureBoxProNevyplneny = null;
            this.txtSpusteno.ReadOnly = true;
            this.txtSpusteno.Size = new System.Drawing.Size(80, 21);
            this.txtSpusteno.TabIndex = 8;
            // 
            // txtDistribuce
            // 
            this.txtDistribuce.DefiniceSestavy = null;
            this.txtDistribuce.Location = new System.Drawing.Point(112, 40);
            this.txtDistribuce.ModAddParams = false;
            this.txtDistribuce.Name = "txtDistribuce";
            this.txtDistribuce.PictureBoxProNevyplneny = null;
            this.txtDistribuce.ReadOnly = true;
            this.txtDistribuce.Size = new System.Drawing.Size(80, 21);
            this.txtDistribuce.TabIndex = 9;
            // 
            // chkRestartAS
            // 
            this.chkRestartAS.Enabled = false;
            this.chkRestartAS.GuidProText = null;
            this.chkRestartAS.Location = new System.Drawing.Point(16, 256);
            this.chkRestartAS.Name = "chkRestartAS";
            this.chkRestartAS.Size = new System.Drawing.Size(104, 16);
            this.chkRestartAS.TabIndex = 10;
            this.chkRestartAS.Text = "Restart AS";
            // 
            // chkZmenaDat
            // 
            this.chkZmenaDat.Enabled = false;
            this.chkZmenaDat.GuidProText = null;
            this.chkZmenaDat.Location = new System.Drawing.Point(16, 240);
            this.chkZmenaDat.Name = "chkZmenaDat";
            this.chkZmenaDat.Size = new System.Drawing.Size(104, 16);
            this.chkZmenaDat.TabIndex = 11;
            this.chkZmenaDat.Text = "&Změna dat";
            // 
            // chkIsOpakovatelny
            // 
            this.chkIsOpakovatelny.Enabled = false;
            this.chkIsOpakovatelny.GuidProText = null;
            this.chkIsOpakovatelny.Location = new System.Drawing.Point(16, 288);
            this.chkIsOpakovatelny.Name = "chkIsOpakovatelny";
            this.chkIsOpakovatelny.Size = new System.Drawing.Size(104, 16);
            this.chkIsOpakovatelny.TabIndex = 12;
            this.chkIsOpakovatelny.Text = "Opakovatelný";
            // 
            // chkRestartDB
            // 
            this.chkRestartDB.Enabled = false;
            this.chkRestartDB.GuidProText = null;
            this.chkRestartDB.Location = new System.Drawing.Point(16, 272);
            this.chkRestartDB.Name = "chkRestartDB";
            this.chkRestartDB.Size = new System.Drawing.Size(104, 16);
            this.chkRestartDB.TabIndex = 13;
            this.chkRestartDB.Text = "Restart DB";
            // 
            // lblSpusteno
            // 
            this.lblSpusteno.Location = new System.Drawing.Point(16, 64);
            this.lblSpusteno.Name = "lblSpusteno";
            this.lblSpusteno.Size = new System.Drawing.Size(55, 16);
            this.lblSpusteno.TabIndex = 14;
            this.lblSpusteno.Text = "&Spusteno:";
            // 
            // lblUzivatel
            // 
            this.lblUzivatel.Location = new System.Drawing.Point(16, 88);
            this.lblUzivatel.Name = "lblUzivatel";
            this.lblUzivatel.Size = new System.Drawing.Size(48, 16);
            this.lblUzivatel.TabIndex = 15;
            this.lblUzivatel.Text = "&Uživatel:";
            // 
            // lblUrcenoUzlu
            // 
            this.lblUrcenoUzlu.Location = new System.Drawing.Point(16, 312);
            this.lblUrcenoUzlu.Name = "lblUrcenoUzlu";
            this.lblUrcenoUzlu.Size = new System.Drawing.Size(68, 16);
            this.lblUrcenoUzlu.TabIndex = 20;
            this.lblUrcenoUzlu.Text = "Určeno uzlu:";
            // 
            // lblAplikovano
            // 
            this.lblAplikovano.Location = new System.Drawing.Point(16, 216);
            this.lblAplikovano.Name = "lblAplikovano";
            this.lblAplikovano.Size = new System.Drawing.Size(90, 16);
            this.lblAplikovano.TabIndex = 21;
            this.lblAplikovano.Text = "&Aplikovano verzí:";
            // 
            // lblUrceno
            // 
            this.lblUrceno.Location = new System.Drawing.Point(16, 192);
            this.lblUrceno.Name = "lblUrceno";
            this.lblUrceno.Size = new System.Drawing.Size(71, 16);
            this.lblUrceno.TabIndex = 22;
            this.lblUrceno.Text = "&Určeno verzí:";
            // 
            // lblPopis
            // 
            this.lblPopis.Location = new System.Drawing.Point(16, 112);
            this.lblPopis.Name = "lblPopis";
            this.lblPopis.Size = new System.Drawing.Size(36, 16);
            this.lblPopis.TabIndex = 23;
            this.lblPopis.Text = "&Popis:";
            // 
            // txtUrcenoVerzi
            // 
            this.txtUrcenoVerzi.DefiniceSestavy = null;
            this.txtUrcenoVerzi.Location = new System.Drawing.Point(112, 192);
            this.txtUrcenoVerzi.Name = "txtUrcenoVerzi";
            this.txtUrcenoVerzi.PictureBoxProNevyplneny = null;
            this.txtUrcenoVerzi.Povinne = true;
            this.txtUrcenoVerzi.ReadOnly = true;
            this.txtUrcenoVerzi.Size = new System.Drawing.Size(296, 20);
            this.txtUrcenoVerzi.TabIndex = 24;
            // 
            // txtAplikovano
            // 
            this.txtAplikovano.DefiniceSestavy = null;
            this.txtAplikovano.Location = new System.Drawing.Point(112, 216);
            this.txtAplikovano.Name = "txtAplikovano";
            this.txtAplikovano.PictureBoxProNevyplneny = null;
            this.txtAplikovano.Povinne = true;
            this.txtAplikovano.ReadOnly = true;
            this.txtAplikovano.Size = new System.Drawing.Size(296, 20);
            this.txtAplikovano.TabIndex = 25;
            // 
            // frmHotFix
            // 
            this.NadpisNadForm = "Hotfix";
            this.Name = "frmHotFix";
            this.Size = new System.Drawing.Size(440, 384);
            this.HorniPanel.ResumeLayout(false);
        }
        #endregion
        #endregion
	}
}
