/*
 * Lets the user set a new password for an employee login, optionally after confirming the old one.
 * The caller must call NactiPassword first: it loads the cPassword record into passwd, and both
 * the check of the old password and the save read that record. btnOK_Click checks that each shown
 * field has at least four characters and that the two new entries match. It then asks for
 * confirmation, checks the old password when OveritPuvodniHeslo is true, and calls uloz. On a
 * successful save the dialog result becomes OK.
 */
namespace CYVETO.LanbeVan.RegistrZamestnancu
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using CYVETO.CYVETOFramework;
	using CYVETO.CYVETOFramework.Security;
	using CYVETO.WinControls;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.BasicForms;
	using CYVETO.WinControls.Interfaces;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Ciselniky;
	using CYVETO.WinControls.Prizpusobeni;
	
	/// <summary>
	/// Formulář pro zadání nového hesla.
	/// </summary>
	public class frmChangePassword : frmOkZrus
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblPuvodni;
		private AvPictureBox avPictureBox5;
		private AvPictureBox avPictureBox1;
		private AvPictureBox avPictureBox2;
		protected System.Windows.Forms.TextBox txtPuvodni;
		protected System.Windows.Forms.TextBox txtHeslo1;
		protected System.Windows.Forms.TextBox txtHeslo;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Record loaded by NactiPassword. overPuvodniHeslo takes its Login and ID from it, and
		/// uloz writes the new Heslo to it and saves it.
		/// </summary>
		private cPassword passwd = null;

		/// <summary>Objekt který bude aktualizován s novými daty</summary>
		public ISeznamSCudlySeVsemaVlastnostma ObjektProRefresh = null;
		
		/// <summary>Konstruktor</summary>
		public frmChangePassword()
		{
			InitializeComponent();
			NadpisNadForm = "Změna hesla";
			try 
			{
				// Convert.ToChar accepts only a one-character string. If that call throws, the
				// catch uses the bullet '•', the same character the designer sets.
				txtPuvodni.PasswordChar = Convert.ToChar("●");
				txtHeslo.PasswordChar = Convert.ToChar("●");
				txtHeslo1.PasswordChar = Convert.ToChar("●");
			}
			catch
			{
				txtPuvodni.PasswordChar = '•';
				txtHeslo.PasswordChar = '•';
				txtHeslo1.PasswordChar = '•';
			}
			//
			// Přizpůsobení
			//
			if (CYVETOFramework.Enviroment.VisualStyleClient == CYVETO.CYVETOFramework.Enviroment.VisualStyleEnum.XP)
			{
				// In XP style the buttons get text captions with access keys. Otherwise they are
				// flat popup buttons with no text, showing only their resource images, and the
				// text boxes get a single-line border.
				btnOK.Text = "&OK";
				btnZrus.Text = "&Zpět";
			}
			else 
			{
				btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
				btnZrus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
				btnOK.Text = "";
				btnZrus.Text = "";
				txtPuvodni.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				txtHeslo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				txtHeslo1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			}
			// Starts with all three fields empty, whatever the designer put in them.
			txtPuvodni.Text = "";
			txtHeslo.Text = "";
			txtHeslo1.Text = "";
		}

		protected override AvForm sestavForm()
		{
			AvForm retValue = base.sestavForm ();
			// The host form opens centred and cannot be resized, maximised or minimised. Setting
			// CancelButton lets Esc trigger btnZrus.
			retValue.StartPosition = FormStartPosition.CenterScreen;
			retValue.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			retValue.MaximizeBox = false;
			retValue.MinimizeBox = false;
			retValue.CancelButton = btnZrus;
			return retValue;
		}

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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmChangePassword));
			this.avPictureBox1 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.txtHeslo1 = new System.Windows.Forms.TextBox();
			this.txtHeslo = new System.Windows.Forms.TextBox();
			this.avPictureBox2 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.avPictureBox5 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.txtPuvodni = new System.Windows.Forms.TextBox();
			this.lblPuvodni = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(217)), ((System.Byte)(217)), ((System.Byte)(233)));
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((System.Byte)(238)));
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.Location = new System.Drawing.Point(98, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnZrus.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(217)), ((System.Byte)(217)), ((System.Byte)(233)));
			this.btnZrus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((System.Byte)(238)));
			this.btnZrus.Image = ((System.Drawing.Image)(resources.GetObject("btnZrus.Image")));
			this.btnZrus.Location = new System.Drawing.Point(178, 9);
			this.btnZrus.Name = "btnZrus";
			this.btnZrus.Text = "";
			this.DolniPanel.Location = new System.Drawing.Point(0, 144);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(352, 40);
			this.DolniPanel.TabIndex = 1;
			this.HorniPanel.Controls.Add(this.label2);
			this.HorniPanel.Controls.Add(this.label1);
			this.HorniPanel.Controls.Add(this.lblPuvodni);
			this.HorniPanel.Controls.Add(this.txtPuvodni);
			this.HorniPanel.Controls.Add(this.avPictureBox5);
			this.HorniPanel.Controls.Add(this.txtHeslo1);
			this.HorniPanel.Controls.Add(this.txtHeslo);
			this.HorniPanel.Controls.Add(this.avPictureBox1);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(352, 144);
			this.HorniPanel.TabIndex = 0;
			this.avPictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("avPictureBox1.BackgroundImage")));
			this.avPictureBox1.Location = new System.Drawing.Point(200, -48);
			this.avPictureBox1.Name = "avPictureBox1";
			this.avPictureBox1.Size = new System.Drawing.Size(160, 200);
			this.avPictureBox1.Skryta = true;
			this.avPictureBox1.TabIndex = 9;
			this.avPictureBox1.TabStop = false;
			this.txtHeslo1.BackColor = System.Drawing.Color.White;
			this.txtHeslo1.Font = new System.Drawing.Font("Times New Roman", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((System.Byte)(238)));
			this.txtHeslo1.Location = new System.Drawing.Point(128, 72);
			this.txtHeslo1.Name = "txtHeslo1";
			this.txtHeslo1.PasswordChar = '•';
			this.txtHeslo1.Size = new System.Drawing.Size(176, 20);
			this.txtHeslo1.TabIndex = 2;
			this.txtHeslo1.Text = "";
			this.txtHeslo.BackColor = System.Drawing.Color.White;
			this.txtHeslo.Font = new System.Drawing.Font("Times New Roman", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((System.Byte)(238)));
			this.txtHeslo.Location = new System.Drawing.Point(128, 48);
			this.txtHeslo.Name = "txtHeslo";
			this.txtHeslo.PasswordChar = '•';
			this.txtHeslo.Size = new System.Drawing.Size(176, 20);
			this.txtHeslo.TabIndex = 1;
			this.txtHeslo.Text = "";
			this.avPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox2.Image")));
			this.avPictureBox2.Location = new System.Drawing.Point(0, 0);
			this.avPictureBox2.Name = "avPictureBox2";
			this.avPictureBox2.Size = new System.Drawing.Size(29, 28);
			this.avPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.avPictureBox2.Skryta = true;
			this.avPictureBox2.TabIndex = 11;
			this.avPictureBox2.TabStop = false;
			this.avPictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox5.Image")));
			this.avPictureBox5.Location = new System.Drawing.Point(4, 112);
			this.avPictureBox5.Name = "avPictureBox5";
			this.avPictureBox5.Size = new System.Drawing.Size(29, 28);
			this.avPictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.avPictureBox5.Skryta = true;
			this.avPictureBox5.TabIndex = 18;
			this.avPictureBox5.TabStop = false;
			this.txtPuvodni.BackColor = System.Drawing.Color.White;
			this.txtPuvodni.Font = new System.Drawing.Font("Times New Roman", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((System.Byte)(238)));
			this.txtPuvodni.Location = new System.Drawing.Point(128, 24);
			this.txtPuvodni.Name = "txtPuvodni";
			this.txtPuvodni.PasswordChar = '•';
			this.txtPuvodni.Size = new System.Drawing.Size(176, 20);
			this.txtPuvodni.TabIndex = 0;
			this.txtPuvodni.Text = "";
			this.lblPuvodni.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((System.Byte)(238)));
			this.lblPuvodni.Location = new System.Drawing.Point(16, 25);
			this.lblPuvodni.Name = "lblPuvodni";
			this.lblPuvodni.Size = new System.Drawing.Size(104, 16);
			this.lblPuvodni.TabIndex = 20;
			this.lblPuvodni.Text = "Původní heslo:";
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((System.Byte)(238)));
			this.label1.Location = new System.Drawing.Point(16, 73);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 21;
			this.label1.Text = "Heslo znovu:";
			this.label2.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), ((System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point)), ((System.Byte)(238)));
			this.label2.Location = new System.Drawing.Point(16, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 22;
			this.label2.Text = "Heslo:";
			this.BackColor = System.Drawing.Color.White;
			this.NadpisNadForm = "Změna hesla";
			this.Name = "frmChangePassword";
			this.Size = new System.Drawing.Size(352, 184);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Vlastnosti
		public bool OveritPuvodniHeslo
		{
			set
			{
				// The old-password box and its label are shown or hidden together. The getter
				// reads only the box's Visible value.
				this.txtPuvodni.Visible = value;
				this.lblPuvodni.Visible = value;
			}
			get
			{
				return this.txtPuvodni.Visible;
			}
		}

		#endregion

		#region Metody

		/// <summary>
		/// Fukce pro načtení pasword.
		/// </summary>
		/// <param name="uid">ID uživatele jehož heslo bude změněno - [not null]</param>
		/// <exception cref="Exception">Pokud <paramref name="uid"/> = <c>null</c> nebo <paramref name="uid"/> = <c>""</c>.</exception>
		public virtual void NactiPassword(string uid)
		{
			// Rejects a null or empty user ID before anything is loaded.
			if (uid == null || uid == "") throw new Exception("Zadejte ID uživatele!");
			// A cPassword built with the session ID is used only to call ClientLoad. The loaded
			// record for uid then replaces it.
			this.passwd = new cPassword (Session.Current.ID);
			this.passwd = (cPassword)this.passwd.ClientLoad(uid);
			// Puts the loaded login in the title. Old entries are cleared so a reused form does
			// not keep the previous user's input.
			this.NadpisNadForm = "Změna hesla pro uživatele: " + this.passwd.Login.ToString ();
			txtPuvodni.Text = "";
			txtHeslo.Text = "";
			txtHeslo1.Text = "";
		}

		/// <summary>
		/// Funkce pro ověření zadaného původního hesla.
		/// </summary>
		/// <returns>True pokud je původní heslo správně.</returns>
		protected virtual bool overPuvodniHeslo()
		{
			//Zkontroluj heslo
			string heslo = txtPuvodni.Text;
			Cipher CCryp = new Cipher ();
			// The login and the entered password are both encrypted with Cipher. The password is
			// first hashed with Password, and its hash string is then encrypted, the same order
			// uloz uses. This lets the server compare like with like.
			string name = CCryp.Encrypt (passwd.Login.ToString ());
			Password hash = new Password(heslo);
			heslo = hash.Hash.ToString();
			heslo = CCryp.Encrypt(heslo);
			// The server check receives the encrypted login, the encrypted hash, the record ID and
			// the session ID. Its bool result decides whether the save goes ahead.
			return CYVETO.Rights.cOverHesloSingl_Proxy.Zkontroluj ((DBString) name, (DBString) heslo, this.passwd.ID, CYVETO.CYVETOFramework.Session.Current.ID);
		}

		/// <summary>
		/// Fukce pro uložení nového hesla.
		/// </summary>
		protected virtual void uloz()
		{
			string heslo = txtHeslo.Text;
			Password pwd = new Password (heslo);
			// The new password is stored as an encrypted hash, never as plain text. The steps are
			// hash first, then encrypt.
			heslo = pwd.Hash.ToString ();
			
			Cipher CCryp = new Cipher ();
			heslo = CCryp.Encrypt (heslo);

			this.passwd.Heslo = (DBString) heslo;
			// ClientSave returns the record ID, which is written back to passwd. ObjectProRefresh,
			// when set, then refreshes that row.
			this.passwd.ID = this.passwd.ClientSave ();
			if(this.ObjektProRefresh != null) this.ObjektProRefresh.RefreshRow(this.passwd.ID);
		}

		#endregion

		#region Eventy
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The result is reset to None first, so any failed check keeps the dialog open. Only a
			// completed save sets OK.
			this.Thisform.DialogResult = System.Windows.Forms.DialogResult.None;
			// Each field must have at least four characters, and the old password counts only
			// while its box is shown. For example, a new password "abc" fails here with the info
			// message.
			if(txtHeslo.Text == null || this.txtHeslo.Text.Length < 4 || 
				this.txtHeslo1.Text == null || this.txtHeslo1.Text.Length < 4 ||
				(OveritPuvodniHeslo && (this.txtPuvodni.Text == null || this.txtPuvodni.Text.Length < 4)))
				//Pokud nejsou splněny podmínky
				AvMessageBox.Show("Položky musejí mít vyplněné alespoň 4 znaky.", "Info", 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			else
			{
				// The two new entries must match exactly, compared as plain strings.
				if (this.txtHeslo.Text != this.txtHeslo1.Text)	//zadaná nová hesla nejsou shodná
					AvMessageBox.Show("Zadaná hesla nejsou shodná!", "Info", 
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				else			//zadaná nová hesla jsou shodná
				{
					// Any exception from confirming, checking or saving goes to
					// CYVETOErrors.UserErrors, and the dialog result stays None.
					try 
					{
						if (System.Windows.Forms.DialogResult.Yes ==
							AvMessageBox.Show ("Opravdu si přejete heslo změnit?", "Info", 
							System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
						{
							//pokud nemá zobrazit původní heslo nebo zadán správně původní heslo
							if (!OveritPuvodniHeslo || this.overPuvodniHeslo()) 
							{
								// Runs only when no check is required or the old password was
								// confirmed. Because of short-circuiting, the server check is
								// skipped when the box is hidden.
								this.uloz ();
								this.Thisform.DialogResult = System.Windows.Forms.DialogResult.OK;
							}
							else //pokud je heslo špatně
								AvMessageBox.Show("Původní heslo není správné!", "Info",
									System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						}
					}
					catch (Exception ex) 
					{
						CYVETOErrors.UserErrors (ex);
					}
				}
			}
		}
		#endregion
	}
	
}
