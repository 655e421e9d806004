using System;
using System.Drawing;
using System.Resources;
using CYVETO.CYVETOFramework;
namespace CYVETO.CYVETOFramework
{
	public class frmHlaseniUradove : System.Windows.Forms.Form, IKontrolaPameti, System.IDisposable
	{
        #region Designer
    
		/// <summary>
		/// Vyčistí z paměti všechny ovládací prvky na objektu Control
		/// </summary>
		/// <param name="ctrl">objekt Control jehož ovládací prvky se mají vyčistit</param>
		public static void VyhazejRekVsechnyCtrlNaCtrl(System.Windows.Forms.Control ctrl)
		{
			try{
				foreach (System.Windows.Forms.Control c in ctrl.Controls)
					VyhazejRekVsechnyCtrlNaCtrl(c);
				try{
					if(ctrl != null && ctrl.Controls != null)
						ctrl.Controls.Clear();
				} catch {}
			} catch {}
		}

		#endregion
        
		private string editingFileName = null;
		
		private PanelProXPStyle plnHorni;
		private PanelProXPStyle plnDolni;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnZpět;
		private System.Windows.Forms.Label lblOrganizace;
		private System.Windows.Forms.Label lblVerze;
		private System.Windows.Forms.Label lblModul;
		private System.Windows.Forms.Label lblRegistroval;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtPredmet;
		private System.Windows.Forms.TextBox txtPopis;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtVerze;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker datVzniku;
		private System.Windows.Forms.TextBox txtNazevUzlu;
		private System.Windows.Forms.TextBox txtCisUzlu;
		private System.Windows.Forms.TextBox txtRegistrovalLogin;
		private System.Windows.Forms.TextBox txtRegistrovalZamestnanec;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtNahlasilCislo;
		private System.Windows.Forms.TextBox txtNahlasilZamestnanec;
		private System.Windows.Forms.ComboBox cboModul;
		private System.Data.DataTable userInfo;
		private System.Windows.Forms.Label lblModulKod;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblFile;
		private cHlUradovaHL cHlUradovaHL;
		private cHlPriloha cHlPriloha;
		private System.Data.DataTable modul;

        private DBGuid session_ID = (DBGuid)(string)null;
		/// <summary>
		/// Konstruktor formulare
		/// </summary>
        /// <param name="session_ID">Identifikátor relace uživatele</param>
        /// <param name="poznamka">Popis chyby k nastavení</param>
		/// <param name="editingFileName">Soubor, který se připojí jako příloha</param>
        public frmHlaseniUradove(DBGuid session_ID, string poznamka, string editingFileName) {
			InitializeComponent();
			KontrolaPameti.ZapisObjektDoTabulky(guid, "frmHlaseniUradove ");
			Closing += new System.ComponentModel.CancelEventHandler(frmHlaseniUradove_Closing);

			//nastavení nového ikonu hlídajícího errors
			this.session_ID = session_ID;
			this.editingFileName = editingFileName;
			
			newIcon = IcoManager.LoadIconFromResource("Images", "sediva.ico");

			string strDefaultErrorMessage = "Povinná položka";
			oldIcon = errorProvider.Icon;
			errorProvider.Icon = newIcon;
			errorProvider.SetError(txtPopis, strDefaultErrorMessage);
			errorProvider.SetError(txtPredmet, strDefaultErrorMessage);
			errorProvider.SetError(txtNazevUzlu, strDefaultErrorMessage);
			errorProvider.SetError(txtRegistrovalLogin, strDefaultErrorMessage);
			errorProvider.SetError(txtNahlasilCislo, strDefaultErrorMessage);
			errorProvider.SetError(cboModul, strDefaultErrorMessage);

			userInfo = cBaseDataCommunication.VratTabulkuZSQL(this.session_ID.ToString(), "cUserInfo",this.session_ID);
			modul = cBaseDataCommunication.VratTabulkuZSQL("cModul", this.session_ID);

			if(userInfo.Rows.Count > 0){
                txtCisUzlu.Text = userInfo.Rows[0]["cisUzlu"].ToString();
				txtNazevUzlu.Text = userInfo.Rows[0]["nazevUzlu"].ToString();	
				txtRegistrovalLogin.Text = userInfo.Rows[0]["login"].ToString();
				txtRegistrovalZamestnanec.Text = userInfo.Rows[0]["jmenoZamestnance"].ToString();

				txtNahlasilCislo.Text = userInfo.Rows[0]["login"].ToString();
				txtNahlasilZamestnanec.Text = userInfo.Rows[0]["jmenoZamestnance"].ToString();
			}

			if(modul.Rows.Count > 0){
				foreach(System.Data.DataRow dtRow in modul.Rows)
					cboModul.Items.Add(dtRow["kodModulu"].ToString() + " " + dtRow["popis"].ToString());
			}

			txtVerze.Text = VersionInfo.Aplikace;
            datVzniku.Text = Enviroment.ServerInfo.Now.ToString();

			txtPopis.Text = poznamka;
			lblFile.Text = this.editingFileName;

			if(this.cHlUradovaHL == null) this.cHlUradovaHL = new cHlUradovaHL(Session.Current.ID);
			if(this.cHlPriloha == null) this.cHlPriloha = new cHlPriloha(Session.Current.ID);
		}
        /// <summary>
                /// Nastaví předmět na dopopručený text.
                /// </summary>
        /// <param name="predmet"></param>
		public void NastavPredmet(string predmet){
			txtPredmet.Text = predmet;
		}

