/*
 * Shows one running agenda as a 150x35 tab with an icon, a caption and a close picture.
 * Constructors build the child controls, then myInitializeComponent loads shared bitmaps and runs
 * the base setup, which adds a close context menu and sets the icon through RefreshniSiVelikost. A
 * mouse-up on the tab, caption or icon raises SelectEvent via the base handler, while one on the
 * close picture raises ZavriMe. Selected swaps the background and close images, and OnPaint draws
 * a fading frame while data loads or the agenda is being built.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Summary description for SpustenaAgendaFlatTabStyle.
	/// </summary>
	public class SpustenaAgendaFlatTabStyle : SpustenaAgendaBase
	{
		protected CYVETO.WinControls.Basic.AvPictureBox pictureOfAgenda;
		protected CYVETO.WinControls.Basic.AvPictureBox pictureOfCloseBtn;
		/// <summary>
		/// Pokud je true pak se nastavuje this.BackgroundImage, pokud false tak se nenasetuje a použije se aktuální backround
		/// </summary>
		protected bool drawBackgroundImage=true;

		/// <summary>
		/// Hold the frame geometry, brush and pen only during one OnPaint call; they are disposed
		/// and cleared at its end.
		/// </summary>
		private System.Drawing.Rectangle bckRectangle;
		private System.Drawing.Drawing2D.LinearGradientBrush bckGradient;
		private System.Drawing.Pen pen;

		public SpustenaAgendaFlatTabStyle()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because it sets properties on the label and
			// pictures created there.
			myInitializeComponent(true);
		}

		public SpustenaAgendaFlatTabStyle(IDefiniceAgendy agenda)
		{
			InitializeComponent();
			myInitializeComponent(true);
			this.ID=agenda.ID;
			lblPopisek.Text=agenda.Label;
			picture=agenda.Picture;
			idNadrizenaAgenda=agenda.IDNadrizenaAgenda;
		}
		/// <summary>
		/// Shared by every instance and loaded only while still null, so the bitmaps are read from
		/// resources once.
		/// </summary>
		private static System.Drawing.Image imgStart=null;
		private static System.Drawing.Image imgSel=null;
		private static System.Drawing.Image imgCloseBtn1=null;
		private static System.Drawing.Image imgCloseBtn2=null;
		private static System.Drawing.Image imgCloseBtn3=null;
		protected override void myInitializeComponent(bool createMenu)
		{
			if(Enviroment.VisualStyleClient==Enviroment.VisualStyleEnum.vsPUR_XP||
				Enviroment.VisualStyleClient==Enviroment.VisualStyleEnum.vsPUR_G
						)
			{
				this.SetStyle(ControlStyles.SupportsTransparentBackColor,true);
				this.BackColor=Color.Transparent;
				lblPopisek.BackColor=Color.Transparent;
				pictureOfAgenda.BackColor=Color.Transparent;
				pictureOfAgenda.SizeMode=PictureBoxSizeMode.CenterImage;
				pictureOfCloseBtn.BackColor=Color.Transparent;
				pictureOfCloseBtn.SizeMode=PictureBoxSizeMode.CenterImage;
			}
			if(imgStart==null)
				imgStart=IcoManager.LoadBitmapFromResource("Images","\\Images\\univerzalni\\tabStart.bmp");
			if(imgSel==null)
				imgSel=IcoManager.LoadBitmapFromResource("Images","\\Images\\univerzalni\\tabSel.bmp");
			if(imgCloseBtn1==null)
				imgCloseBtn1=IcoManager.LoadBitmapFromResource("Images","\\Images\\univerzalni\\btnClose1.bmp");
			if(imgCloseBtn2==null)
				imgCloseBtn2=IcoManager.LoadBitmapFromResource("Images","\\Images\\univerzalni\\btnClose2.bmp");
			if(imgCloseBtn3==null)
				imgCloseBtn3=IcoManager.LoadBitmapFromResource("Images","\\Images\\univerzalni\\btnClose3.bmp");
			pictureOfCloseBtn.Image=imgCloseBtn2;
			pictureOfCloseBtn.BringToFront();
			base.myInitializeComponent(createMenu);
		}
		/// <summary>
		/// Sets the flag before anything else, so handlers that check it leave the pictures alone
		/// while they are nulled; the base then clears the label, child controls and menus.
		/// </summary>
		public override void OdstranSiObjekty()
		{
			odstranSiObjektyVolano=true;
			
			try
			{
				pictureOfAgenda.MouseUp-=new MouseEventHandler (pictureOfAgenda_MouseUp);
				pictureOfAgenda.MouseEnter-=new System.EventHandler(SpustenaAgenda_MouseEnter);
				pictureOfAgenda.MouseLeave-=new System.EventHandler(SpustenaAgenda_MouseLeave);
				pictureOfCloseBtn.MouseUp-=new MouseEventHandler (pictureOfAgenda_MouseUp);
				pictureOfCloseBtn.MouseEnter-=new System.EventHandler(SpustenaAgenda_MouseEnter);
				pictureOfCloseBtn.MouseLeave-=new System.EventHandler(SpustenaAgenda_MouseLeave);
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}


			pictureOfAgenda=null;
			pictureOfCloseBtn=null;
			base.OdstranSiObjekty();
		}
		/// <summary>
		/// vrací TRUE, pokud je agenda právě aktivovaná
		/// </summary>
		public override bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected=value;
				if(!odstranSiObjektyVolano)
				{
					if(selected)
					{
						// Selected tabs get the close picture one pixel higher (9 instead of 10),
						// a black caption, imgCloseBtn2 and imgSel; unselected tabs get
						// imgCloseBtn1 and imgStart.
						pictureOfCloseBtn.Top=9;
						lblPopisek.ForeColor=Color.Black;
						pictureOfCloseBtn.Image=imgCloseBtn2;
						if(drawBackgroundImage)
							this.BackgroundImage=imgSel;
					}
					else
					{
						pictureOfCloseBtn.Top=10;
						lblPopisek.ForeColor=AvStyle.GradientDarkColor;
						pictureOfCloseBtn.Image=imgCloseBtn1;
						if(drawBackgroundImage)
							this.BackgroundImage=imgStart;
					}
				}
			}
		}
		/// <summary>
		/// Nastaví focus na prvni prvek v agende
		/// </summary>
		public override void SetFocusNaCudl()
		{
			if(!odstranSiObjektyVolano)
				pictureOfAgenda.Focus();
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPopisek = new CYVETO.WinControls.Basic.AvLabel();
			this.pictureOfAgenda = new CYVETO.WinControls.Basic.AvPictureBox();
			this.pictureOfCloseBtn = new CYVETO.WinControls.Basic.AvPictureBox();
			this.SuspendLayout();
			// 
			// lblPopisek
			// 
			this.lblPopisek.AutoSize = false;
			this.lblPopisek.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblPopisek.Location = new System.Drawing.Point(26, 5);
			this.lblPopisek.Name = "lblPopisek";
			this.lblPopisek.Size = new System.Drawing.Size(103, 26);
			this.lblPopisek.TabIndex = 1;
			this.lblPopisek.Text = "Výchozí popisek";
			this.lblPopisek.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPopisek.MouseUp += new System.Windows.Forms.MouseEventHandler(pictureOfAgenda_MouseUp);
			this.lblPopisek.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.lblPopisek.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			// 
			// pictureOfAgenda
			// 
			this.pictureOfAgenda.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureOfAgenda.Location = new System.Drawing.Point(4, 8);
			this.pictureOfAgenda.Name = "pictureOfAgenda";
			this.pictureOfAgenda.Size = new System.Drawing.Size(20, 20);
			this.pictureOfAgenda.TabIndex = 0;
			this.pictureOfAgenda.TabStop = false;
			this.pictureOfAgenda.MouseUp += new System.Windows.Forms.MouseEventHandler(pictureOfAgenda_MouseUp);
			this.pictureOfAgenda.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.pictureOfAgenda.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			// 
			// pictureOfCloseBtn
			// 
			this.pictureOfCloseBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureOfCloseBtn.Location = new System.Drawing.Point(130, 10);
			this.pictureOfCloseBtn.Name = "pictureOfCloseBtn";
			this.pictureOfCloseBtn.Size = new System.Drawing.Size(17, 16);
			this.pictureOfCloseBtn.TabIndex = 0;
			this.pictureOfCloseBtn.TabStop = false;
			this.pictureOfCloseBtn.MouseUp+=new MouseEventHandler(pictureOfCloseBtn_MouseUp);
			this.pictureOfCloseBtn.MouseEnter += new System.EventHandler(this.pictureOfCloseBtn_MouseEnter);
			this.pictureOfCloseBtn.MouseLeave += new System.EventHandler(this.pictureOfCloseBtn_MouseLeave);
			// 
			// SpustenaAgendaFlatTabStyle
			// 
			this.Controls.Add(this.lblPopisek);
			this.Controls.Add(this.pictureOfAgenda);
			this.Controls.Add(this.pictureOfCloseBtn);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "SpustenaAgendaFlatTabStyle";
			this.Size = new System.Drawing.Size(150, 35);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(pictureOfAgenda_MouseUp);
			this.SizeChanged += new System.EventHandler(this.SpustenaAgenda_SizeChanged);
			this.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Nastaví obrázek agendy podle názvu ikony
		/// </summary>
		public override void RefreshniSiVelikost()
		{
			// With no icon name the current image stays.
			if(!odstranSiObjektyVolano)
				if(picture!=null)
					pictureOfAgenda.Image=IcoManager.NavalBitmapuZIkony(picture,16);
		}
		public override int VratPreferovanouSirku(int standartWidth)
		{
			// Always 150, whatever width is offered.
			return 150;
		}

		private void pictureOfAgenda_MouseUp(object sender, MouseEventArgs e)
		{
			if(!odstranSiObjektyVolano)
				object_MouseUp(sender,e);
		}

		protected override void changeStatusOfButton(bool up)
		{
			if(!odstranSiObjektyVolano)
			{
				if(up)
				{
					// Builds a new font from the current one with only the style changed.
					lblPopisek.Font=new Font(lblPopisek.Font,FontStyle.Underline);
					pictureOfAgenda.BackColor=AvStyle.GradientDarkColor;
				}
				else
				{
					lblPopisek.Font=new Font(lblPopisek.Font,FontStyle.Regular);
					pictureOfAgenda.BackColor=Color.Transparent;
				}
			}
		}

		private void pictureOfCloseBtn_MouseUp(object sender, MouseEventArgs e)
		{
			zavritAgendu();
		}

		private void pictureOfCloseBtn_MouseEnter(object sender, System.EventArgs e)
		{
			if(!odstranSiObjektyVolano)
				pictureOfCloseBtn.Image=imgCloseBtn3;
		}

		private void pictureOfCloseBtn_MouseLeave(object sender, System.EventArgs e)
		{
			if(!odstranSiObjektyVolano)
			{
				// Restores the close image matching the selection state, the same pairing the
				// Selected setter uses.
				if(selected)
					pictureOfCloseBtn.Image=imgCloseBtn2;
				else
					pictureOfCloseBtn.Image=imgCloseBtn1;
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			if(!odstranSiObjektyVolano)
			{
				// Width and height are kept at least 1.
				int width=this.Width;
				if(width<=0)
					width=1;
				int height=this.Height;
				if(height<=0)
					height=1;
				if(probihaNacitaniDat||probihaSestaveniAgendy)
				{
					// Side bars are a sixth of the width, e.g. 150 gives 25 pixels; below 6 pixels
					// this would be 0, so it is clamped to 1 to keep the gradient rectangle from
					// having zero height.
					int podeltDali=width/6;
					if(podeltDali<=0)
						podeltDali=1;
					// The brush fades vertically from the loading colour to transparent over
					// podeltDali pixels, so the side bars fade downward.
					bckRectangle = new System.Drawing.Rectangle(0, 0, 4, podeltDali);
					bckGradient = new System.Drawing.Drawing2D.LinearGradientBrush(
														bckRectangle,AvStyle.ProbihaNacitaniDatColor,
														Color.Transparent, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
					pen = new System.Drawing.Pen(bckGradient,4);
					//horizontalni
					e.Graphics.DrawLine(pen,0,2,width,2);
					//vertikalni
					e.Graphics.DrawLine(pen,2,0,2,podeltDali);
					e.Graphics.DrawLine(pen,width-2,0,width-2,podeltDali);
				}
				
				
			}
			// Runs on every paint, even after teardown, and the fields are nulled so a later paint
			// never disposes the same objects twice.
			if(pen!=null)
				pen.Dispose();
			if(bckGradient!=null)
				bckGradient.Dispose();
			bckGradient=null;
			pen = null;
		}




	}
}
