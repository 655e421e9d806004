/*
 * Dialog for editing column captions. VytvorTextBoxy must run first: it adds one text box per
 * column to the upper panel, storing the column's data-set name in UID and the current and
 * original captions in Tag. The context menu resets every box to either stored caption. On OK, any
 * empty box blocks closing; otherwise each box's text, matched by UID, is written into
 * NovePublicNames at the index of its data-set name and the form closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;

namespace CYVETO.WinControls.BasicForms
{
	public class frmPopiskySloupcu : frmOkZrus
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Joins the current and original captions in each Tag; character 16 is a control
		/// character, unlikely to appear in a caption typed into a text box.
		/// </summary>
		private char oddelovac = Convert.ToChar(16);
		/// <summary>
		/// Both arrays are copies made by VytvorTextBoxy and stay null until it runs.
		/// </summary>
		private string[] dataSetNames;
		private string[] novePublicNames;

		public frmPopiskySloupcu()
		{
			InitializeComponent();
			NadpisNadForm = "Popisky sloupců";
			AvMenuItem[] menuPoleDefaultu = new AvMenuItem[2];
			menuPoleDefaultu[0] = new AvMenuItem("Vrátit změny", new EventHandler(vratZmeny));
			menuPoleDefaultu[0].Icon = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath()+ "\\Images\\univerzalni\\obnovit.ico", 16);
			menuPoleDefaultu[1] = new AvMenuItem("Nastavit původní popisky", new EventHandler(vratPuvodniPopisky));
			menuPoleDefaultu[1].Icon = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\univerzalni\\Stornovat.ico", 16);
			AvContextMenu hlavniKontextMenu = new AvContextMenu(menuPoleDefaultu);
			this.ContextMenuStrip = hlavniKontextMenu; 
		}

		private void vratZmeny(object sender, EventArgs e)
		{
			// Part 0 of the split Tag is the caption passed in as publicNames, so this undoes
			// edits made since the boxes were built.
			foreach (Control c in HorniPanel.Controls)
				if (c is AvTextBox) c.Text = c.Tag.ToString().Split(oddelovac)[0];
		}

		private void vratPuvodniPopisky(object sender, EventArgs e)
		{
			// Part 1 is the caption from puvodniPublicNames; a Tag of "A" + separator + "B" gives
			// "B".
			foreach (Control c in HorniPanel.Controls)
				if (c is AvTextBox) c.Text = c.Tag.ToString().Split(oddelovac)[1];		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			// 
			// btnOK
			//
			this.btnOK.Location = new System.Drawing.Point(34, 9);
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// btnZrus
			//
			this.btnZrus.Location = new System.Drawing.Point(114, 9);
			this.btnZrus.Name = "btnZrus";
			//
			// DolniPanel
			//
			this.DolniPanel.Location = new System.Drawing.Point(0, 246);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(224, 40);
			//
			// HorniPanel
			//
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.AutoScroll = true;
			this.HorniPanel.Size = new System.Drawing.Size(224, 246);
			//
			// frmPopiskySloupcu
			//
			this.Name = "frmPopiskySloupcu";
			this.Size = new System.Drawing.Size(224, 286);
		}

		/// <summary>
		/// Vrací nově nastavená public jména.
		/// </summary>
		public string[] NovePublicNames
		{
			get
			{
				return novePublicNames;
			}
		}
		#endregion

		/// <summary>
		/// Vytvoří podle množství dat sloupců pole s textboxy.
		/// </summary>
		/// <param name="dataSetNames">Pole se jmény sloupců v datové kolekci.</param>
		/// <param name="publicNames">Pole s novými publicNames.</param>
		/// <param name="puvodniPublicNames">Pole s původními publicNames.</param>
		public void VytvorTextBoxy(string[] dataSetNames, string[] publicNames, string[] puvodniPublicNames)
		{
			// Boxes start 16 px down and step 24 px each, so the third sits at y = 64.
			int y = 16;
			// The three arrays are read by the same index, so publicNames and puvodniPublicNames
			// must be at least as long as dataSetNames.
			for (int i=0; i<dataSetNames.Length; i++)
			{
				AvTextBox atb = new AvTextBox();
				atb.Location = new System.Drawing.Point(16, y);
				// Leaves a 16 px margin on each side of the panel.
				atb.Size = new System.Drawing.Size(HorniPanel.Width-32, 20);
				atb.Text = publicNames[i];
				atb.UID = dataSetNames[i];
				atb.Tag = publicNames[i]+oddelovac.ToString()+puvodniPublicNames[i];
				atb.BackColor = Color.LightYellow;
				atb.AutoSize = true;
				atb.Anchor =  AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				if (CYVETOFramework.Enviroment.VisualStyleClient != CYVETOFramework.Enviroment.VisualStyleEnum.Standard)
					atb.BorderStyle = BorderStyle.FixedSingle;
				this.HorniPanel.Controls.Add(atb);
				atb.BringToFront();
				y = y+24;
			}
			// Height is the box area plus 56 px, capped at the working area minus 60. Five columns
			// give y = 136 and a height of 192.
			if (y+56 > Screen.PrimaryScreen.WorkingArea.Height-60)
				this.Height = Screen.PrimaryScreen.WorkingArea.Height-60;
			else
				this.Height = y+56;
			// Cloning keeps the caller's arrays unchanged when OK writes edited captions into
			// novePublicNames.
			novePublicNames = (string[])publicNames.Clone();
			this.dataSetNames = (string[])dataSetNames.Clone();
		}

		/// <summary>
		/// Přebere data z textBoxů do kolekce nových popisků.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				bool vyplnenoSpravne = true;
				Control c;
				// Every empty box gets its own message box, and focus ends on the last one found.
				foreach(object o in this.HorniPanel.Controls)
				{
					c = (Control)o;
					if (c is AvTextBox)
						if (c.Text == "")
						{
							vyplnenoSpravne = false;
							Form hostitel = this.FindForm();
							// A DialogResult of None keeps a modal host form open while a caption
							// is empty.
							if (hostitel != null) hostitel.DialogResult = DialogResult.None;
							AvMessageBox.Show("Popisek nemůže být prázdný.\n\rPůvodní popisek: "+c.Tag.ToString(), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
							c.Focus();
						}
				}
				if (vyplnenoSpravne)
				{
					int i = 0;
					// For each data-set name, the box with the matching UID supplies the text for
					// that index; a name with no matching box keeps its cloned caption.
					foreach(string polePublicNames in this.dataSetNames)
					{
						foreach(object o in this.HorniPanel.Controls)
						{
							c = (Control)o;
							if (c is AvTextBox)
								if (((AvTextBox)c).UID == polePublicNames) this.novePublicNames[i] = c.Text;
						}
						i++;
					}
					Thisform.Close();
					Utils.Utils.AvApplicationDoEvents();
				}
			}
			catch(Exception ex)
			{
				// The error is reported together with the current session ID and login name.
				CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
		}
	}
}
