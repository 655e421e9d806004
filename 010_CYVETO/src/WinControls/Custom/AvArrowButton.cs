/*
 * A split button: the main button shows one item of an attached context menu and clicking it
 * performs that item, while the arrow on the right opens the whole menu. RefreshMenu picks the
 * shown item (DefaultMenuItem if usable, else the first visible enabled one) and shows the arrow
 * only when more than one item qualifies. Hovering a menu item also copies it onto the button.
 * OdstranSiObjekty tears the control down, but a request made during a click waits until the click
 * finishes, and afterwards the guarded members do nothing. The chosen item's UID can be saved and
 * restored through AvClientUserConfigSingl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Summary description for AvArrowButton.
	/// </summary>
	public class AvArrowButton : System.Windows.Forms.UserControl, IButtonPodForm, CYVETOFramework.IOdstranSiObjekty
	{
        public AvArrowButton()
		{
			InitializeComponent();
		}

		#region IOdstranSiObjekty
		/// <summary>
		/// Set once teardown has run; guarded members check it and stop.
		/// </summary>
		private bool odstranSiObjektyVolano = false;
		public bool OdstranSiObjektyVolano{get{return odstranSiObjektyVolano;}}
		/// <summary>
		/// probihaClick marks a click in progress, and bylPozadavekNaOdstraneniObjektu records a
		/// teardown request that arrived meanwhile.
		/// </summary>
		private bool probihaClick = false;
		private bool bylPozadavekNaOdstraneniObjektu = false;

		public virtual void OdstranSiObjekty()
		{
			try
			{
				this.bylPozadavekNaOdstraneniObjektu = true;
				// During a click the teardown is skipped here and rerun by avButton1_Click once
				// the click ends.
				if (!this.probihaClick )
				{
					this.odstranSiObjektyVolano = true;
					if (cmenu != null)
					{
						cmenu.MenuItems.Clear();
						cmenu.Dispose();
					}
					avButton1.Click -= new EventHandler(avButton1_Click);
					avButton1 = null;
					avArrow1.Click -= new EventHandler(avArrow1_Click);
					avArrow1 = null;
					// A NullReferenceException from clearing the controls is swallowed; other
					// failures go to the developer-only error report.
					try{this.Controls.Clear();}catch(System.NullReferenceException){}
				}
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
		}		
		#endregion

        #region Properties
		private AvContextMenu cmenu;
		[DefaultValue(null)]
		public AvContextMenu AvContextMenu
		{
			get{return cmenu;}
			set
			{
				// Only items present at assignment get the MouseEnter hook; items added later do
				// not, and assigning the same menu again hooks its items a second time.
				cmenu = value;
				if (cmenu != null)
				{
					// RefreshMenu runs only when the menu has items, so an empty menu leaves the
					// button text as it was.
					if (cmenu.MenuItems.Count > 0) RefreshMenu();
					foreach (AvMenuItem item in cmenu.MenuItems) item.MouseEnter += new EventHandler(menuSelect);
				}
			}
		}
		
		private AvMenuItem defaultMenuItem;
		[DefaultValue(null)]
		public AvMenuItem DefaultMenuItem
		{
			get{return defaultMenuItem;}
			set
			{
				defaultMenuItem = value;
				this.RefreshMenu();
			}
		}

		#endregion

		public void RefreshMenu()
		{
			if (!odstranSiObjektyVolano)
				if (cmenu != null)
				{
					AvMenuItem item;
					bool vis;
					// If no item qualifies, the button keeps its previous UID and text.
					if (defaultMenuItem != null && defaultMenuItem.ViditelneVMenu && defaultMenuItem.Enabled)
					{
						avButton1.UID = defaultMenuItem.UID;
						avButton1.Text = defaultMenuItem.Text;
					}
					else
					{
						foreach (object o in cmenu.MenuItems)
						{
							item = (AvMenuItem)o;
							vis = item.ViditelneVMenu && item.Enabled;
							if (vis)
							{
								avButton1.UID = item.UID;
								avButton1.Text = item.Text;
								break;
							}
						}
					}
					int ocetViditelnychItemu = 0;
					foreach (object o in cmenu.MenuItems)
					{
						item = (AvMenuItem)o;
						if (item.ViditelneVMenu && item.Enabled) 
							ocetViditelnychItemu ++;
					}
					
					// Example: three items with two of them visible and enabled give 2, so the
					// arrow shows; with only one, the button alone offers it.
					avArrow1.Visible = ocetViditelnychItemu > 1;
				}
		}

		private void menuSelect(object sender, EventArgs e)
		{
			if (!odstranSiObjektyVolano)
			{
				AvMenuItem item = (AvMenuItem)sender;
				napchejItemDoCudlu(item);
			}
		}

		/// <summary>
		/// Checks Visible, not ViditelneVMenu as RefreshMenu does.
		/// </summary>
		private void napchejItemDoCudlu(AvMenuItem it)
		{
			if (it.Visible && it.Enabled)
			{
				avButton1.UID = it.UID;
				avButton1.Text = it.Text;
			}
		}
		
		protected void nastavMenuPodleID()
		{
		}

		private void avButton1_Click(object sender, EventArgs e)
		{
			if (!odstranSiObjektyVolano)
			{
				try
				{
					probihaClick = true;
					// The UID is read before OnClick, so Click handlers that change the button do
					// not change which item is performed.
					string uid = avButton1.UID;
					// Fire derived event
					this.OnClick(e);
					if (cmenu != null)
						foreach (AvMenuItem item in cmenu.MenuItems)
							if (item.UID == uid && item.ViditelneVMenu)
							{
								item.PerformClick();
								break;
							}
				}
				finally
				{
					// Reset in finally, so an exception in a handler does not keep blocking
					// teardown.
					probihaClick = false;
				}
	            
				// Runs a teardown that was requested while the click was in progress.
				if (bylPozadavekNaOdstraneniObjektu && !odstranSiObjektyVolano)
					this.OdstranSiObjekty();
			}
		}

        #region Designer code
		private CYVETO.WinControls.Basic.AvButton avButton1;
		private CYVETO.WinControls.Basic.AvArrow avArrow1;
		private void InitializeComponent()
		{
			this.avButton1 = new CYVETO.WinControls.Basic.AvButton();
			this.avArrow1 = new CYVETO.WinControls.Basic.AvArrow();
			this.SuspendLayout();
			// 
			// avButton1
			// 
			this.avButton1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.avButton1.Name = "avButton1";
			this.avButton1.Size = new System.Drawing.Size(74, 23);
			this.avButton1.TabIndex = 0;
			this.avButton1.Text = "Čudlík";
			this.avButton1.Click += new System.EventHandler(this.avButton1_Click);
			// 
			// avArrow1
			// 
			this.avArrow1.Dock = System.Windows.Forms.DockStyle.Right;
			this.avArrow1.Location = new System.Drawing.Point(74, 0);
			this.avArrow1.Name = "avArrow1";
			this.avArrow1.Size = new System.Drawing.Size(16, 23);
			this.avArrow1.TabIndex = 1;
			this.avArrow1.TabStop = false;
			this.avArrow1.Click += new System.EventHandler(this.avArrow1_Click);
			// 
			// AvArrowButton
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.avButton1,
																		  this.avArrow1});
			this.Name = "AvArrowButton";
			this.Size = new System.Drawing.Size(90, 23);
			this.ResumeLayout(false);
		}
		#endregion

		private void avArrow1_Click(object sender, EventArgs e)
		{
			if (!odstranSiObjektyVolano)
				if (cmenu != null)
					cmenu.Show(this, new System.Drawing.Point(0,avArrow1.Bottom));
		}

		public void SaveOptionToXML(string iuid)
		{
			// jsou v podstromu workSpace\FormStorageConfiguration\forms\nazev_noveho_formu\...
			// a pak to jsou ruzne podstromy, pro ruzne ovladace podle jejich IUID
			// napr.  workSpace\FormStorageConfiguration\forms\a107\Suffix  
            string uid = iuid;
			// Stored under AvArrowButton\ plus the given key, e.g. key a107 writes
			// AvArrowButton\a107\UID.
			string path = @"AvArrowButton\" + uid;
			// zapis vybraneho sufixu
			AvClientUserConfigSingl.SetProperty(path + "\\" + "UID", this.avButton1.UID);

		}
        public void ReadOptionFromXML(string iuid)
        {
            string path = @"AvArrowButton\" + iuid;
            // Null when nothing was saved; the button is then left as it is.
            string vybranyUID = AvClientUserConfigSingl.GetProperty(path + "\\" + "UID", null);
            if (vybranyUID != null)
            {
                // cmenu must be set before this runs; the last matching visible and enabled item
                // is applied.
                foreach (AvMenuItem item in this.cmenu.MenuItems)
                {
                    if (item.UID == vybranyUID)
                        this.napchejItemDoCudlu(item);
                }
            }
        }


		private byte poradi = 0;
		[DefaultValue(true), Description("Pøedmìt je zobrazen?")]
		public byte Poradi
		{
			get{return poradi;}
			// Setting the value also refreshes the parent, if there is one.
			set{poradi = value; if (this.Parent != null) this.Parent.Refresh();}
		}


        private bool jsemVidet = true;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool JsemVidet
		{
			get{return jsemVidet;}
			set{jsemVidet = value;}
		}


        #region IButtonPodForm Members
        public void NotifyDefault(bool val)
        {
            // Also checks avButton1 for null, since teardown sets it to null.
            if (!odstranSiObjektyVolano)
                if (this.avButton1 != null)
                    this.avButton1.NotifyDefault(val);
        }

        public void PerformClick()
        {
            if (!odstranSiObjektyVolano) this.avButton1.PerformClick();
        }

        public DialogResult DialogResult
        {
            get
            {
                return this.avButton1.DialogResult;
            }
            set
            {
                this.avButton1.DialogResult = value;
            }
        }
        #endregion
    }
}
