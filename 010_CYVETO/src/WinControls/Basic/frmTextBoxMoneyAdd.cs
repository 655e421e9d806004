namespace CYVETO.WinControls.Basic
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using CYVETO.CYVETOFramework;

	/// <summary>
	/// Summary description for frmTextBoxMoneyAdd.
	/// </summary>
	public class frmTextBoxMoneyAdd : System.Windows.Forms.Form
	{
		private AvTextBoxMoney avTextBoxMoney;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private CYVETO.CYVETOFramework.DBDecimal hodnota = 0;
		/// <summary>
		/// Zda muzes nastavovat parametr vemSiHodnotu
		/// </summary>
		private bool muzesNastavovatVemSiHodnotu = true;
		/// <summary>
		/// protože se to děje v event hend
		/// </summary>
		private bool vemSiHodnotu = false;

		public frmTextBoxMoneyAdd()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Turning off minimize keeps the close mark from being drawn over the minimize button.
			this.MinimizeBox = false; //nejde nahradit novým zapisem, protože znaky X se zobrazují přes tlačítko minimalizovat
			this.MaximizeBox = false;
			// Adding inside a new text box is turned off so this pop-up does not open a second one
			// of itself.
			this.avTextBoxMoney.PovolPridavatVNovymTextBoxu = false;

			this.ShowInTaskbar = false;

			this.avTextBoxMoney.KeyUp += new System.Windows.Forms.KeyEventHandler(avTextBoxMoney_KeyUp);
			this.avTextBoxMoney.LostFocus +=new EventHandler(avTextBoxMoney_LostFocus);
			this.Closing +=new System.ComponentModel.CancelEventHandler(frmTextBoxMoneyAdd_Closing);
		}

		public void NastavMasku(string mask)
		{
			this.avTextBoxMoney.Mask = mask;
		}

		public CYVETOFramework.DBDecimal Hodnota
		{
			get
			{
				return hodnota;
			}
		}
		/// <summary>
		/// Once the form has begun closing, the setter ignores writes, so a LostFocus raised during
		/// closing cannot change the result that Enter or Escape already decided.
		/// </summary>
		public bool VemSiHodnotu
		{
			get
			{
				return vemSiHodnotu;
			}
			set
			{
				if (this.muzesNastavovatVemSiHodnotu)
					vemSiHodnotu = value;
			}
		}

		/// <summary>
		/// Bypasses the closing guard and always writes the flag.
		/// </summary>
		public void NastavVemSiHodnotu(bool jak)
		{
			this.vemSiHodnotu = jak;
		}

		/// <summary>
		/// udalost vyvolana pri zaviraci udalosti
		/// </summary>
		private void frmTextBoxMoneyAdd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.muzesNastavovatVemSiHodnotu = false;
		}


		/// <summary>
		/// Enter and Tab accept the typed value and Escape closes without accepting; every other
		/// key is marked handled.
		/// </summary>
		private void avTextBoxMoney_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Enter || e.KeyCode == System.Windows.Forms.Keys.Tab)
			{
				this.hodnota = this.avTextBoxMoney.Hodnota;
				VemSiHodnotu = true;
				this.Close();
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				this.Close();
			}
			else
				e.Handled = true;
		}

		/// <summary>
		/// Losing focus counts as accepting: the value is taken and the form closes. After Escape
		/// the closing guard keeps the flag false.
		/// </summary>
		private void avTextBoxMoney_LostFocus(object sender, EventArgs e)
		{
			hodnota = this.avTextBoxMoney.Hodnota;
			this.VemSiHodnotu = true;
			this.Close();
		}

		/// <summary>
		/// int.MinValue for either coordinate centres the form on screen. Negative coordinates are
		/// clamped to 0, and the top is raised by the title bar height, 15 with the green XP style
		/// and 20 otherwise.
		/// </summary>
		public void ZobrazSe(int x, int y, int sirka)
		{
			int vyskaHorniLisy = 20;
			if (AvStyle.MaXPStyleZelenou())
				vyskaHorniLisy = 15;

			// Four pixels wider than the text box it covers, to allow for the borders.
			this.Width = sirka + 4;
			if (x == int.MinValue || y == int.MinValue)
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			else
			{
				if (x < 0)
					x = 0;
				if (y < 0)
					y = 0;

				this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				this.Left = x + 2; //2 - kvůli borderstyle, aby si levý okraj překrýval s levým okrajem textboxu
				this.Top = y - vyskaHorniLisy;
			}
	
			this.Show();
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.avTextBoxMoney = new AvTextBoxMoney();
			this.SuspendLayout();
			// 
			// avTextBoxMoney
			// 
			this.avTextBoxMoney.BackColor = System.Drawing.Color.LightYellow;
			this.avTextBoxMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.avTextBoxMoney.Dock = System.Windows.Forms.DockStyle.Fill;
			this.avTextBoxMoney.Location = new System.Drawing.Point(0, 0);
			this.avTextBoxMoney.Name = "avTextBoxMoney";
			this.avTextBoxMoney.RozsahHodnot = AvTextBoxMoney.KladneZaporneOboji.Oboji;
			this.avTextBoxMoney.Size = new System.Drawing.Size(202, 20);
			this.avTextBoxMoney.TabIndex = 0;
			this.avTextBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// frmTextBoxMoneyAdd
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(202, 20);
			this.Controls.Add(this.avTextBoxMoney);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmTextBoxMoneyAdd";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Přičtení/odečtení částky";
			this.ResumeLayout(false);

		}
		#endregion
		
	}
}
