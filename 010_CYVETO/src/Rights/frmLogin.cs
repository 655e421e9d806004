/*
 * Shows the login dialog. It loads saved login settings from an encrypted file kept per Windows
 * account, fills the database list from the server info, and then either waits for the user or
 * submits on its own. The constructor does not fill the controls; NactiLogin does, and it ends by
 * calling btnOK_Click when the automat flags or IsAutoLogin allow. btnOK_Click checks the input
 * and puts an encrypted login and an encrypted password hash into a cLogin. It then calls
 * ClientSave, stores the resulting ID and login name in Session.Current and writes the settings
 * back to the file. The fields dbAlias, dbName and dbServerName hold the chosen database and are
 * shared by the loader, the combo box handler and the submit path.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;


using System.DirectoryServices;
using System.Security.Principal;
using System.Runtime.InteropServices;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls.BasicForms;
using CYVETO.CYVETOFramework.Exceptions;



namespace CYVETO.Rights
{
	public class frmLogin : frmOkZrus {
		


		private System.ComponentModel.IContainer components = null;
		private AvComboBox cboxDB;
		private AvPictureBox avPictureBox1;
		private TextBox txtLogin;
		private TextBox txtHeslo;
		private System.Windows.Forms.Timer timerProCas;
		/// <summary>
		/// The database currently chosen. These start as the values saved in the settings file and
		/// are replaced by the default database or a combo box choice; btnOK_Click sends them to
		/// the server.
		/// </summary>
		private string dbAlias = null, dbServerName = null, dbName = null;
		private AvPictureBox avPictureBox2;
		private AvPictureBox avPictureBox3;
		private AvPictureBox avPictureBox4;
		private AvPictureBox avPictureBoxDatabaze;
		private string ldapUser;
		private Label lblSecurityDown;
		private string ldapRoles;
		/// <summary>
		/// A gate over IsAutoLogin: when a caller sets AutoLogin to false, no automatic submit
		/// happens, whatever the checkbox or LDAP state.
		/// </summary>
		private bool autoLogin=true;

		public bool LDAPLogin { get { return ldapLogin; } set { ldapLogin = value; } }
		public string LDAPUser { get { return ldapUser; } set { ldapUser = value; } }
		public string LDAPRoles{get{return ldapRoles;}set{ldapRoles = value;}}
		public bool AutoLogin{get{return autoLogin;} set {autoLogin=value;}}

		private AvCheckBox chkSave;
		private AvCheckBox chkWinUser;
		private AvCheckBox chkAutoLogin;

		/// <summary>
		/// Filled by NactiLogin from GetDbCollection. Each key is an alias shown in the combo box,
		/// and each value is an ArrayList holding the database name at index 0 and the server name
		/// at index 1.
		/// </summary>
		private System.Collections.Hashtable dbc = null;
		private bool ldapLogin = false;
		public frmLogin()
		{	
			InitializeComponent();
			// The combo box is widened only when this environment check is true.
			if (Enviroment.JsemNaProseku()) cboxDB.Width = 240;
			try{
				// Tries a larger bullet glyph as the mask character; if the conversion throws, it
				// falls back to the small bullet that the designer also sets.
				txtHeslo.PasswordChar = Convert.ToChar("●"); 
			}catch {txtHeslo.PasswordChar = '•';}

			if (Enviroment.VisualStyleClient==Enviroment.VisualStyleEnum.Office)
			{
				btnOK.Text = "&OK";
				btnZrus.Text = "&Zpět";				
				
			}
			else { 
				 
				btnOK.FlatStyle=System.Windows.Forms.FlatStyle.Popup;
				btnZrus.FlatStyle=System.Windows.Forms.FlatStyle.Popup;
				btnOK.Text = "";
				btnZrus.Text = "";

				txtLogin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				txtHeslo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			}
			// Puts the server clock into the title; timerProCas_Tick refreshes it every 200 ms
			// until btnOK_Click stops the timer.
			this.NadpisNadForm = "Přihlášení uživatele - " + Enviroment.ServerInfo.Now.ToString(); 
			timerProCas.Start();


			// Hooked here so the dialog is moved off screen as soon as it starts closing.
			this.ClosingForm+=new System.ComponentModel.CancelEventHandler(frmLogin_ClosingForm);
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmLogin));
			this.chkSave = new CYVETO.WinControls.Basic.AvCheckBox();
			this.chkWinUser = new CYVETO.WinControls.Basic.AvCheckBox();
			this.chkAutoLogin = new CYVETO.WinControls.Basic.AvCheckBox();
			this.cboxDB = new CYVETO.WinControls.Basic.AvComboBox();
			this.avPictureBox1 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.txtLogin = new System.Windows.Forms.TextBox();
			this.txtHeslo = new System.Windows.Forms.TextBox();
			this.timerProCas = new System.Windows.Forms.Timer(this.components);
			this.avPictureBox2 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.avPictureBox3 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.avPictureBox4 = new CYVETO.WinControls.Basic.AvPictureBox();
			this.avPictureBoxDatabaze = new CYVETO.WinControls.Basic.AvPictureBox();
			this.lblSecurityDown = new System.Windows.Forms.Label();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(217)), ((System.Byte)(217)), ((System.Byte)(233)));
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.Location = new System.Drawing.Point(94, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "";
			// 
			// btnZrus
			// 
			this.btnZrus.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(217)), ((System.Byte)(217)), ((System.Byte)(233)));
			this.btnZrus.Image = ((System.Drawing.Image)(resources.GetObject("btnZrus.Image")));
			this.btnZrus.Location = new System.Drawing.Point(174, 9);
			this.btnZrus.Name = "btnZrus";
			this.btnZrus.TabIndex = 1;
			this.btnZrus.Text = "";
			// 
			// DolniPanel
			// 
			this.DolniPanel.BackColor = System.Drawing.Color.White;
			this.DolniPanel.Location = new System.Drawing.Point(0, 200);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(344, 40);
			this.DolniPanel.TabIndex = 1;
			// 
			// HorniPanel
			// 
			this.HorniPanel.BackColor = System.Drawing.Color.White;
			this.HorniPanel.Controls.Add(this.lblSecurityDown);
			this.HorniPanel.Controls.Add(this.avPictureBoxDatabaze);
			this.HorniPanel.Controls.Add(this.avPictureBox4);
			this.HorniPanel.Controls.Add(this.avPictureBox3);
			this.HorniPanel.Controls.Add(this.avPictureBox2);
			this.HorniPanel.Controls.Add(this.txtHeslo);
			this.HorniPanel.Controls.Add(this.txtLogin);
			this.HorniPanel.Controls.Add(this.cboxDB);
			this.HorniPanel.Controls.Add(this.chkAutoLogin);
			this.HorniPanel.Controls.Add(this.chkWinUser);
			this.HorniPanel.Controls.Add(this.chkSave);
			this.HorniPanel.Controls.Add(this.avPictureBox1);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(344, 200);
			this.HorniPanel.TabIndex = 0;
			// 
			// chkSave
			// 
			this.chkSave.BackColor = System.Drawing.Color.White;
			this.chkSave.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSave.GuidProText = null;
			this.chkSave.Location = new System.Drawing.Point(88, 88);
			this.chkSave.Name = "chkSave";
			this.chkSave.Size = new System.Drawing.Size(104, 16);
			this.chkSave.TabIndex = 3;
			this.chkSave.Text = "Ukládat heslo";
			this.chkSave.CheckedChanged += new System.EventHandler(this.chkSave_CheckedChanged);
			// 
			// chkWinUser
			// 
			this.chkWinUser.BackColor = System.Drawing.Color.White;
			this.chkWinUser.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkWinUser.GuidProText = null;
			this.chkWinUser.Location = new System.Drawing.Point(88, 112);
			this.chkWinUser.Name = "chkWinUser";
			this.chkWinUser.Size = new System.Drawing.Size(120, 16);
			this.chkWinUser.TabIndex = 4;
			this.chkWinUser.Text = "Uživatel windows";
			this.chkWinUser.CheckedChanged += new System.EventHandler(this.chkWinUser_CheckedChanged);
			// 
			// chkAutoLogin
			// 
			this.chkAutoLogin.BackColor = System.Drawing.Color.White;
			this.chkAutoLogin.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkAutoLogin.GuidProText = null;
			this.chkAutoLogin.Location = new System.Drawing.Point(88, 136);
			this.chkAutoLogin.Name = "chkAutoLogin";
			this.chkAutoLogin.Size = new System.Drawing.Size(160, 16);
			this.chkAutoLogin.TabIndex = 5;
			this.chkAutoLogin.Text = "Přihlašovat automaticky";
			// 
			// cboxDB
			// 
			this.cboxDB.BackColor = System.Drawing.Color.White;
			this.cboxDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboxDB.DropDownWidth = 250;
			this.cboxDB.Location = new System.Drawing.Point(88, 64);
			this.cboxDB.Name = "cboxDB";
			this.cboxDB.NenastavovatNahodnouHodnotu = false;
			this.cboxDB.PictureBoxProNevyplneny = null;
			this.cboxDB.Size = new System.Drawing.Size(168, 21);
			this.cboxDB.TabIndex = 2;
			this.cboxDB.SelectedIndexChanged += new System.EventHandler(this.cboxDB_SelectedIndexChanged);
			// 
			// avPictureBox1
			// 
			this.avPictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("avPictureBox1.BackgroundImage")));
			this.avPictureBox1.Location = new System.Drawing.Point(200, -24);
			this.avPictureBox1.Name = "avPictureBox1";
			this.avPictureBox1.Size = new System.Drawing.Size(160, 200);
			this.avPictureBox1.Skryta = true;
			this.avPictureBox1.TabIndex = 8;
			this.avPictureBox1.TabStop = false;
			// 
			// txtLogin
			// 
			this.txtLogin.BackColor = System.Drawing.Color.White;
			this.txtLogin.Location = new System.Drawing.Point(88, 16);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.Size = new System.Drawing.Size(168, 20);
			this.txtLogin.TabIndex = 0;
			this.txtLogin.Text = "";
			// 
			// txtHeslo
			// 
			this.txtHeslo.BackColor = System.Drawing.Color.White;
			this.txtHeslo.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtHeslo.Location = new System.Drawing.Point(88, 40);
			this.txtHeslo.Name = "txtHeslo";
			this.txtHeslo.PasswordChar = '•';
			this.txtHeslo.Size = new System.Drawing.Size(168, 20);
			this.txtHeslo.TabIndex = 1;
			this.txtHeslo.Text = "";
			// 
			// timerProCas
			// 
			this.timerProCas.Interval = 200;
			this.timerProCas.Tick += new System.EventHandler(this.timerProCas_Tick);
			// 
			// avPictureBox2
			// 
			this.avPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox2.Image")));
			this.avPictureBox2.Location = new System.Drawing.Point(4, 168);
			this.avPictureBox2.Name = "avPictureBox2";
			this.avPictureBox2.Size = new System.Drawing.Size(29, 28);
			this.avPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.avPictureBox2.Skryta = true;
			this.avPictureBox2.TabIndex = 11;
			this.avPictureBox2.TabStop = false;
			// 
			// avPictureBox3
			// 
			this.avPictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox3.Image")));
			this.avPictureBox3.Location = new System.Drawing.Point(16, 19);
			this.avPictureBox3.Name = "avPictureBox3";
			this.avPictureBox3.Size = new System.Drawing.Size(57, 14);
			this.avPictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.avPictureBox3.Skryta = true;
			this.avPictureBox3.TabIndex = 12;
			this.avPictureBox3.TabStop = false;
			// 
			// avPictureBox4
			// 
			this.avPictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBox4.Image")));
			this.avPictureBox4.Location = new System.Drawing.Point(16, 44);
			this.avPictureBox4.Name = "avPictureBox4";
			this.avPictureBox4.Size = new System.Drawing.Size(43, 12);
			this.avPictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.avPictureBox4.Skryta = true;
			this.avPictureBox4.TabIndex = 13;
			this.avPictureBox4.TabStop = false;
			// 
			// avPictureBoxDatabaze
			// 
			this.avPictureBoxDatabaze.Image = ((System.Drawing.Image)(resources.GetObject("avPictureBoxDatabaze.Image")));
			this.avPictureBoxDatabaze.Location = new System.Drawing.Point(16, 68);
			this.avPictureBoxDatabaze.Name = "avPictureBoxDatabaze";
			this.avPictureBoxDatabaze.Size = new System.Drawing.Size(62, 13);
			this.avPictureBoxDatabaze.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.avPictureBoxDatabaze.Skryta = true;
			this.avPictureBoxDatabaze.TabIndex = 14;
			this.avPictureBoxDatabaze.TabStop = false;
			this.avPictureBoxDatabaze.Visible = false;
			// 
			// lblSecurityDown
			// 
			this.lblSecurityDown.BackColor = System.Drawing.Color.Transparent;
			this.lblSecurityDown.ForeColor = System.Drawing.Color.Red;
			this.lblSecurityDown.Location = new System.Drawing.Point(88, 160);
			this.lblSecurityDown.Name = "lblSecurityDown";
			this.lblSecurityDown.Size = new System.Drawing.Size(216, 32);
			this.lblSecurityDown.TabIndex = 15;
			this.lblSecurityDown.Text = "Volba ukládat heslo může znamenat riziko v případě zneužití počítače třetí osobou!" +
				"";
			this.lblSecurityDown.Visible = false;
			// 
			// frmLogin
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(217)), ((System.Byte)(217)), ((System.Byte)(233)));
			this.NadpisNadForm = "Přihlášení";
			this.Name = "frmLogin";
			this.Size = new System.Drawing.Size(344, 240);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        
        /// <summary>
        /// True when the saved checkbox or LDAP mode asks for auto login, and only while autoLogin
        /// is still true. For example, with chkAutoLogin checked and AutoLogin set to false, the
        /// result is false.
        /// </summary>
        public bool IsAutoLogin 
        {
            get
            {
                return (chkAutoLogin.Checked || this.ldapLogin)&&autoLogin;
            }
        }
        
        public void NactiLogin()
        {
			
            try
            {

				// These locals hide the fields of the same names; the loop compares them against
				// this.dbName and this.dbServerName, which readFromRegistry has just loaded.
				string user = null, password = null, dbName = null, dbServerName = null, d = null;

                dbc = Enviroment.ServerInfo.GetDbCollection();
                System.Collections.IDictionaryEnumerator  en = dbc.GetEnumerator();
                // The database choice is shown only when there is more than one entry; with a
                // single entry, the default database info below decides.
                cboxDB.Visible = dbc.Count > 1;

                readFromRegistry(ref user, ref password);
				// In LDAP auto-login mode, the LDAP user name replaces the saved user name.
				if (ldapLogin && IsAutoLogin) user = this.ldapUser;
                bool dbFound = false;
                while (en.MoveNext())
                {
                    ArrayList al = (ArrayList)en.Value;
                    dbName = al[0].ToString();
                    dbServerName = al[1].ToString();
                    d = en.Key.ToString();
                    // dbFound becomes true only when the saved alias, database name and server
                    // name all match one entry; a match on the alias alone is not enough.
                    if (dbAlias == d && this.dbName == dbName && this.dbServerName == dbServerName)
                        if (!dbFound)
                            dbFound = true;
                    cboxDB.Items.Add(d);
                }
                cboxDB.Sorted = true;
                d = null;
                // If the saved database no longer exists, all three fields are cleared, so the
                // default from GetDbCollection's server info is used next.
                if (dbFound) d = dbAlias;
                else
                {
                    this.dbAlias = "";
                    this.dbName = "";
                    this.dbServerName = "";
                }
                if (d == null || d == "")
                {
                    DBString ser = null, db = null;
                    this.dbAlias = Enviroment.ServerInfo.GetDefaultDbInfo(ref ser, ref db);
                    d = dbAlias;
                    this.dbServerName = ser.ToString();
                    this.dbName = db.ToString();
                }
                // Selecting by text picks the alias in the drop-down list, which is where
                // cboxDB_SelectedIndexChanged gets its selection.
                cboxDB.Text = d;
                Cipher c = new Cipher();
                // The saved value is the Cipher-encrypted plain password that btnOK_Click wrote,
                // so decrypting it refills the password box.
                txtHeslo.Text = c.Decrypt(password);
                txtLogin.Text = user;
                // Called directly so the enabled state of the inputs matches the loaded Trusted
                // value, even when loading left the checkbox unchanged and no event fired.
                chkWinUser_CheckedChanged(chkWinUser, null);
				if (SplashScreen.IsShowed)
				{
					SplashScreen.HideForm();
					CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
				}
				// An automat user with its auto-login flag submits at once; otherwise a submit
				// needs IsAutoLogin and a non-empty alias.
				if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Automat && Sys.AvTrace.Automat.AutomatickyZalogovat)
					this.btnOK_Click(this.btnOK,null);
				else
					if (this.IsAutoLogin && d != "")
					this.btnOK_Click(this.btnOK, null);
            }
            catch (System.Exception)
            {
				// The splash screen is hidden before rethrowing, so it does not stay over the
				// error shown by the caller.
				if (SplashScreen.IsShowed)
				{
					SplashScreen.HideForm();
					CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
				}
                throw;
            }
        }

        /// <summary>
        /// The static form of the auto-login setting, read without an instance. The registry value
        /// is read first; if the settings file exists and has the attribute, the file's value wins.
        /// Any error leaves the result false or whatever was read before it.
        /// </summary>
        public static bool IsAutoLoginS
        {
            get
            {
                bool ret = false;

                try
                {
					Microsoft.Win32.RegistryKey m_subKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(getOurKey(), false);
					
                    if(m_subKey!=null)
                    { ret = Convert.ToBoolean(m_subKey.GetValue("AutoLogin", false));
                        m_subKey.Close();
                    }
                    string file = System.IO.Path.Combine(System.IO.Path.Combine(Sys.SharedFramework.GetAndCreatePermanentDirectory, "TempData"), u_file_prefix + "cacheCrc.mem");
                    if (System.IO.File.Exists(file))
                    {
                        string txt = new Cryptography().DecryptRijndael(System.IO.File.ReadAllText(file), "<RIJNDAEL_PASSPHRASE>");
                        System.Xml.XmlDocument x = new System.Xml.XmlDocument();
                        x.XmlResolver = null;
                        x.LoadXml(txt.Substring(1));
                        System.Xml.XmlNodeList root = x.GetElementsByTagName("data");
                        if (root.Count == 1 && root[0].Attributes["AutoLogin"] != null)
                            ret = Convert.ToBoolean(root[0].Attributes["AutoLogin"].Value);
                    }
                }
                catch { }


                return ret;
                
            }
        }

        /// <summary>
        /// Despite its name, this only forwards to the file reader and logs any exception, so
        /// loading goes on with whatever values were set.
        /// </summary>
        private void readFromRegistry(ref string user, ref string password)
        {

            try
            {
                
                readFromXmlInstreadOfReg(ref user, ref password);

            }
            catch (System.Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }

        }
		

		/// <summary>
		/// The file name prefix for the current account, built from domain and user with invalid
		/// file name characters replaced by underscores; for example, domain DOM and user user1
		/// give DOM_user1.
		/// </summary>
		private static string u_file_prefix
		{
			get
			{
				string u_file_prefix ="";
				u_file_prefix = System.Environment.UserDomainName+"_"+System.Environment.UserName;
				foreach( char c in System.IO.Path.GetInvalidFileNameChars() ) { 
					u_file_prefix = u_file_prefix.Replace(c, '_');
				}
				return u_file_prefix;
			}
		}
        /// <summary>
        /// Reads the encrypted settings file of the current account into the form fields and
        /// checkboxes. Returns true only when the file existed and was parsed; errors are logged
        /// and return false.
        /// </summary>
        private  bool readFromXmlInstreadOfReg(ref string user, ref string password)
        {
           
            bool ret = false;
           
            try
            {
				string tempDataDir = System.IO.Path.Combine(Sys.SharedFramework.GetAndCreatePermanentDirectory, "TempData");
				if (!System.IO.Directory.Exists( tempDataDir)) System.IO.Directory.CreateDirectory(tempDataDir);
                if (System.IO.File.Exists(System.IO.Path.Combine(tempDataDir, u_file_prefix + "cacheCrc.mem")))
                {
                    string all = System.IO.File.ReadAllText(System.IO.Path.Combine(tempDataDir, u_file_prefix + "cacheCrc.mem"));

                    CYVETO.CYVETOFramework.Security.Cryptography _crypt = new Cryptography();
                    string txt = _crypt.DecryptRijndael(all, "<RIJNDAEL_PASSPHRASE>");
                    System.Xml.XmlDocument x = new System.Xml.XmlDocument();
                    x.XmlResolver = null;
                    // The writer emits UTF-8 with a byte order mark, which decodes to one leading
                    // character; Substring(1) drops it before parsing.
                    x.LoadXml(txt.Substring(1));


                    var root = x.GetElementsByTagName("data");
                    if (root.Count == 1)
                    {
                        System.Xml.XmlAttributeCollection attr = root[0].Attributes;
                        if (attr["User"] != null) user = attr["User"].Value;
                        if (attr["Save"] != null)
                            this.chkSave.Checked = System.Convert.ToBoolean(attr["Save"].Value);
                        if (attr["Trusted"] != null)
                            this.chkWinUser.Checked = System.Convert.ToBoolean(attr["Trusted"].Value);
                        if (attr["AutoLogin"] != null)
                            this.chkAutoLogin.Checked = System.Convert.ToBoolean(attr["AutoLogin"].Value);

                        if (attr["DBServerName"] != null) this.dbServerName = attr["DBServerName"].Value;
                        if (attr["DBName"] != null) this.dbName = attr["DBName"].Value;
                        if (attr["DBAlias"] != null) this.dbAlias = attr["DBAlias"].Value;
                        if (attr["CRC"] != null)
                        {
                            // Save is read from the same element before this point, so a stored
                            // password is handed back only when saving was enabled.
                            if (chkSave.Checked)
                            {
                                password = attr["CRC"].Value;
                            }
                        }
						if (attr["u_file_prefix"] != null)
						{
							// A file whose stored prefix belongs to another account keeps its
							// settings, but its password is discarded.
							if (u_file_prefix != attr["u_file_prefix"].Value)
							{
								password=null;
							}

						}

                    }

                    ret = true;

                }

            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }

            return ret;
        }


        /// <summary>
        /// Like the reader, this only forwards to the file writer and logs failures, so a failed
        /// write never stops the login.
        /// </summary>
        private void writeToRegistry( string user, string password)
        {

            try
            {
                writeToXmlInstreadOfReg(user, password);
            }
            catch (System.Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }

        }


        /// <summary>
        /// Writes the settings as one data element under root into memory, then encrypts the text
        /// and overwrites the account's file. The attribute names must match those read by
        /// readFromXmlInstreadOfReg and IsAutoLoginS.
        /// </summary>
        private void writeToXmlInstreadOfReg( string user, string password)
        {

            try
            {
                string tempDataDir = System.IO.Path.Combine(Sys.SharedFramework.GetAndCreatePermanentDirectory, "TempData");

                if (!System.IO.Directory.Exists(tempDataDir)) System.IO.Directory.CreateDirectory(tempDataDir);

                System.IO.MemoryStream mems = new System.IO.MemoryStream();

                System.Xml.XmlTextWriter xml = new System.Xml.XmlTextWriter(mems, System.Text.Encoding.UTF8);
                xml.WriteStartDocument();
                xml.WriteStartElement("root");
                xml.WriteStartElement("data");
                xml.WriteAttributeString("User", user);
                xml.WriteAttributeString("Save", chkSave.Checked.ToString());
                xml.WriteAttributeString("Trusted", chkWinUser.Checked.ToString());
                xml.WriteAttributeString("AutoLogin", chkAutoLogin.Checked.ToString());
                xml.WriteAttributeString("DBServerName", dbServerName);
                xml.WriteAttributeString("DBName", dbName);
                xml.WriteAttributeString("DBAlias", dbAlias);
                xml.WriteAttributeString("u_file_prefix", u_file_prefix);
                // When saving is off, CRC is written empty, so no password is kept.
                if (chkSave.Checked)
                    xml.WriteAttributeString("CRC", password);
                else
                    xml.WriteAttributeString("CRC", "");
             
                xml.WriteEndElement();
                xml.WriteEndElement();
                xml.Flush();

                CYVETO.CYVETOFramework.Security.Cryptography _crypt = new Cryptography();

                string txt = System.Text.Encoding.UTF8.GetString(mems.GetBuffer());
                string encryptedContent = _crypt.EncryptRijndael("" + txt, "<RIJNDAEL_PASSPHRASE>");
                System.IO.File.WriteAllText(System.IO.Path.Combine(tempDataDir, u_file_prefix + "cacheCrc.mem"), encryptedContent);

            }
            catch (System.Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }


        }

		/// <summary>
		/// Registry path used by IsAutoLoginS: the application name with spaces removed, plus a
		/// settings postfix, under a LastLogin subkey.
		/// </summary>
		private static string getOurKey()
		{
			return @"Software\CYVETO\" + CYVETO.Client.MainMdiContainer.HlavniOknoAplikace.JmenoAplikace.Replace(" ", "") + WinControls.Prizpusobeni.HlavniTrida.Instance.PostfixProUlozeniNastaveniDoRegistru + @"\LastLogin";
		}

		 /// <summary>
		 /// Turns the current user's SID into hex pairs, binds to the directory object by SID and
		 /// returns its distinguished name as an LDAP path. For example, the bytes 0x01 and 0x05
		 /// become "0105"; the StringBuilder holds exactly two characters per byte.
		 /// </summary>
		 private string getMeEntry(WindowsIdentity identity)
		 {
            int n = identity.User.BinaryLength;
            byte[] ba = new byte[n];
            identity.User.GetBinaryForm(ba, 0); 

            StringBuilder sid = new StringBuilder(n*2,n*2);
            for (int i=0; i < n; i++)
                sid.Append(ba[i].ToString("X2"));

            DirectoryEntry me = new DirectoryEntry("LDAP://<SID="+sid.ToString()+">");

			return "LDAP://"+(string)me.Properties["distinguishedName"][0];
		 }




		protected override void btnOK_Click(object sender, EventArgs e)
		{
			// Stopping the timer keeps the title on the in-progress text; each failure path starts
			// it again.
			timerProCas.Stop();
			NadpisNadForm = "Probíhá přihlášení..."; 
			string loginUserName = "Neznámý";
			CYVETO.WinControls.Custom.CekaciOkno.ZobrazovatFrmWorking = true;
			string splashScreenPostfix = CYVETO.WinControls.Custom.CekaciOkno.NahodOkno("Probíhá přihlášení...");

            try
            {
                cLogin rp = null;
                try
                {
                    rp = new cLogin();
                    Cipher c = new Cipher();
                    if (chkWinUser.Checked || (ldapLogin && IsAutoLogin))
                    {
                        // Trusted logins need no typed password, so an empty box gets a fixed
                        // filler instead of raising the missing password message.
                        if (txtHeslo.Text=="") txtHeslo.Text = "EmptyPH";
                    }
                    else
                    {
                        if (txtHeslo.Text == "")
                            throw new OnlyMessageBoxException("Není zadáno heslo!");

                    }

                    string heslo = txtHeslo.Text;
                    Password p = new Password(heslo);
                    // The server receives an encrypted hash of the password, while s, the
                    // encrypted plain text, is kept only for the local settings file.
                    heslo = p.Hash.ToString();
                    heslo = c.Encrypt(heslo);
                    string s = c.Encrypt(txtHeslo.Text);

                    if (chkWinUser.Checked || (ldapLogin && IsAutoLogin))
                    {
                        WindowsIdentity win = WindowsIdentity.GetCurrent();
                        // If Windows reports the identity as unauthenticated, rp.Login stays
                        // unset, but Identity is still filled below.
                        if (win.IsAuthenticated)
                        {
							if(ldapLogin)
							{
								rp.Login = c.Encrypt(ldapUser);
								loginUserName = ldapUser;
							}
							else
							{
								rp.Login = c.Encrypt(win.Name);
								loginUserName = win.Name;
							}
                        }
						rp.Identity = getMeEntry(WindowsIdentity.GetCurrent()); 
                    }
                    else
                    {
                        if (txtLogin.Text == "")
                            throw new OnlyMessageBoxException("Není zadáno uživatelské jméno!");
                      
                        rp.Login = c.Encrypt(txtLogin.Text);
						loginUserName = txtLogin.Text;
                    }

                    rp.Heslo = heslo;
                    rp.Trusted = chkWinUser.Checked || (ldapLogin && IsAutoLogin);
                    rp.DbName = this.dbName;
                    rp.DbServerName = this.dbServerName;
					// LDAP roles are sent only when the login box holds the same name as the LDAP
					// user.
					if(ldapLogin && txtLogin.Text == ldapUser)
						rp.LDAPRoles = ldapRoles;

                    try
                    {
                        rp.ID = rp.ClientSave();
                    }
                    catch (System.Exception ex)
                    {					
						timerProCas.Start();
						CYVETO.Client.MainMdiContainer.HideFrmWorkingForLogin(splashScreenPostfix); 
						// Known server failures are recognised by substrings of the exception
						// message and shown as fixed messages; any other message is shown as it
						// is.
						if(ex.Message.IndexOf("User does not exists or invalid password")>-1)
							AvMessageBox.Show("Přihlášení nebylo úspěšné: špatně zadané uživatelské jméno nebo heslo.","Chyba při přihlášení",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						else
							if(ex.Message.IndexOf("SQL Server does not exist or access denied")>-1)
							AvMessageBox.Show("Přihlášení nebylo úspěšné: SQL server neexistuje nebo k němu nemáte přístup.","Chyba při přihlášení",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						else
							if(ex.Message.IndexOf("Timeout expired")>-1)
							AvMessageBox.Show("Přihlášení nebylo úspěšné: časový limit pro odezvu ze serveru vypršel.","Chyba při přihlášení",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						else
						{
							AvMessageBox.Show("Přihlášení nebylo úspěšné: " + ex.Message ,"Chyba při přihlášení",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
                    }
                    finally
                    {
                        // Runs after both success and failure of ClientSave: rp.ID, whatever it
                        // holds, becomes the session ID, and the settings are saved either way.
                        // Validation exceptions thrown earlier skip this block.
                        Session.Current.NastavSiNoveSessionID(rp.ID, "CYVETO.Rights.frmLogin.btnOK_Click.finally");
						Session.Current.LoginName = loginUserName;
                        Session.Current.DbAlias = dbAlias;
                        writeToRegistry(txtLogin.Text, s); 
                    }

                }
                catch (System.Exception ex)
                {
					timerProCas.Start();
					CYVETO.Client.MainMdiContainer.HideFrmWorkingForLogin(splashScreenPostfix); 
					
					// Input errors reach here before any session ID is set, and the session ID is
					// then cleared.
					CYVETO.CYVETOFramework.Session.Current.NastavSiNoveSessionID(null, "CYVETO.Rights.frmLogin.btnOK_Click.catch");
					CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);

                    
                }
                
            }
            finally
            {
            
				// Runs on every path, so the waiting window is hidden even when earlier steps
				// already hid it.
				CYVETO.Client.MainMdiContainer.HideFrmWorkingForLogin(splashScreenPostfix); 
                
            }

		}

        /// <summary>
        /// Builds the host window: centred, fixed tool-window border with no min/max buttons, and
        /// btnZrus as the cancel button, so Esc acts like it.
        /// </summary>
        protected override CYVETO.WinControls.Basic.AvForm sestavForm()
        {
            AvForm f = base.sestavForm();
            f.StartPosition = FormStartPosition.CenterScreen;
            f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            f.MaximizeBox = false;
            f.MinimizeBox = false;
            f.CancelButton = btnZrus;

            return f;
        }
        
        /// <summary>
        /// Windows-user login takes its name from the account, so the name box, the password box
        /// and the save option are disabled while it is checked.
        /// </summary>
        private void chkWinUser_CheckedChanged(object sender, System.EventArgs e)
		{
			txtLogin.Enabled = !chkWinUser.Checked;
			txtHeslo.Enabled = !chkWinUser.Checked;
            chkSave.Enabled = !chkWinUser.Checked;
		}

		/// <summary>
		/// Copies the name and server of the entry whose alias equals the selected text into the
		/// shared fields; if no alias matches, the previous choice stays.
		/// </summary>
		private void cboxDB_SelectedIndexChanged(object sender, EventArgs e)
		{
			string d = null;

			string dbName = null, dbServerName = null;

			string sel = cboxDB.SelectedItem.ToString();
			System.Collections.IDictionaryEnumerator en = dbc.GetEnumerator();
			while (en.MoveNext())
			{
				ArrayList al = (ArrayList)en.Value;
				dbName = al[0].ToString();
				dbServerName = al[1].ToString();
				d = en.Key.ToString();
				if (sel == en.Key.ToString())
				{
					this.dbName = dbName;
					this.dbServerName = dbServerName;
					this.dbAlias = d;
				}
			}
		}


		/// <summary>
		/// If reading the server time fails, the timer stops, so the failure is not repeated every
		/// 200 ms.
		/// </summary>
		private void timerProCas_Tick(object sender, EventArgs e)
		{
			try
			{
				this.NadpisNadForm = "Přihlášení uživatele - " + Enviroment.ServerInfo.Now.ToString(); 
			}
			catch
			{
				timerProCas.Stop();
			}
		}

		/// <summary>
		/// Moving the window beyond the top-left screen edge by more than its own size, then
		/// pumping messages, takes it out of view at once while closing continues.
		/// </summary>
		private void frmLogin_ClosingForm(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.Thisform.Top = -50 - this.Thisform.Height;
			this.Thisform.Left = -50 - this.Thisform.Width;

			WinControls.Utils.Utils.AvApplicationDoEvents();
		}

		/// <summary>
		/// The warning label is visible exactly while password saving is checked.
		/// </summary>
		private void chkSave_CheckedChanged(object sender, System.EventArgs e)
		{
			lblSecurityDown.Visible = chkSave.Checked;
		}
	}
}
