using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// SpustenaAgenda je uživatelský ovládací prvek sloužící k zobrazení spuštěné agendy. Pokud má pod sebou
	/// další spuštěné agendy, sbalí se vnitřní seznam do této agendy. Je to obdoba lišty v Outlooku.
	/// </summary>
	public class SpustenaAgenda : SpustenaAgendaBase
	{
		private btnAgendaButton btnButton;
	
		/// <summary>
		/// Vytvoří SpustenaAgenda jako UserControl pro zobrazení v panelu UserControlAgend.
		/// </summary>
		public SpustenaAgenda()
		{
			InitializeComponent();
			// Both constructors run the same base initialisation with true before the fields are
			// set.
			myInitializeComponent(true);
		}

		/// <summary>
		/// Vytvoří SpustenaAgenda jako UserControl pro zobrazení v panelu UserControlAgend na základě IDefiniceAgendy.
		/// </summary>
		/// <param name="agenda">Agenda v seznamu CYVETOFramework.Enviroment.AllAgendy je typu IDefiniceAgendy.</param>
		public SpustenaAgenda(IDefiniceAgendy agenda)
		{
			InitializeComponent();
			myInitializeComponent(true);
			// Nastav tlačítko a popisek.
			btnButton.Text = "";
			// The button text stays empty; the label shows the caption and the picture is drawn
			// later by RefreshniSiVelikost.
			ID = agenda.ID;
			lblPopisek.Text = agenda.Label;
			picture = agenda.Picture;
			idNadrizenaAgenda = agenda.IDNadrizenaAgenda;	
		}

		/// <summary>
		/// Pokud jsou prvky SpustenaAgenda dynamicky generované, musí se na ně zavolat tato metoda tak, aby bylo možné správně
		/// uvolnit paměť. V opačném případě dojde k memory-leaku.
		/// </summary>
		public override void OdstranSiObjekty()
		{
			// Set first so Selected, RefreshniSiVelikost, changeStatusOfButton and OnPaint stop
			// touching the button once it is null.
			odstranSiObjektyVolano = true;
			try
			{
				btnButton.MouseUp -= new MouseEventHandler(btnButton_MouseUp);
				btnButton.MouseEnter -= new EventHandler(SpustenaAgenda_MouseEnter);
				btnButton.MouseLeave -= new EventHandler(SpustenaAgenda_MouseLeave);
				btnButton.ImageList = null;
			}
			catch (Exception ex)
			{
				CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
			// Released even if unhooking the events threw.
			btnButton = null;
			base.OdstranSiObjekty();
		}

		/// <summary>
		/// Označ prvek SpustenaAgenda příznakem selected nebo unselected.
		/// </summary>
		public override bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
				if (!odstranSiObjektyVolano)
				{
					if (selected)
					{
						if (CYVETOFramework.Enviroment.VisualStyleClient == CYVETOFramework.Enviroment.VisualStyleEnum.Office2003)
						{
							this.BackColor = Color.Teal;
							lblPopisek.ForeColor = Color.White;
						}
						else
						{
							this.BackColor = SystemColors.Desktop;
							lblPopisek.ForeColor = SystemColors.Info;
						}
					}
					else
					{
						if (CYVETOFramework.Enviroment.VisualStyleClient == CYVETOFramework.Enviroment.VisualStyleEnum.Office2003)
						{
							this.BackColor = Color.White;
							lblPopisek.ForeColor = Color.Black;
						}
						else
						{
							this.BackColor = SystemColors.Window;
							lblPopisek.ForeColor = SystemColors.WindowText;
						}
					}
					// The button background follows the tile so the flat button blends into the
					// selection colour.
					btnButton.BackColor = this.BackColor;
				}
			}
		}

		/// <summary>
		/// Nastav focus prvku SpustenaAgenda, která je typu button - opona pro tlačítko pod ním.
		/// </summary>
		/// <remarks>Jde o metodu, která se aplikuje na tlačítko</remarks>
		public override void SetFocusNaCudl()
		{
			this.btnButton.Focus();
		}
	
		private void InitializeComponent()
		{
			this.lblPopisek = new CYVETO.WinControls.Basic.AvLabel();
			this.btnButton = new CYVETO.WinControls.Agendy.btnAgendaButton();
			this.SuspendLayout();
			//
			// lblPopisek
			//
			this.lblPopisek.AutoSize = true;
			this.lblPopisek.Cursor = Cursors.Hand;
			this.lblPopisek.ForeColor = SystemColors.ActiveCaptionText;
			this.lblPopisek.Location = new System.Drawing.Point(0, 56);
			this.lblPopisek.Name = "lblPopisek";
			this.lblPopisek.Size = new System.Drawing.Size(86, 13);
			this.lblPopisek.TabIndex = 1;
			this.lblPopisek.Text = "Výchozí popisek";
			this.lblPopisek.TextAlign = ContentAlignment.TopCenter;
			this.lblPopisek.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnButton_MouseUp);
			this.lblPopisek.MouseEnter += new EventHandler(SpustenaAgenda_MouseEnter);
			this.lblPopisek.MouseLeave += new EventHandler(SpustenaAgenda_MouseLeave);
			// 
			// btnButton
			//
			this.btnButton.Cursor = Cursors.Hand;
			this.btnButton.FlatStyle = FlatStyle.Flat;
			this.btnButton.ForeColor = SystemColors.InactiveCaption;
			this.btnButton.Location = new System.Drawing.Point(16, 8);
			this.btnButton.Name = "btnButton";
			this.btnButton.ParentUID = null;
			this.btnButton.Size = new System.Drawing.Size(40, 40);
			this.btnButton.TabIndex = 0;
			this.btnButton.TabStop = false;
			this.btnButton.Text = "";
			this.btnButton.UID = null;
			this.btnButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnButton_MouseUp);
			this.btnButton.MouseEnter += new EventHandler(SpustenaAgenda_MouseEnter);
			this.btnButton.MouseLeave += new EventHandler(SpustenaAgenda_MouseLeave);
			// 
			// SpustenaAgenda
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.lblPopisek, this.btnButton});
			this.Cursor = Cursors.Hand;
			this.Name = "SpustenaAgenda";
			this.Size = new System.Drawing.Size(72, 104);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnButton_MouseUp);
			this.SizeChanged += new System.EventHandler(this.SpustenaAgenda_SizeChanged);
			this.MouseEnter += new EventHandler(SpustenaAgenda_MouseEnter);
			this.MouseLeave += new EventHandler(SpustenaAgenda_MouseLeave);
			this.ResumeLayout(false);
	
		}

		/// <summary>
		/// Sladí prvek SpustenaAgenda na velikost okna v případě, že se z prvku stane UserControl nebo je dynamicky
		/// rozpěten do stran.
		/// </summary>
		public override void RefreshniSiVelikost()
		{
			if (!odstranSiObjektyVolano)
			{
				// Label height is computed by hand below, so auto-size must be off.
				lblPopisek.AutoSize = false;
				if (LargeIcon)
				{
					btnButton.ImageIndex = 0;
					btnButton.Size = new System.Drawing.Size(40, 40);
					btnButton.Left = (this.Width - btnButton.Width) / 2;
					lblPopisek.Location = new System.Drawing.Point(0, 50);
					lblPopisek.Width = this.Width-2;
					// Estimated line count: preferred width 150 and label width 70 give 1 + 2.14 =
					// 3.14, rounded up to 4 lines of preferred height.
					double poleRadku = 1+Convert.ToDouble(lblPopisek.PreferredWidth) / Convert.ToDouble(Math.Max(lblPopisek.Width, 1));
					lblPopisek.Height = lblPopisek.PreferredHeight*Convert.ToInt32(Math.Ceiling(poleRadku));
					if (lblPopisek.PreferredHeight > lblPopisek.Height) lblPopisek.Height = lblPopisek.PreferredHeight;
					// With the list docked top or bottom the tile keeps its height; otherwise it
					// grows to fit the wrapped label plus 5 pixels.
					if (zarovnaniSeznamuSpustenychAgend != DockStyle.Top && zarovnaniSeznamuSpustenychAgend != DockStyle.Bottom) this.Height = lblPopisek.Top+lblPopisek.Height + 5;
					if (picture != null)
					{
						// In large mode the 32-pixel bitmap is drawn directly, so the image list
						// must be cleared to let Image take effect.
						btnButton.ImageList = null;
						btnButton.Image = CYVETOFramework.IcoManager.NavalBitmapuZIkony(picture, 32);
					}
				}
				else
				{
					btnButton.ImageIndex = 1;
					btnButton.Size = new System.Drawing.Size(20, 20);
					btnButton.Left = 4;
					lblPopisek.Location = new System.Drawing.Point(btnButton.Left+btnButton.Width+2, btnButton.Top+4);
					lblPopisek.Width = lblPopisek.PreferredWidth;
					lblPopisek.Height = lblPopisek.PreferredHeight;
					this.Height = lblPopisek.Top+lblPopisek.Height+8;
					if (picture != null)
					{
						// Small mode puts the 16-pixel icon into a new single-image list, so index
						// 0 replaces the index 1 chosen above.
						btnButton.ImageList = new ImageList();
						Image ikonka = CYVETOFramework.IcoManager.NavalBitmapuZIkony(picture, 16);
						btnButton.ImageList.Images.Add(ikonka);
						btnButton.ImageIndex = 0;
					}
				}
			}
		}

		private void btnButton_MouseUp(object sender, MouseEventArgs e)
		{
			object_MouseUp(sender, e);
		}
		
		/// <summary>
		/// Přepne vzhled tlačítka mezi vystouplým a plochým.
		/// </summary>
		protected override void changeStatusOfButton(bool up)
		{
			if (!odstranSiObjektyVolano)
			{
				if (up)
				{
					btnButton.FlatStyle = FlatStyle.Standard;
					if (CYVETOFramework.Enviroment.VisualStyleClient == CYVETOFramework.Enviroment.VisualStyleEnum.Office2003)
						btnButton.BackColor = Color.Teal;
					else
						btnButton.BackColor = SystemColors.Desktop;
				}
				else
				{
					btnButton.FlatStyle = FlatStyle.Flat;
					btnButton.BackColor = this.BackColor;
				}
			}
		}

		/// <summary>
		/// Při probíhajícím načítání dat do agendy (probihaNacitaniDat = true) se na straně podle zarovnání vykreslí čára pro
		/// vizualizaci vůči uživateli.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (!odstranSiObjektyVolano)
				if (probihaNacitaniDat || probihaSestaveniAgendy)
				{
					int sirka = this.Width;
					// Width and height are kept at least 1 so the line coordinates stay valid for
					// a collapsed control.
					if (!(sirka > 0)) sirka = 1;
					int vyska = this.Height;
					if (!(vyska > 0)) vyska = 1;
					// The 4-pixel loading bar is drawn on the edge facing the list's dock side;
					// Left, Fill and None all use the left edge.
					switch (zarovnaniSeznamuSpustenychAgend)
					{
						case DockStyle.Right :
							e.Graphics.DrawLine(new Pen(Basic.AvStyle.ProbihaNacitaniDatColor, 4), sirka-2, 0, sirka-2, vyska);
							break;
						case DockStyle.Top :
							e.Graphics.DrawLine(new Pen(Basic.AvStyle.ProbihaNacitaniDatColor, 4), 0, 2, sirka, 2);
							break;
						case DockStyle.Bottom :
							e.Graphics.DrawLine(new Pen(Basic.AvStyle.ProbihaNacitaniDatColor, 4), 0, vyska-2, sirka, vyska-2);
							break;
						default : // DockStyle.Left || DockStyle.Fill || DockStyle.None
							e.Graphics.DrawLine(new Pen(Basic.AvStyle.ProbihaNacitaniDatColor, 4), 2, 0, 2, vyska);
							break;
					}
				}
		}
	}

	internal class btnAgendaButton : AvButton
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			// Flat buttons with an image are painted by hand: background filled, image inset by a
			// fifth of the width; flat buttons without an image paint nothing.
			if (FlatStyle == FlatStyle.Flat)
			{
				if (Image != null)
				{
					// For a 40-pixel button the gap is 8, so the image is drawn at 4,4 with size
					// 32x32.
					int velikostMezery = this.ClientRectangle.Width/5;
					SolidBrush br = new SolidBrush(this.BackColor);
					e.Graphics.FillRectangle(br, this.ClientRectangle);
					e.Graphics.DrawImage(Image, velikostMezery/2, velikostMezery/2, this.ClientRectangle.Width-velikostMezery, this.ClientRectangle.Height-velikostMezery);
				}
			}
			else
				base.OnPaint (e);
		}
	}
}
