/*
 * Shows a login-and-password check dialog and records whether the server accepted the entered
 * credentials. On OK, the login is encrypted and the password is hashed and then encrypted. Both
 * go to a server-side check together with the user id set through CUzivatel_id and the current
 * session ID, and the outcome is kept for callers to read from HesloOvereno. Meanwhile a 200 ms
 * timer keeps rewriting the title with the clock, adjusted by an offset taken once at
 * construction.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using DevExpress.XtraEditors;
using CYVETO.CYVETOFramework;

namespace CYVETO.Rights
{
	public class frmOverHeslo : CYVETO.WinControls.BasicForms.frmOkZrus
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Passed unchanged to the server check; stays empty unless the caller sets CUzivatel_id
		/// before the user presses OK.
		/// </summary>
		private string cUzivatel_id = "";
		private bool hesloOvereno = false;
		private System.Windows.Forms.Timer timerProCas;
		private CYVETO.WinControls.Basic.AvTextBox txtLogin;
		private CYVETO.WinControls.Basic.AvTextBox txtHeslo;

		private CYVETO.WinControls.Basic.AvPictureBox avPictureBox2;
		/// <summary>
		/// Difference between the server clock and the local clock, measured once in the
		/// constructor. Every title refresh subtracts it from the local time, so later clock
		/// changes on either side are not picked up.
		/// </summary>
		private System.TimeSpan casRozdilSC;
		private CYVETO.WinControls.Basic.AvPictureBox avPictureBox4;
		private CYVETO.WinControls.Basic.AvPictureBox avPictureBox3;
		private CYVETO.WinControls.Basic.AvPictureBox avPictureBox1;

		public frmOverHeslo()
		{
			InitializeComponent();
			try
			{
				// Convert.ToChar throws unless the string has exactly one character, so the catch
				// falls back to the simpler bullet.
				txtHeslo.PasswordChar = Convert.ToChar("●");
			}
			catch
			{
				txtHeslo.PasswordChar = '•';
			}

			casRozdilSC = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now - DateTime.Now;
			NadpisNadForm = "Ověření hesla - " + (DateTime.Now - casRozdilSC).ToString();
			timerProCas.Start();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			#region Initialize
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOverHeslo));
			this.avPictureBox1 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.avPictureBox4 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.avPictureBox3 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.timerProCas = new System.Windows.Forms.Timer(this.components);
			this.txtLogin = new CYVETO.WinControls.Basic.AvTextBox();
			this.txtHeslo = new CYVETO.WinControls.Basic.AvTextBox();
			this.avPictureBox2 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.HorniPanel.SuspendLayout();
			//
			// btnOK
			//
			this.btnOK.BackColor = Color.FromArgb(217, 217, 233);
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.Location = new System.Drawing.Point(90, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// btnZrus
			//
			this.btnZrus.BackColor = Color.FromArgb(217, 217, 233);
			this.btnZrus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnZrus.Image = ((System.Drawing.Image)(resources.GetObject("btnZrus.Image")));
			this.btnZrus.Location = new System.Drawing.Point(170, 9);
			this.btnZrus.Name = "btnZrus";
			this.btnZrus.TabIndex = 1;
			this.btnZrus.Text = "";
			//
			// DolniPanel
			//
			this.DolniPanel.BackColor = System.Drawing.Color.White;
			this.DolniPanel.Location = new System.Drawing.Point(0, 152);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(336, 40);
			this.DolniPanel.TabIndex = 1;
			//
			// HorniPanel
			//
			this.HorniPanel.BackColor = System.Drawing.Color.White;
			this.HorniPanel.Controls.Add(this.avPictureBox2);
			this.HorniPanel.Controls.Add(this.txtHeslo);
			this.HorniPanel.Controls.Add(this.txtLogin);
			this.HorniPanel.Controls.Add(this.avPictureBox3);
			this.HorniPanel.Controls.Add(this.avPictureBox4);
			this.HorniPanel.Controls.Add(this.avPictureBox1);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(336, 152);
			this.HorniPanel.TabIndex = 0;
			//
			// avPictureBox1
			//
			this.avPictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("avPictureBox1.BackgroundImage")));
			this.avPictureBox1.Location = new System.Drawing.Point(192, -48);
			this.avPictureBox1.Name = "avPictureBox1";
			this.avPictureBox1.Size = new System.Drawing.Size(160, 200);
			this.avPictureBox1.TabIndex = 9;
			this.avPictureBox1.TabStop = false;
			//
			// avPictureBox4
			//
			this.avPictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox4.Image")));
			this.avPictureBox4.Location = new System.Drawing.Point(16, 55);
			this.avPictureBox4.Name = "avPictureBox4";
			this.avPictureBox4.Size = new System.Drawing.Size(48, 12);
			this.avPictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.avPictureBox4.TabIndex = 14;
			this.avPictureBox4.TabStop = false;
			//
			// avPictureBox3
			//
			this.avPictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox3.Image")));
			this.avPictureBox3.Location = new System.Drawing.Point(16, 27);
			this.avPictureBox3.Name = "avPictureBox3";
			this.avPictureBox3.Size = new System.Drawing.Size(62, 14);
			this.avPictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.avPictureBox3.TabIndex = 15;
			this.avPictureBox3.TabStop = false;
			//
			// timerProCas
			//
			this.timerProCas.Interval = 200;
			this.timerProCas.Tick += new System.EventHandler(this.timerProCas_Tick);
			//
			// txtLogin
			//
			this.txtLogin.Location = new System.Drawing.Point(88, 24);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.Povinne = true;
			this.txtLogin.Size = new System.Drawing.Size(168, 20);
			this.txtLogin.TabIndex = 0;
			//
			// txtHeslo
			//
			this.txtHeslo.Location = new System.Drawing.Point(88, 51);
			this.txtHeslo.Name = "txtHeslo";
			this.txtHeslo.PasswordChar = '•';
			this.txtHeslo.Povinne = true;
			this.txtHeslo.Size = new System.Drawing.Size(168, 20);
			this.txtHeslo.TabIndex = 1;
			//
			// avPictureBox2
			//
			this.avPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox2.Image")));
			this.avPictureBox2.Location = new System.Drawing.Point(5, 120);
			this.avPictureBox2.Name = "avPictureBox2";
			this.avPictureBox2.Size = new System.Drawing.Size(29, 28);
			this.avPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.avPictureBox2.TabIndex = 18;
			this.avPictureBox2.TabStop = false;


			NadpisNadForm = "Ověření hesla";
			this.Name = "frmOverHeslo";
			this.Size = new System.Drawing.Size(336, 192);
			this.HorniPanel.ResumeLayout(false);

			#endregion
		}
		#endregion

		private void btnZrus_Click(object sender, EventArgs e)
		{
			hesloOvereno = false;
		}

		/// <summary>
		/// Centres the host form and fixes its border. It also makes btnZrus the cancel button, so
		/// Esc acts like pressing it.
		/// </summary>
		protected override AvForm sestavForm()
		{
			AvForm formA = base.sestavForm ();
			formA.StartPosition = FormStartPosition.CenterScreen;
			formA.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			formA.CancelButton = btnZrus;
			return formA;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// An empty login does nothing: no wait window and no server call, and hesloOvereno
			// keeps its previous value.
			if (txtLogin.Text != "")
			{
				// The returned key identifies this wait window; it must be closed exactly once,
				// either in the catch or in the finally.
				string sKey = CYVETO.WinControls.Custom.CekaciOkno.NahodOkno("Probíhá ověřování...");
				string sHeslo = txtHeslo.Text;

				CYVETO.CYVETOFramework.Security.Cipher cs = new CYVETO.CYVETOFramework.Security.Cipher();
				string sLogin = cs.Encrypt(txtLogin.Text);

				CYVETO.CYVETOFramework.Security.Password sw = new CYVETO.CYVETOFramework.Security.Password(sHeslo);
				// The password is replaced by the string form of its hash before encryption, so
				// only the encrypted hash reaches the server call.
				sHeslo = sw.Hash.ToString();
				sHeslo = cs.Encrypt(sHeslo);

				// Reset first so that any failure below leaves the result false.
				hesloOvereno = false;

				try
				{
					hesloOvereno = cOverHesloSingl_Proxy.Zkontroluj(sLogin, sHeslo, cUzivatel_id, CYVETO.CYVETOFramework.Session.Current.ID);
				}
				catch(Exception ex)
				{
					hesloOvereno = false;
					// The wait window is closed before any message box appears. Clearing sKey
					// stops the finally block from closing it a second time.
					CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(sKey);
					sKey = null;
					// Known server error texts are matched by substring and shown as specific
					// Czech messages. Any other error is shown with its raw message appended.
					if (ex.Message.IndexOf("User does not exists or invalid password") > -1)
						AvMessageBox.Show ("Přihlášení nebylo úspěšné: špatně zadané uživatelské jméno nebo heslo.", "Chyba při přihlášení", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					else
						if (ex.Message.IndexOf("SQL Server does not exist or access denied") > -1)
							AvMessageBox.Show ("Přihlášení nebylo úspěšné: SQL server neexistuje nebo k němu nemáte přístup.", "Chyba při přihlášení", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						else
							if (ex.Message.IndexOf("Timeout expired") > -1)
								AvMessageBox.Show ("Přihlášení nebylo úspěšné: časový limit pro odezvu ze serveru vypršel.", "Chyba při přihlášení", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							else
								AvMessageBox.Show ("Přihlášení nebylo úspěšné: " + ex.Message, "Chyba při přihlášení", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				finally
				{
					if (sKey != null)
						CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(sKey);
				}
			}
		}

		private void timerProCas_Tick(object sender, EventArgs e)
		{
			try
			{
				NadpisNadForm = "Ověření hesla - " + (DateTime.Now - casRozdilSC).ToString();
			}
			catch
			{
				// If a title update throws, the timer stops for good and the title stays at its
				// last value.
				timerProCas.Stop();
			}
		}

		public string CUzivatel_id
		{
			get { return cUzivatel_id; }
			set { cUzivatel_id = value; }
		}
		/// <summary>
		/// Read-only; it is true only after a successful server check from btnOK_Click.
		/// </summary>
		public System.Boolean HesloOvereno
		{
			get { return hesloOvereno; }
		}
	}
}
