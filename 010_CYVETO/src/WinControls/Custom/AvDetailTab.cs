using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using TransparentProxy = CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Detailova karta
	/// </summary>
	[DefaultEvent("SynchronizeEvent")]
	public class AvDetailTab : AvUserControl,IOptionToXMLParam,IKontrolaPameti,IDisposable,AvISynchronize
	{
		#region Attributes

		public AvTabControl AvTabControl1;
		/// <summary>
		/// Pokud je true,pak se nahrani na all-in zalozku provede pri prvnim zobrazeni uzivateli,ne pri prvnim zaslani synchronizeEventu. 
		/// To je vhodne,pokud na all-in zalozce je treba odchytavat EventHandlery jako anyvalidformchanged. 
		/// </summary>
		private bool prvniSynchronizaceProbehla = false;
		// Set while the tab is being disposed; handlers and Synchronize then do nothing.
		private bool limbec = false;
		/// <summary>
		/// Zda se maji taby neplnene odsychronizaci schovavat (pokud v nedostupnem pluginu zustava jako detail.obecnyDetail==true).
		/// </summary>
		private bool neschovavatNenacteneZalozky = false;
		#endregion

		public System.Windows.Forms.TabPage tabPage1;
		private SynchronizeDelegate synchronizeEvent;

		#region Dtor
		///<summary>
		/// Pri unloadu okna se nestresame s pomuckama,aby se vyvolala zbytecna a mozna nebezpecna akce.
		/// </summary>
		public override void OdstranSiObjekty()
		{
            // Setting limbec first makes every handler and Synchronize ignore further calls while
            // the control is torn down.
            limbec = true;
            // Stops Synchronize from raising the event even if limbec is later cleared.
            vyvolavejSynchronizeEvent = false;
			try
			{
				panelNicNevidim = null;
				// Handlers are detached in their own try so that a failure here still lets
				// base.OdstranSiObjekty run below.
				if (AvTabControl1 != null) AvTabControl1.SelectedIndexChanged -=new EventHandler(AvTabControl1_SelectedIndexChanged);
				this.SizeChanged -=new EventHandler(AvDetailTab_SizeChanged);
			}
			catch (Exception e)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(e);
			}
			try
			{
				base.OdstranSiObjekty(); //aby se unloadnul pripadny objekt definovany v XML
			}
			catch(Exception e)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(e);
			}
		}

		#endregion

		#region Storage

		///<summary>
		/// Ulozi pozici kurzoru
		/// </summary>
		public virtual void SaveOptionToXML(string UIDAgendy)
		{
			foreach (System.Windows.Forms.TabPage tp in AvTabControl1.TabPages)
			{
				foreach (System.Windows.Forms.Control c in tp.Controls)
				{
					if (c is CYVETO.CYVETOFramework.IOptionToXML) ((CYVETO.CYVETOFramework.IOptionToXML)c).SaveOptionToXML();
				}
			}
			// Stores the open tab under a key per UIDAgendy, so each agenda remembers its own tab.
			TransparentProxy.AvClientUserConfigSingl.SetProperty("AvMainMdiContainer\\SeznamDetail\\" + UIDAgendy + "\\SelectedTabIndex", this.AvTabControl1.SelectedIndex.ToString());
		}
		///<summary>
		/// Nacte pozici kurzoru
		/// </summary>
		public virtual void ReadOptionFromXML(string UIDAgendy)
		{
			int pom=0;
			// Restoring the tab can be turned off globally; the default "True" keeps it on when
			// the setting is missing.
			if (Convert.ToBoolean(TransparentProxy.AvClientUserConfigSingl.GetProperty("AvMainMdiContainer\\SeznamDetail\\SelectedTabIndexEnabled", "True")))
			{
				pom=Convert.ToInt32(TransparentProxy.AvClientUserConfigSingl.GetProperty("AvMainMdiContainer\\SeznamDetail\\" + UIDAgendy + "\\SelectedTabIndex", "0"));
				// An index beyond the current tabs is ignored, e.g. a saved 3 with three tabs
				// (0–2) leaves the selection as it is.
				if (AvTabControl1.TabPages.Count >= (pom+1))
					this.AvTabControl1.SelectedIndex = pom;
			}
			// Child settings are read even when tab restore is disabled; only direct children of
			// each tab page are visited.
			foreach (System.Windows.Forms.TabPage tp in AvTabControl1.TabPages)
			{
				foreach (System.Windows.Forms.Control c in tp.Controls)
				{
					if (c is CYVETO.CYVETOFramework.IOptionToXML) ((CYVETO.CYVETOFramework.IOptionToXML)c).ReadOptionFromXML();
				}
			}
		}
		#endregion

		public bool PrvniSynchronizaceProbehla
		{
			get { return this.prvniSynchronizaceProbehla; }
			set { this.prvniSynchronizaceProbehla = value; }
		}
		/// <summary>
		/// Schova aktivni tabpage,pokud je currDR == null, jinak schova panelNicNevidim a zobrazi tabpage.
		/// </summary>
		public void HideOrShowCurrentTabPage()
		{
            if (!limbec)
			{
				//schova/zobrazi tabpage v zavislosti zda je currDR == null
				Control c = null;
				// Takes the first child of the selected tab that is not the placeholder panel;
				// only that one control is hidden or shown.
				foreach (Control cTmp in AvTabControl1.SelectedTab.Controls)
					if (cTmp!=panelNicNevidim)
					{
						c = cTmp;
						break;
					}
				if (currDR==null)
				{
					// The placeholder is moved to whichever tab is selected, so it covers only the
					// current tab; Add takes it out of the previous tab.
					AvTabControl1.SelectedTab.Controls.Add(panelNicNevidim);
					panelNicNevidim.Visible=true;
					if (c!=null) c.Hide();
					panelNicNevidim.BringToFront();
				}
				else
				{
					if (c!=null) c.Show();
					panelNicNevidim.Visible=false;
				}
			}
		}

		/// <summary>
		/// Zda se maji taby neplnene odsychronizaci schovavat (obecnyDetail==true).
		/// </summary>
		public bool NeschovavatNenacteneZalozky
		{
			get
			{
				return neschovavatNenacteneZalozky;
			}
			set
			{
				neschovavatNenacteneZalozky = value;
			}
		}

		/// <summary>
		/// Switching tabs re-applies the empty-row placeholder to the new tab unless
		/// neschovavatNenacteneZalozky is set.
		/// </summary>
		private void AvTabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (!limbec)
				if (!neschovavatNenacteneZalozky) HideOrShowCurrentTabPage();
		}



		private System.ComponentModel.Container components = null;

		#region Synchronize
		private bool vyvolavejSynchronizeEvent = true;//pokud nastane trizena casti pri DeleteOneRow misto Synchronize,pak uz Synchronize zkolaboval a nema se synchronizovat.
		private DataRow currDR = null;
		private string posledniNeposleneID = "";
		private System.Data.DataRow posledniNeposleneDR = null;
		/// <summary>
		/// form is currently hidden
		/// </summary>
		private bool isHidden = true;
		public event SynchronizeDelegate SynchronizeEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				synchronizeEvent += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				synchronizeEvent -= value;
			}
		}
		/// <param name="UID">key daneho radku</param>
		/// <param name="dr">atributy daneho radku</param>
		public virtual void Synchronize(string UID, DataRow dr)
		{
            // Nothing happens without a subscriber, so currDR stays unchanged and no tab is hidden
            // until SynchronizeEvent has a handler.
            if (!limbec)
                if (vyvolavejSynchronizeEvent)
                    if (synchronizeEvent != null)
                    {
                        currDR = dr;
                        this.prvniSynchronizaceProbehla = true;
                        if (!this.neschovavatNenacteneZalozky) HideOrShowCurrentTabPage();
                        // While hidden only the latest UID and row are kept; earlier ones are
                        // overwritten and never sent.
                        if (this.isHidden == true)
                        {
                            posledniNeposleneID = UID;
                            posledniNeposleneDR = dr;
                        }
                        else
                        {
                            // The wait window is always closed in finally, even when a handler
                            // throws; the exception is passed on.
                            string idCO = CekaciOkno.NahodOkno("Probíhá načítání záložky.", (DBBool)false);
                            try
                            {
                                // Cleared before the call so a pending row is not sent again when
                                // the control is shown.
                                posledniNeposleneID = "";
                                synchronizeEvent(UID, dr);
                            }
                            catch
                            {
                                throw;
                            }
                            finally
                            {
                                CekaciOkno.ShodOkno(idCO);
                            }
                        }
                    }
		}
		/// <summary>
		/// form held in tab is currently hidden
		/// </summary>
		public bool IsHidden
		{
			get
			{
				return isHidden;
			}
			set
			{
				// Guards against a null posledniNeposleneID before its Length is read.
				if (posledniNeposleneID == null) posledniNeposleneID = "";
				//pokud se forma zase zobrazuje, je treba pouzit posledniNeposleneID 
				if (isHidden && !value && posledniNeposleneID.Length > 0)
				{
					// isHidden must become false before Synchronize, otherwise the call would only
					// store the row again.
					isHidden = value;
					Synchronize(posledniNeposleneID, posledniNeposleneDR);
					posledniNeposleneID = "";
				}
				isHidden = value;
			}
		}
		#endregion

		#region Component Designer generated code

		protected System.Windows.Forms.Panel panelNicNevidim = new System.Windows.Forms.Panel();

		public AvDetailTab()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Both visual styles use white; other styles keep the default panel colour.
			if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.CYVETO1)
				panelNicNevidim.BackColor=Color.White;
			else if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.CYVETO2)
				panelNicNevidim.BackColor=Color.White;
			panelNicNevidim.Dock=DockStyle.Fill;
			// Registers this instance under its guid; Dispose removes the same guid.
			KontrolaPameti.ZapisObjektDoTabulky(guid, "DetailTab ");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The registry entry is removed on every Dispose call, including when disposing is
			// false.
			KontrolaPameti.OdmazniObjektZTabulky(guid);
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.AvTabControl1 = new AvTabControl();
            this.AvTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(304, 174);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Detail";
            // 
            // AvTabControl1
            // 
            this.AvTabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.AvTabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabPage1});
            this.AvTabControl1.Name = "AvTabControl1";
            this.AvTabControl1.SelectedIndex = 0;
            this.AvTabControl1.Size = new System.Drawing.Size(312, 200);
            this.AvTabControl1.SelectedIndexChanged += new System.EventHandler(this.AvTabControl1_SelectedIndexChanged);
            this.AvTabControl1.TabIndex = 0;
            // 
            // AvDetailTab
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.AvTabControl1});
            this.Name = "AvDetailTab";
            this.Size = new System.Drawing.Size(336, 224);
            this.SizeChanged += new System.EventHandler(this.AvDetailTab_SizeChanged);
            this.AvTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// Field initializers run before the constructor body, so guid is set when it is
		/// registered.
		/// </summary>
		private string guid = Guid.NewGuid().ToString();
	
		private void AvDetailTab_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the tab control filling the whole control; skipped while the control is being
			// torn down.
			if (!this.limbec)
				this.AvTabControl1.Size=new Size(this.Width,this.Height);
		}
	}
}
