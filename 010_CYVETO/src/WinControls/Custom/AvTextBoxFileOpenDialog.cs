/*
 * A text box with a browse button, used for choosing a file path. Clicking the button opens an
 * OpenFileDialog. On OK, the chosen path is written into the inner box and AfterDialogResultOK is
 * raised. The dialog settings (directory, filter, existence check) pass straight through to the
 * dialog, while text, enabled state, conditions and access rights are forwarded to the inner
 * AvTextBox3Point.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.WinControls.Custom
{
	[CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCustom:CYVETOTextBoxFileOpenDialog")]
	public class AvTextBoxFileOpenDialog : AvUserControl, ICheckable, ISecurityWinControl
	{
		private CYVETO.WinControls.Basic.AvTextBox3Point avTextBox3Point1;
		private System.Windows.Forms.OpenFileDialog openFileDialog;

		private bool nenastavovatNahodnouHodnotu = false;
		public bool NenastavovatNahodnouHodnotu
		{
			get { return nenastavovatNahodnouHodnotu; }
			set { nenastavovatNahodnouHodnotu = value; }
		}
		/// <summary>
		/// Always returns false. Unless NenastavovatNahodnouHodnotu is set, it also shows a
		/// developer message. Being virtual, a subclass can supply a real value.
		/// </summary>
		public virtual bool NastavSiNahodnouHodnotu()
		{
			bool b = false;
			if (!nenastavovatNahodnouHodnotu)
				System.OnlyDevelopers.MessageBoxShow("AvTextBoxFileOpenDialog: neni zvolen zpusob nastaveni nahodne hodnoty");
			return b;
		}

		private System.ComponentModel.Container components = null;

		public AvTextBoxFileOpenDialog()
		{
			InitializeComponent();

			// InitializeComponent does not create the dialog, so it is built here.
			// RestoreDirectory puts the working directory back after the dialog closes.
			if (openFileDialog == null)
			{
				openFileDialog = new OpenFileDialog();
				openFileDialog.RestoreDirectory = true;
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);

			// Keeps the inner box's enabled state in step with this control.
			avTextBox3Point1.Enabled = this.Enabled;
		}

		private bool povinne = false;

		[DefaultValue(false)]
		public bool Povinne
		{
			get
			{
				return povinne;
			}

			set
			{
				povinne = value;
			}
		}

		/// <summary>
		/// Valid only when the text is non-empty: "" gives false, and any path, even a nonexistent
		/// one, gives true.
		/// </summary>
		public bool IsValid()
		{
			bool b = ( Text.Length > 0 );
			return b;
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
			this.avTextBox3Point1 = new CYVETO.WinControls.Basic.AvTextBox3Point();
			this.SuspendLayout();
			// 
			// avTextBox3Point1
			// 
			this.avTextBox3Point1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.avTextBox3Point1.Location = new System.Drawing.Point(0, 0);
			this.avTextBox3Point1.Name = "avTextBox3Point1";
			this.avTextBox3Point1.Pokus = null;
			this.avTextBox3Point1.Size = new System.Drawing.Size(168, 20);
			this.avTextBox3Point1.TabIndex = 0;
			this.avTextBox3Point1.ButtonClick += new System.EventHandler(this.avTextBox3Point1_ButtonClick);
			this.Controls.Add(this.avTextBox3Point1);
			this.Name = "AvTextBoxFileOpenDialog";
			this.Size = new System.Drawing.Size(168, 20);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reads and writes the inner box, so text typed by the user and a path set from the dialog
		/// are the same value.
		/// </summary>
		[Browsable(true)]
		public override string Text
		{
			get
			{
				return avTextBox3Point1.Text;
			}

			set
			{
				avTextBox3Point1.Text = value;
			}
		}

		/// <summary>
		/// Reads and writes the dialog directly; set it before the button is clicked for it to take
		/// effect.
		/// </summary>
		public string InitialDirectory
		{
			get
			{
				return openFileDialog.InitialDirectory;
			}

			set
			{
				openFileDialog.InitialDirectory = value;
			}
		}

		public string Filter
		{
			get
			{
				return openFileDialog.Filter;
			}

			set
			{
				openFileDialog.Filter = value;
			}
		}

		public int FilterIndex
		{
			get
			{
				return openFileDialog.FilterIndex;
			}

			set
			{
				openFileDialog.FilterIndex = value;
			}
		}

		public bool CheckFileExists
		{
			get
			{
				return openFileDialog.CheckFileExists;
			}

			set
			{
				openFileDialog.CheckFileExists = value;
			}
		}
		/// <summary>
		/// Private backing delegate; the public event below only adds and removes handlers here.
		/// </summary>
		event EventHandler afterDialogResultOK;

		public event EventHandler AfterDialogResultOK
		{
			add
			{
				afterDialogResultOK += value;
			}

			remove
			{
				afterDialogResultOK -= value;
			}
		}

		private void onAfterDialogResultOK()
		{
			if (afterDialogResultOK != null)
				afterDialogResultOK(this, new EventArgs());
		}

		private void avTextBox3Point1_ButtonClick(object sender, EventArgs e)
		{
			// Cancelling leaves the text unchanged and raises no event.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				avTextBox3Point1.Text = openFileDialog.FileName;
				// Raised after the text is updated, so handlers already see the new path.
				onAfterDialogResultOK();
			}
		}

		/// <summary>
		/// Condition list and security settings are stored on the inner box, which applies them.
		/// </summary>
		public ConditionList CondList
		{
			get
			{
				return avTextBox3Point1.CondList;
			}

			set
			{
				avTextBox3Point1.CondList = value;
			}
		}

		public string GuidProPravo
		{
			get
			{
				return avTextBox3Point1.GuidProPravo;
			}

			set
			{
				avTextBox3Point1.GuidProPravo = value;
			}
		}

		public Pristupnosti Pristup
		{
			get
			{
				return avTextBox3Point1.Pristup;
			}

			set
			{
				avTextBox3Point1.Pristup = value;
			}
		}

		public void RefreshSecurityStatus()
		{
			avTextBox3Point1.RefreshSecurityStatus();
		}
	}
}
