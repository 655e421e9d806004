using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Basic{
    [MDAName("CYVETOBasic:CYVETONumericUpDown")]
	public class AvNumericUpDown : NumericUpDown, IDeveloperToolTip
	{
		string textProDeveloperToolTip;

		/// <summary>
		/// Text, ktery se zobrazuje v DeveloperToolTipu.
		/// Property se nezobrazuje v Property Browseru.
		/// </summary>
		/// <remarks>
		/// Jedna se o IDeveloperToolTip implementaci a nema vyuziti pro Aplikatora
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TextProDeveloperToolTip
		{
			get{return textProDeveloperToolTip;}
			set{textProDeveloperToolTip = value;}
		}		
	}//konec AvNumericUpDown

    [MDAName("CYVETOBasic:CYVETOPictureBox")]
	public class AvPictureBox : PictureBox, IDeveloperToolTip
	{
		string textProDeveloperToolTip;
		/// <summary>
		/// Only stored here and never read by this class.
		/// </summary>
		private bool skryta = true;

		/// <summary>
		/// Text, ktery se zobrazuje v DeveloperToolTipu.
		/// Property se nezobrazuje v Property Browseru.
		/// </summary>
		/// <remarks>
		/// Jedna se o IDeveloperToolTip implementaci a nema vyuziti pro Aplikatora
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TextProDeveloperToolTip
		{
			get{return textProDeveloperToolTip;}
			set{textProDeveloperToolTip = value;}
		}		

		public bool Skryta 
		{
			get 
			{
				return skryta; 
			}
			set 
			{
				skryta = value; 
			}
		}
        
        

        /// <summary>
        /// Stara se bezpecne spustit metodu. Nektere metody se nacitaji, i kdyz nemaji, hlavne v DataForm tridach.
        /// </summary>
        public virtual object AvInvoke(Delegate method)
        {
            return AvInvoke(method, null);
        }//konec AvInvoke

        /// <summary>
        /// Stara se bezpecne spustit metodu. Nektere metody se nacitaji, i kdyz nemaji, hlavne v DataForm tridach.
        /// </summary>
        public virtual object AvInvoke(Delegate method, params object[] args)
        {
            object retVal = null;
            try
            {
                // DynamicInvoke wraps exceptions thrown by the method in
                // TargetInvocationException, so the real error is in InnerException.
                retVal = method.DynamicInvoke(args);
            }
            catch (Exception rte)
            {
                // Failures whose inner exception is an ArgumentException are ignored, as are
                // failures with no inner exception. In both cases null is returned, as it is for a
                // method that returns nothing.
                if (rte.InnerException != null && !(rte.InnerException is ArgumentException)) 
                    CYVETOErrors.UserErrors(rte, Session.Current.ID, Session.Current.LoginName);
            }
            return retVal;
        }//konec AvInvoke

	}//konec AvPictureBox

    [MDAName("CYVETOBasic:CYVETOGroupBox")]
    public class AvGroupBox : GroupBox, IUID, IDeveloperToolTip
	{
        private string textProDeveloperToolTip;
        private string uid;

		public AvGroupBox()
		{
			// Under XPStyle the box is drawn by the system; the FlatStyle setter below then
			// ignores any later change, including designer values.
			if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XPStyle)
				base.FlatStyle = FlatStyle.System; 
		}//konec AvGroupBox

		/// <summary>
		/// Text, ktery se zobrazuje v DeveloperToolTipu.
		/// Property se nezobrazuje v Property Browseru.
		/// </summary>
		/// <remarks>
		/// Jedna se o IDeveloperToolTip implementaci a nema vyuziti pro Aplikatora
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TextProDeveloperToolTip
		{
			get{return textProDeveloperToolTip;}
			set{textProDeveloperToolTip = value;}
		}		
		

		/// <summary>
		/// Typ vykreslovani AvGroupBoxu.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		public new FlatStyle FlatStyle
		{
			get{return base.FlatStyle;}
			set
			{
				// Under XPStyle assignments are ignored, so the System style set in the
				// constructor stays.
				if (!(Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XPStyle))
					base.FlatStyle = value;
			}
		}

        /// <summary>
        /// Identifikator prvku (IUID implementace).
        /// </summary>
        [DefaultValue(null)]
        public string UID
        {
            get { return uid; }
            set { uid = value; }
        }	

	}//konec AvGroupBox

    public class AvGroupBoxProReport : AvGroupBox
    {
        public AvGroupBoxProReport()
        {}
    }//konec AvGroupBoxProReport

	/// <summary>
	/// Summary description for AvStatusBar.
	/// </summary>
	public class AvStatusBar : StatusBar
	{
		private void InitializeComponent()
		{}

        /// <summary>
        /// Constructor for AvStatusBar.
        /// </summary>
		public AvStatusBar() 
		{}
	}//konec AvStatusBar

	/// <summary>
	/// Toto jeste nepouzivat, slouzi pro test mojiho nazoru, jak by to melo byt.
	/// (nejspise uzq nevyuziju, protoze vypadat by to melo az tak)
	/// </summary>
	class AvButtonClose : PictureBox
	{
		ImageList imageList;

		public AvButtonClose()
		{
			imageList = new ImageList();
			imageList.ColorDepth = ColorDepth.Depth24Bit;
			imageList.ImageSize = new Size(21,21);
			imageList.Images.Add((Image)IcoManager.LoadBitmapFromResource("Images", "CloseButton1.bmp")); 
			imageList.Images.Add((Image)IcoManager.LoadBitmapFromResource("Images", "CloseButton2.bmp")); 
			imageList.Images.Add((Image)IcoManager.LoadBitmapFromResource("Images", "CloseButton3.bmp"));

			// Image 0 is normal, 1 hover and 2 pressed; the handlers below rely on this order of
			// Add calls.
			this.Image = imageList.Images[0]; 

			this.MouseEnter += new EventHandler(AvButtonClose_MouseEnter);
			this.MouseLeave +=new EventHandler(AvButtonClose_MouseLeave);
			this.MouseDown +=new MouseEventHandler(AvButtonClose_MouseDown);
			this.MouseUp +=new MouseEventHandler(AvButtonClose_MouseUp);
		}//konec Konstruktoru AvButtonClose

		private void AvButtonClose_MouseUp(object sender, MouseEventArgs e)
		{
			this.Image = imageList.Images[0]; 
		}

		private void AvButtonClose_MouseDown(object sender, MouseEventArgs e)
		{
			this.Image = imageList.Images[2]; 
		}

		private void AvButtonClose_MouseEnter(object sender, EventArgs e)
		{
			this.Image = imageList.Images[1]; 
		}

		private void AvButtonClose_MouseLeave(object sender, EventArgs e)
		{
			this.Image = imageList.Images[0]; 
		}
	}//konec AvButtonClose

	public class AvSplitter : Splitter
	{
		/// <summary>
		/// Úròen vykreslování jednotlivých stran objektu (Splitter je defaultní).
		/// Jedna se o gradientní barvu v závislosti na XP Stylu. Jinak je barva
		/// nasatavena stylem StatticControl.
		/// </summary>
		/// <remarks>
		/// Automaticky - Vykresluje se i s orientaci splitteru.
		/// RucnePrednastavene - Pokud je navic jedna ze stran nastavena pomocí CaryVsechny nebo pomocí jedné
		/// z dalších strann.
		/// Standardně - v danym stylu.
		/// </remarks>
		public enum CaraVykreslovaniEnum
		{
			/// <summary>Vykresluje se podle orientace splitteru.</summary>
			Automaticky,
			/// <summary>Vykreslují se čáry podle definice. Ale stejně pokud je v XP stylu.</summary>
			RucnePrednastavene,
			/// <summary>Bez obrysu: kreslí se jen strany zapnuté přes Cara* (standardně žádná).</summary>
			bezObrysu
		}

		private CaraVykreslovaniEnum caraVykreslovani = CaraVykreslovaniEnum.Automaticky;

		/// <summary>
		/// Úròen vykreslování jednotlivých stran objektu (Splitter je defaultní).
		/// </summary>
		/// <remarks>
		/// Automaticky - Vykresluje se i s orientaci splitteru.
		/// RucnePrednastavene - Pokud je navic jedna ze stran nastavena pomocí CaryVsechny nebo pomocí jedné
		/// z dalších strann.
		/// Standardně - v danym stylu.
		/// </remarks>
		public CaraVykreslovaniEnum CaraVykreslovani 
		{
			get{return caraVykreslovani;}
			set{caraVykreslovani = value;}
		}

		private bool caraHorni = false;
		private bool caraLeva = false;
		private bool caraPrava = false;
		private bool caraDolni = false;

		/// <summary>
		/// Vsechny vnejsi cary.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CaryVsechny
		{
			get{return (caraDolni && caraHorni && caraLeva && caraPrava);}
			set
			{
				caraDolni  = value;
				caraHorni  = value;
				caraLeva = value;
				caraPrava = value;
			}

		}//konec CaryVsechny
        
		/// <summary>
		/// Pokud metoda vraci TRUE, pak se vykresli cara hore, jinak se nevykresli.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CaraHorni
		{
			get{return caraHorni;}
			set{caraHorni = value;}
		}//konec CaraHorni

		/// <summary>
		/// Pokud metoda vraci TRUE, pak se vykresli cara vlevo, jinak se nevykresli.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CaraLeva
		{
			get{return caraLeva;}
			set{caraLeva = value;}
		}//konec CaraLeva

		/// <summary>
		/// Pokud metoda vraci TRUE, pak se vykresli cara na pravo, jinak se nevykresli.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CaraPrava
		{
			get{return caraPrava;}
			set{caraPrava = value;}
		}//konec CaraPrava

		/// <summary>
		/// Pokud metoda vraci TRUE, pak se vykresli cara dole, jinak se nevykresli.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CaraDolni
		{
			get{return caraDolni;}
			set{caraDolni = value;}
		}//konec CaraDolni


		protected override void OnPaint(PaintEventArgs e)
		{
			if(Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XPStyle)
			{
				int sirka = this.Width;
				// Width and height are clamped to at least 1 for drawing coordinates; the
				// orientation test below still uses the raw Width and Height.
				if(sirka <= 0) sirka = 1;
				int vyska = this.Height;
				if(vyska<=0) vyska = 1;
				// The 2-pixel pen is centred on each line, so lines at 0 or at the full width or
				// height are half clipped by the control edge.
				Pen pen = new Pen(AvStyle.GradientDarkColor, 2f);

				if(CaraVykreslovani == CaraVykreslovaniEnum.Automaticky)
				{
					//vodorovne
					if(this.Width > this.Height)
					{
						e.Graphics.DrawLine(pen, 0, 0, sirka, 0);
						e.Graphics.DrawLine(pen, 0, vyska, sirka,vyska );
					}
					//svisle
					else
					{
						e.Graphics.DrawLine(pen, sirka, 0, sirka, vyska );
						e.Graphics.DrawLine(pen, 0, 0, 0, vyska );
					}

				}
				else
				{
					// In manual mode only the sides switched on with the Cara* flags or
					// CaryVsechny are drawn.
					if(caraHorni)
						e.Graphics.DrawLine(pen, 0, 0, sirka, 0);
					if(caraDolni)
						e.Graphics.DrawLine(pen, 0, vyska, sirka, vyska);
					if(caraPrava)
						e.Graphics.DrawLine(pen, sirka, 0, sirka, vyska);
					if(caraLeva)
						e.Graphics.DrawLine(pen, 0, 0, 0, vyska);
				}
			}
			else
				base.OnPaint(e);
		}
	}//konec AvSplitter

	/// <summary>
	/// Nabizi TabControl, ktery nabizi onSelectedIndexChange metodu udalost.
	/// </summary>
    [MDAName("CYVETOBasic:CYVETOTabControl")]
	public class AvTabControl : TabControl, IOdstranSiObjekty
	{
		bool odstranSiObjektyVolano = false;

        /// <summary>
        /// Konstruktor pro AvTabControl, vytvari delegate pro udalost SelectedIndexChanged.
        /// </summary>
		public AvTabControl() : base()
		{
			// The base event is forwarded through a private event so that subscribers can be
			// detached in bulk by OdstranSiObjekty.
			base.SelectedIndexChanged += new EventHandler(AvTabControl_SelectedIndexChanged);
		}//konec AvTabControl

		public virtual void OdstranSiObjekty()
		{
			odstranSiObjektyVolano = true;
			// After this call subscribers stay attached to the private event but are no longer
			// called, because the base event no longer feeds it.
			base.SelectedIndexChanged -= new EventHandler(AvTabControl_SelectedIndexChanged);
		}//konec OdstranSiObjekty


		public bool OdstranSiObjektyVolano
		{
			get{return odstranSiObjektyVolano;}
		}


		event EventHandler OnSelectedIndexChanged;
		/// <summary>
		/// Tato udalost se spostuje, kdyz se zmeni index taba.
		/// </summary>
		public new event EventHandler SelectedIndexChanged
		{
			// Handlers added here go to the private event, never directly to
			// TabControl.SelectedIndexChanged, so they are fed only while the forwarding handler
			// stays attached.
			add{
				OnSelectedIndexChanged += value;}
			remove{OnSelectedIndexChanged -= value;}
		}

		private void AvTabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(OnSelectedIndexChanged != null)
				OnSelectedIndexChanged(sender, e);
		}
	}//konec AvTabControl

}//konec namespace CYVETO.WinControls.Basic

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Tlačítko s identifikátorem (UID, ParentUID); TriTecky zkracuje dlouhý text třemi tečkami.
	/// </summary>
	[MDAName("CYVETOBasic:CYVETOButton")]
	public class AvButton : Button, IUID, IDeveloperToolTip
	{
		private string uid;
		private string parentUID;
		private string textProDeveloperToolTip;

		public AvButton()
		{
		}

		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		[DefaultValue(null)]
		public string ParentUID
		{
			get { return parentUID; }
			set { parentUID = value; }
		}

		/// <summary>
		/// Text, který se do tlačítka nevejde, končí třemi tečkami.
		/// </summary>
		[DefaultValue(false)]
		public bool TriTecky
		{
			get { return AutoEllipsis; }
			set { AutoEllipsis = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TextProDeveloperToolTip
		{
			get { return textProDeveloperToolTip; }
			set { textProDeveloperToolTip = value; }
		}
	}//konec AvButton
}