		private System.Drawing.Icon newIcon;
		private System.Drawing.Icon oldIcon;

		private string guid = System.Guid.NewGuid().ToString();

		#region Overrides
		/// <summary>
		/// Uvolní příbuzné objekty
		/// </summary>
		/// <param name="disposing">true - volá se z Dispose a ISDisposable, false volá se z destruktoru</param>
		protected override void Dispose(bool disposing)
		{
			try {
				KontrolaPameti.OdmazniObjektZTabulky(guid);
			}
			catch(Exception ex) {
                if (Session.IsClient)
                    CYVETO.CYVETOFramework.CYVETOError.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.plnHorni = new PanelProXPStyle();
            this.lblFile = new System.Windows.Forms.Label();
            this.cboModul = new System.Windows.Forms.ComboBox();
            this.lblModulKod = new System.Windows.Forms.Label();
            this.datVzniku = new System.Windows.Forms.DateTimePicker();
            this.txtPopis = new System.Windows.Forms.TextBox();
            this.txtPredmet = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNazevUzlu = new System.Windows.Forms.TextBox();
            this.lblRegistroval = new System.Windows.Forms.Label();
            this.lblModul = new System.Windows.Forms.Label();
            this.lblOrganizace = new System.Windows.Forms.Label();
            this.lblVerze = new System.Windows.Forms.Label();
            this.txtVerze = new System.Windows.Forms.TextBox();
            this.txtRegistrovalLogin = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCisUzlu = new System.Windows.Forms.TextBox();
            this.txtRegistrovalZamestnanec = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNahlasilCislo = new System.Windows.Forms.TextBox();
            this.txtNahlasilZamestnanec = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.plnDolni = new PanelProXPStyle();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnZpět = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider();
            this.plnHorni.SuspendLayout();
            this.plnDolni.SuspendLayout();
            this.SuspendLayout();
            // 
            // plnHorni
            // 
            this.plnHorni.BackColor = System.Drawing.SystemColors.Control;
            this.plnHorni.Controls.Add(this.lblFile);
            this.plnHorni.Controls.Add(this.cboModul);
            this.plnHorni.Controls.Add(this.lblModulKod);
            this.plnHorni.Controls.Add(this.datVzniku);
            this.plnHorni.Controls.Add(this.txtPopis);
            this.plnHorni.Controls.Add(this.txtPredmet);
            this.plnHorni.Controls.Add(this.label2);
            this.plnHorni.Controls.Add(this.label1);
            this.plnHorni.Controls.Add(this.txtNazevUzlu);
            this.plnHorni.Controls.Add(this.lblRegistroval);
            this.plnHorni.Controls.Add(this.lblModul);
            this.plnHorni.Controls.Add(this.lblOrganizace);
            this.plnHorni.Controls.Add(this.lblVerze);
            this.plnHorni.Controls.Add(this.txtVerze);
            this.plnHorni.Controls.Add(this.txtRegistrovalLogin);
            this.plnHorni.Controls.Add(this.label3);
            this.plnHorni.Controls.Add(this.txtCisUzlu);
            this.plnHorni.Controls.Add(this.txtRegistrovalZamestnanec);
            this.plnHorni.Controls.Add(this.label4);
            this.plnHorni.Controls.Add(this.txtNahlasilCislo);
            this.plnHorni.Controls.Add(this.txtNahlasilZamestnanec);
            this.plnHorni.Controls.Add(this.label5);
            this.plnHorni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plnHorni.Location = new System.Drawing.Point(0, 0);
            this.plnHorni.Name = "plnHorni";
            this.plnHorni.Size = new System.Drawing.Size(400, 318);
            this.plnHorni.TabIndex = 0;
            // 
            // lblFile
            // 
            this.lblFile.Location = new System.Drawing.Point(96, 264);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(284, 32);
            this.lblFile.TabIndex = 11;
            // 
            // cboModul
            // 
            this.cboModul.Location = new System.Drawing.Point(76, 56);
            this.cboModul.Name = "cboModul";
            this.cboModul.Size = new System.Drawing.Size(304, 21);
            this.cboModul.TabIndex = 4;
            this.cboModul.SelectedIndexChanged += new System.EventHandler(this.cboModul_SelectedIndexChanged);
            // 
            // lblModulKod
            // 
            this.lblModulKod.Location = new System.Drawing.Point(356, 60);
            this.lblModulKod.Name = "lblModulKod";
            this.lblModulKod.Size = new System.Drawing.Size(24, 16);
            this.lblModulKod.TabIndex = 10;
            // 
            // datVzniku
            // 
            this.datVzniku.CustomFormat = "dd.MM.yyyy";
            this.datVzniku.Enabled = false;
            this.datVzniku.Location = new System.Drawing.Point(264, 32);
            this.datVzniku.Name = "datVzniku";
            this.datVzniku.Size = new System.Drawing.Size(116, 20);
            this.datVzniku.TabIndex = 3;
            this.datVzniku.Value = new System.DateTime(2004, 1, 13, 0, 0, 0, 0);
            // 
            // txtPopis
            // 
            this.txtPopis.Location = new System.Drawing.Point(76, 192);
            this.txtPopis.MaxLength = 512;
            this.txtPopis.Multiline = true;
            this.txtPopis.Name = "txtPopis";
            this.txtPopis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPopis.Size = new System.Drawing.Size(304, 60);
            this.txtPopis.TabIndex = 10;
            this.txtPopis.Text = "";
            // 
            // txtPredmet
            // 
            this.txtPredmet.Location = new System.Drawing.Point(76, 128);
            this.txtPredmet.MaxLength = 512;
            this.txtPredmet.Multiline = true;
            this.txtPredmet.Name = "txtPredmet";
            this.txtPredmet.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPredmet.Size = new System.Drawing.Size(304, 60);
            this.txtPredmet.TabIndex = 9;
            this.txtPredmet.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 192);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Popis:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 132);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Předmět:";
            // 
            // txtNazevUzlu
            // 
            this.txtNazevUzlu.Enabled = false;
            this.txtNazevUzlu.Location = new System.Drawing.Point(188, 8);
            this.txtNazevUzlu.Name = "txtNazevUzlu";
            this.txtNazevUzlu.Size = new System.Drawing.Size(192, 20);
            this.txtNazevUzlu.TabIndex = 1;
            this.txtNazevUzlu.Text = "";
            // 
            // lblRegistroval
            // 
            this.lblRegistroval.AutoSize = true;
            this.lblRegistroval.Location = new System.Drawing.Point(8, 84);
            this.lblRegistroval.Name = "lblRegistroval";
            this.lblRegistroval.Size = new System.Drawing.Size(64, 16);
            this.lblRegistroval.TabIndex = 2;
            this.lblRegistroval.Text = "Registroval:";
            // 
            // lblModul
            // 
            this.lblModul.AutoSize = true;
            this.lblModul.Location = new System.Drawing.Point(8, 60);
            this.lblModul.Name = "lblModul";
            this.lblModul.Size = new System.Drawing.Size(38, 16);
            this.lblModul.TabIndex = 1;
            this.lblModul.Text = "Modul:";
            // 
            // lblOrganizace
            // 
            this.lblOrganizace.AutoSize = true;
            this.lblOrganizace.Location = new System.Drawing.Point(8, 12);
            this.lblOrganizace.Name = "lblOrganizace";
            this.lblOrganizace.Size = new System.Drawing.Size(65, 16);
            this.lblOrganizace.TabIndex = 0;
            this.lblOrganizace.Text = "Organizace:";
            // 
            // lblVerze
            // 
            this.lblVerze.AutoSize = true;
            this.lblVerze.Location = new System.Drawing.Point(8, 36);
            this.lblVerze.Name = "lblVerze";
            this.lblVerze.Size = new System.Drawing.Size(37, 16);
            this.lblVerze.TabIndex = 0;
            this.lblVerze.Text = "Verze:";
            // 
            // txtVerze
            // 
            this.txtVerze.Enabled = false;
            this.txtVerze.Location = new System.Drawing.Point(76, 32);
            this.txtVerze.Name = "txtVerze";
            this.txtVerze.Size = new System.Drawing.Size(92, 20);
            this.txtVerze.TabIndex = 2;
            this.txtVerze.Text = "";
            // 
            // txtRegistrovalLogin
            // 
            this.txtRegistrovalLogin.Enabled = false;
            this.txtRegistrovalLogin.Location = new System.Drawing.Point(76, 80);
            this.txtRegistrovalLogin.Name = "txtRegistrovalLogin";
            this.txtRegistrovalLogin.Size = new System.Drawing.Size(92, 20);
            this.txtRegistrovalLogin.TabIndex = 5;
            this.txtRegistrovalLogin.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(176, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Datum vzniku:";
            // 
            // txtCisUzlu
            // 
            this.txtCisUzlu.Enabled = false;
            this.txtCisUzlu.Location = new System.Drawing.Point(76, 8);
            this.txtCisUzlu.Name = "txtCisUzlu";
            this.txtCisUzlu.Size = new System.Drawing.Size(92, 20);
            this.txtCisUzlu.TabIndex = 0;
            this.txtCisUzlu.Text = "";
            // 
            // txtRegistrovalZamestnanec
            // 
            this.txtRegistrovalZamestnanec.Enabled = false;
            this.txtRegistrovalZamestnanec.Location = new System.Drawing.Point(188, 80);
            this.txtRegistrovalZamestnanec.Name = "txtRegistrovalZamestnanec";
            this.txtRegistrovalZamestnanec.Size = new System.Drawing.Size(192, 20);
            this.txtRegistrovalZamestnanec.TabIndex = 6;
            this.txtRegistrovalZamestnanec.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 16);
            this.label4.TabIndex = 2;
            this.label4.Text = "Nahlásil:";
            // 
            // txtNahlasilCislo
            // 
            this.txtNahlasilCislo.Enabled = false;
            this.txtNahlasilCislo.Location = new System.Drawing.Point(76, 104);
            this.txtNahlasilCislo.Name = "txtNahlasilCislo";
            this.txtNahlasilCislo.Size = new System.Drawing.Size(92, 20);
            this.txtNahlasilCislo.TabIndex = 7;
            this.txtNahlasilCislo.Text = "";
            // 
            // txtNahlasilZamestnanec
            // 
            this.txtNahlasilZamestnanec.Enabled = false;
            this.txtNahlasilZamestnanec.Location = new System.Drawing.Point(188, 104);
            this.txtNahlasilZamestnanec.Name = "txtNahlasilZamestnanec";
            this.txtNahlasilZamestnanec.Size = new System.Drawing.Size(192, 20);
            this.txtNahlasilZamestnanec.TabIndex = 8;
            this.txtNahlasilZamestnanec.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 264);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 16);
            this.label5.TabIndex = 5;
            this.label5.Text = "Připojený soubor:";
            // 
            // plnDolni
            // 
            this.plnDolni.BackColor = System.Drawing.SystemColors.Control;
            this.plnDolni.Controls.Add(this.btnOK);
            this.plnDolni.Controls.Add(this.btnZpět);
            this.plnDolni.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plnDolni.Location = new System.Drawing.Point(0, 318);
            this.plnDolni.Name = "plnDolni";
            this.plnDolni.Size = new System.Drawing.Size(400, 40);
            this.plnDolni.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(128, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&Uložit";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnZpět
            // 
            this.btnZpět.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnZpět.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnZpět.Location = new System.Drawing.Point(208, 12);
            this.btnZpět.Name = "btnZpět";
            this.btnZpět.TabIndex = 0;
            this.btnZpět.Text = "&Zpět";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmHlaseniUradove
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(400, 358);
            this.Controls.Add(this.plnHorni);
            this.Controls.Add(this.plnDolni);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHlaseniUradove";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Vytvoření nového hotline hlášení (Úřadová hotline)";
            this.plnHorni.ResumeLayout(false);
            this.plnDolni.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion
		
		private bool checkControl()
		{
			bool res = true;

			if(txtPredmet.Text == null || txtPredmet.Text.Length == 0 ||
				txtPopis.Text == null || txtPopis.Text.Length == 0 ||
				txtNazevUzlu.Text.Length == 0 || txtRegistrovalLogin.Text.Length == 0 ||
				txtNahlasilCislo.Text.Length == 0 || cboModul.Text.Length == 0)
				res = false;
							
			if(!res) 
			{	
				errorProvider.Icon = oldIcon;																
				System.Windows.Forms.MessageBox.Show("Některé povinné položky nejsou vyplněny","Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}

			return res;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(checkControl()){
				this.DialogResult = System.Windows.Forms.DialogResult.OK;

				this.cHlUradovaHL.CUzel_id_Organizace = (DBGuid)userInfo.Rows[0]["cUzel_id"].ToString();
				this.cHlUradovaHL.CUzivatel_id_Registroval = (DBGuid)userInfo.Rows[0]["cUzivatel_id"].ToString();
				this.cHlUradovaHL.CZamestnanec_id_Nahlasil = (DBGuid)userInfo.Rows[0]["cZamestnanec_id"].ToString();

				foreach(System.Data.DataRow dtRow in modul.Rows){
					if(dtRow["kodModulu"].ToString().Equals(lblModulKod.Text)){
						this.cHlUradovaHL.CModul_id = (DBGuid)dtRow["id"].ToString();
						break;
					}
				}

				this.cHlUradovaHL.Popis = (DBString)txtPopis.Text;
				this.cHlUradovaHL.Predmet = (DBString)txtPredmet.Text;
				this.cHlUradovaHL.Verze = (DBString)txtVerze.Text;
				this.cHlUradovaHL.DatumVzniku = (DBDateTime) datVzniku.Text;

				string filename, newname;
				try{
					this.cHlUradovaHL.ClientSave();
					if(this.cHlUradovaHL.ID != null){
						if (System.IO.File.Exists(editingFileName)){
							filename = editingFileName;
							newname = CYVETO.CYVETOFramework.FileUtils.NameOfFileToSave(System.IO.Path.GetFileName(filename));
							SaveToServerDisk(System.IO.Path.GetFileName(filename),
								newname,System.IO.Path.GetDirectoryName(filename),
								"HotlineFiles",false);
							this.cHlPriloha.CHlUradovaHL_id = (DBGuid)this.cHlUradovaHL.ID;
							this.cHlPriloha.NazevPrilohy = (DBString)newname;
							this.cHlPriloha.PuvodniNazevPrilohy = (DBString)System.IO.Path.GetFileName(filename);
							this.cHlPriloha.ClientSave();
							this.cHlPriloha.Reset();
						}else
							System.Windows.Forms.MessageBox.Show("Příloha <" + editingFileName + "> nebyla nalezena.\n" +
								"Soubor nebude připojen",
								"LanbeVan - uložení přílohy",
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Exclamation);
					}
					System.Windows.Forms.MessageBox.Show("Hlášení úřadové hotline bylo úspěšně vytvořeno.","LanbeVan - vytvoření hlášení",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}catch(Exception ex){
					this.DialogResult = System.Windows.Forms.DialogResult.None;
					this.cHlUradovaHL.RollbackTransaction();
					CYVETOError.UserErrors(ex, session_ID, txtRegistrovalLogin.Text);
				}
			}else
				this.DialogResult = System.Windows.Forms.DialogResult.None;
		}

		private void cboModul_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			lblModulKod.Text = cboModul.Text.Split(System.Convert.ToChar(" "))[0];
		}

		/// <summary>
		/// Označení souboru k uložení
		/// </summary>
		/// <param name="sFileName">Název lokálního souboru</param>
		/// <param name="newFileName">Název souboru na serveru</param>
		/// <param name="sLocalPath">Lokální adresář souboru</param>
		/// <param name="sServerPath">Adresář na serveru</param>
		/// <param name="replaceDirectory">true - lokální adresář je relativní k adresáři aplikace</param>
		public void SaveToServerDisk(string sFileName, string newFileName, string sLocalPath, string sServerPath, bool replaceDirectory){
			if(replaceDirectory) sLocalPath = Enviroment.GetAppPath() + @"\" + sLocalPath;
			System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo (sLocalPath + @"\" + sFileName);
			sLocalPath = dir.FullName.ToString().Replace(@"\" + dir.Name, "");
			System.IO.FileStream fs = new System.IO.FileStream(sLocalPath + @"\" + dir.Name,  System.IO.FileMode.Open, System.IO.FileAccess.Read);   
			System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
			byte[] file = br.ReadBytes(System.Convert.ToInt32(System.Convert.ToInt32(br.BaseStream.Length)));
			fs.Close();
			br.Close();
			cReadServerFile_Proxy.SaveToDisk(newFileName, sServerPath, file, !replaceDirectory);
		}

		private void frmHlaseniUradove_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// LEAK REMOVAL
			this.toolTip.RemoveAll();
			frmHlaseniUradove.VyhazejRekVsechnyCtrlNaCtrl(this);
		}

    }
}
