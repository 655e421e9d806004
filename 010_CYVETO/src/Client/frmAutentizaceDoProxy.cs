/*
 * Proxy login dialog whose name and password boxes and save-password checkbox feed
 * NetKredence.PripojSeNaProxy. Callers may prefill it through the write-only Jmeno and Heslo
 * properties and call PrihlasAutomaticky to connect without showing it; otherwise OK tries the
 * typed values and cancel just closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;

namespace CYVETO.Client
{
	/// <summary>
	/// Summary description for frmAutentizaceDoProxy.
	/// </summary>
	public class frmAutentizaceDoProxy : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel horniPanel;
		private System.Windows.Forms.Panel spodniPanel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button bntZpet;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtJmeno;
		private System.Windows.Forms.TextBox txtHeslo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chckUlozitHeslo;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.Container components = null;

		public frmAutentizaceDoProxy()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Passes the typed values only when both boxes are non-empty; if either is blank it calls
		/// the overload taking true instead, and returns whichever result that call gives.
		/// </summary>
		public bool PrihlasAutomaticky()
		{
			bool vysledek = false;
			if (txtJmeno.Text.Length > 0 && txtHeslo.Text.Length > 0)
				vysledek = NetKredence.PripojSeNaProxy(txtJmeno.Text, txtHeslo.Text, chckUlozitHeslo.Checked);
			else
				vysledek = NetKredence.PripojSeNaProxy(true);
			return vysledek;
		}

		public string Jmeno
		{
			// Setting a name also ticks the save-password box, so a later connection passes true
			// as the save flag unless the box is cleared again.
			set{
				txtJmeno.Text = value;
				chckUlozitHeslo.Checked = true;
			}
		}

		public string Heslo
		{
			set{
				txtHeslo.Text = value;
			}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAutentizaceDoProxy));
			this.horniPanel = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.chckUlozitHeslo = new System.Windows.Forms.CheckBox();
			this.txtHeslo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtJmeno = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.spodniPanel = new System.Windows.Forms.Panel();
			this.bntZpet = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.horniPanel.SuspendLayout();
			this.spodniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// horniPanel
			// 
			this.horniPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.horniPanel.Controls.Add(this.pictureBox1);
			this.horniPanel.Controls.Add(this.chckUlozitHeslo);
			this.horniPanel.Controls.Add(this.txtHeslo);
			this.horniPanel.Controls.Add(this.label2);
			this.horniPanel.Controls.Add(this.txtJmeno);
			this.horniPanel.Controls.Add(this.label1);
			this.horniPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.horniPanel.Location = new System.Drawing.Point(0, 0);
			this.horniPanel.Name = "horniPanel";
			this.horniPanel.Size = new System.Drawing.Size(360, 158);
			this.horniPanel.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 24);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 32);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// chckUlozitHeslo
			// 
			this.chckUlozitHeslo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chckUlozitHeslo.Location = new System.Drawing.Point(176, 88);
			this.chckUlozitHeslo.Name = "chckUlozitHeslo";
			this.chckUlozitHeslo.Size = new System.Drawing.Size(216, 24);
			this.chckUlozitHeslo.TabIndex = 4;
			this.chckUlozitHeslo.Text = "Uložit heslo pro další přihlášení";
			// 
			// txtHeslo
			// 
			this.txtHeslo.Location = new System.Drawing.Point(176, 56);
			this.txtHeslo.Name = "txtHeslo";
			this.txtHeslo.PasswordChar = '*';
			this.txtHeslo.Size = new System.Drawing.Size(120, 20);
			this.txtHeslo.TabIndex = 3;
			this.txtHeslo.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(64, 58);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Heslo:";
			// 
			// txtJmeno
			// 
			this.txtJmeno.Location = new System.Drawing.Point(176, 24);
			this.txtJmeno.Name = "txtJmeno";
			this.txtJmeno.Size = new System.Drawing.Size(120, 20);
			this.txtJmeno.TabIndex = 1;
			this.txtJmeno.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(64, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(103, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Přihlašovací jméno:";
			// 
			// spodniPanel
			// 
			this.spodniPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.spodniPanel.Controls.Add(this.bntZpet);
			this.spodniPanel.Controls.Add(this.btnOK);
			this.spodniPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.spodniPanel.Location = new System.Drawing.Point(0, 118);
			this.spodniPanel.Name = "spodniPanel";
			this.spodniPanel.Size = new System.Drawing.Size(360, 40);
			this.spodniPanel.TabIndex = 1;
			// 
			// bntZpet
			// 
			this.bntZpet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bntZpet.Location = new System.Drawing.Point(192, 8);
			this.bntZpet.Name = "bntZpet";
			this.bntZpet.TabIndex = 1;
			this.bntZpet.Text = "Zruš";
			this.bntZpet.Click += new System.EventHandler(this.bntZpet_Click);
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(88, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmAutentizaceDoProxy
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 158);
			this.Controls.Add(this.spodniPanel);
			this.Controls.Add(this.horniPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAutentizaceDoProxy";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Autentizace do proxy";
			this.TopMost = true;
			this.horniPanel.ResumeLayout(false);
			this.spodniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void bntZpet_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// If the connection fails, the dialog stays open so the user can correct the entries and
		/// try again.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (NetKredence.PripojSeNaProxy(txtJmeno.Text, txtHeslo.Text, chckUlozitHeslo.Checked))
				this.Close();
		}
	}
}
