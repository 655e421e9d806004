using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Base for a tab-like header of a running work area; derived classes supply the controls,
	/// painting and layout, this class keeps the ID, state flags and the select and close events.
	/// </summary>
	public abstract class SpustenaAgendaBase : System.Windows.Forms.UserControl, IOdstranSiObjekty
	{
		protected System.ComponentModel.Container components = null;
		protected AvLabel lblPopisek;
		/// <summary>
		/// Delegát pro aktivaci
		/// </summary>
		private CYVETO.CYVETOFramework.StringClickDelegate selectEventHandler;
		/// <summary>
		/// Událost volaná při kliknutí na některou z agend
		/// </summary>
		public event StringClickDelegate SelectEvent{
			add	
			{
				lock(this)selectEventHandler+=value;
			}
			remove
			{
				lock(this)selectEventHandler-=value;
			}
		}
		/// <summary>
		/// ID agendy co je v popredi
		/// </summary>
		protected string id;
		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id=value;
			}
		}
		/// <summary>
		/// Obrazek s indikovanym stavem
		/// </summary>
		protected string picture;
		/// <summary>
		/// Název ikony použité v pictureBoxu agendy
		/// </summary>
		protected string Picture
		{
			get
			{
				return picture;
			}
			
			set
			{
				picture=value;
			}
		}
		/// <summary>
		/// Vrací/nastavuje text popisku pod ikonkou
		/// </summary>
		protected string Popisek
		{
			get
			{
				return lblPopisek.Text;
			}
			set
			{
				lblPopisek.Text=value;
			}
		}

		/// <summary>
		/// Pokud se má agenda zavřít, pak nejdříve spadne do některé nadřízené agendě, která na ní závisí (např. Vystavit fakturu a Nová faktura), až pak se zavře.
		/// Pokud je prázdné tak se zavře rovnou 
		/// </summary>
		protected string idNadrizenaAgenda;
		/// <summary>
		/// Vrací/nastavuje ID agendy, do které má být vrácen focus při zavření agendy
		/// </summary>
		public string IDNadrizenaAgenda
		{
			get
			{
				return idNadrizenaAgenda;
			}
			set
			{
				idNadrizenaAgenda=value;
			}
		}
		protected bool largeIcon=true;
		public bool LargeIcon
		{
			get
			{
				return largeIcon;
			}
			set
			{
				largeIcon=value;
			}
		}
		/// <summary>
		/// Vrací šířku, jaký by uživatel chtěl mít agendu pro správný vzhled
		/// </summary>
		/// <param name="standartWidth"></param>
		/// <returns></returns>
		public virtual int VratPreferovanouSirku(int standartWidth)
		{
			return standartWidth;
		}
		/// <summary>
		/// Nastaví základní grafické vlastnosti pro všechny agendy + inicializuje composenty
		/// </summary>
		protected virtual void myInitializeComponent(bool createMenu)
		{
			lblPopisek.BackColor=System.Drawing.Color.Transparent;
			if(createMenu)
			{
				//context menu
				AvContextMenu cm=new AvContextMenu(new AvMenuItem[]
												  {new AvMenuItem("&Zavřít agendu",new EventHandler(zavritAgenduE))});
				this.ContextMenuStrip=cm;
			}
			RefreshniSiVelikost();
		}
		protected bool odstranSiObjektyVolano=false;
		public bool OdstranSiObjektyVolano
		{
			get
			{
				return odstranSiObjektyVolano;
			}
		}
		/// <summary>
		/// Sets the flag first so handlers and setters that check it stop touching controls; each
		/// step has its own try so one failure does not skip the rest.
		/// </summary>
		public virtual void OdstranSiObjekty()
		{
			odstranSiObjektyVolano=true;
			System.Exception ex;
			try
			{
				//slouzi k odstraneni objektu aby je bylo mozne uvolnit z pameti
				KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(this);
			}
			catch(Exception exceptionn)
			{
				ex=exceptionn;
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
			try
			{
				lblPopisek.MouseUp-=new MouseEventHandler(object_MouseUp);
				lblPopisek.MouseEnter-=new System.EventHandler(SpustenaAgenda_MouseEnter);
				lblPopisek.MouseLeave-=new System.EventHandler(SpustenaAgenda_MouseLeave);
			}
			catch(Exception exceptionn)
			{
				ex=exceptionn;
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}

			// After this line lblPopisek is null, so any code that runs later without checking
			// odstranSiObjektyVolano throws NullReferenceException.
			lblPopisek=null;

			try
			{
				if(this.ContextMenuStrip!=null)
				{
					this.ContextMenuStrip.Items.Clear();
					this.ContextMenuStrip=null;
				}
			}
			catch(Exception exceptionn)
			{
				ex=exceptionn;
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
			
			// Handles the older ContextMenu separately from ContextMenuStrip, since a control can
			// carry either.
			try
			{
				if(this.ContextMenu!=null)
				{
					KontrolaPameti.ProjedMenuItemsAVyhazejJe(this.ContextMenu.MenuItems);
					this.ContextMenu=null;
				}
				
			}
			catch(Exception exceptionn)
			{
				ex=exceptionn;
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
		}
		/// <summary>
		/// Delegát pro zavření agendy při tlačítku
		/// </summary>
		private System.EventHandler zavriMeHandler;
		/// <summary>
		/// Událost volaná při zavření agendy
		/// </summary>	
		public event System.EventHandler ZavriMe{
			add	
			{
				lock(this)zavriMeHandler+=value;
			}
			remove
			{
				lock(this)zavriMeHandler-=value;
			}
		}
		/// <summary>
		/// Zavře agendu - nemela by se volat bez kliku uzivatele, aby se odeslal SelectEvent
		/// </summary>
		protected void zavritAgendu()
		{
			// Passes the ID string as sender, so ZavriMe subscribers must read the sender as a
			// string, not as this control.
			if(zavriMeHandler!=null)
				zavriMeHandler(this.id,new System.EventArgs());
		}
		private void zavritAgenduE(object sender,System.EventArgs e)	
		{	
			zavritAgendu();
		}
		protected bool selected=false;
		/// <summary>
		/// vrací TRUE, pokud je agenda právě aktivovaná
		/// </summary>
		public virtual bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected=value;
			}
		}
		/// <summary>
		/// Nastaví focus na prvni prvek v agende
		/// </summary>
		public virtual void SetFocusNaCudl()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		protected DockStyle zarovnaniSeznamuSpustenychAgend=DockStyle.Left;

		public void NastavSmerGradientu(DockStyle zarovnaniSeznamuSpustenychAgend)
		{
			this.zarovnaniSeznamuSpustenychAgend=zarovnaniSeznamuSpustenychAgend;
		}
		protected void SpustenaAgenda_SizeChanged(object sender, System.EventArgs e)
		{
			RefreshniSiVelikost();
		}
		/// <summary>
		/// Upraví pozici komponent podle délky textu labelu a velikosti this 
		/// </summary>
		public virtual void RefreshniSiVelikost()
		{

		}

		protected bool jenNaLeve=false;
		/// <summary>
		/// Pokud je zvykem jednoklik pouze na lblPopisek a picture
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void object_MouseUp(object sender, MouseEventArgs e)
		{
			// When jenNaLeve is true only the left button selects; otherwise any button, including
			// right-click for the context menu, raises SelectEvent.
			if(jenNaLeve)
			{
				if(e.Button==MouseButtons.Left)
					if(selectEventHandler!=null)
						selectEventHandler(ID);
			}
			else
				if(selectEventHandler!=null)
					selectEventHandler(ID);
		}

		protected void SpustenaAgenda_MouseEnter(object sender, System.EventArgs e)
		{
			changeStatusOfButton(true);
		}

		protected void SpustenaAgenda_MouseLeave(object sender, System.EventArgs e)
		{
			changeStatusOfButton(false);
		}
		/// <summary>
		/// Zmeni vzhled labelu na dane agendy, bud je aktivni
		/// </summary>
		/// <param name="up"></param>
		protected virtual void changeStatusOfButton(bool up)
		{
		}
		/// <summary>
		/// Starts true, so a new header shows the loading strip until
		/// NastavProbihaSestaveniAgendy(false) is called.
		/// </summary>
		protected bool probihaSestaveniAgendy=true;
		/// <summary>
		/// Předá informaci, jestli probíhá sestavování agendy
		/// </summary>
		/// <param name="probiha"></param>
		public virtual void NastavProbihaSestaveniAgendy(bool probiha)
		{
			// Ignored after OdstranSiObjekty and when the value is unchanged, so repeated calls
			// cost no repaint.
			if(!odstranSiObjektyVolano)
				if(probihaSestaveniAgendy!=probiha)
				{
					this.probihaSestaveniAgendy=probiha;
					// While data loading is also active the strip stays visible either way, so the
					// repaint is skipped.
					if(!probihaNacitaniDat)
						this.Refresh();
				}
		}
		protected bool probihaNacitaniDat=false;
		/// <summary>
		/// Předá informaci, jestli probíhá načítaní dat v pozadí
		/// </summary>
		public virtual void NastavProbihaNacitaniDat(bool probihaNacitaniDat)
		{
			// Repaints on every change, because the strip is drawn when either flag is set.
			if(!odstranSiObjektyVolano)
				if(this.probihaNacitaniDat!=probihaNacitaniDat)
				{
					this.probihaNacitaniDat=probihaNacitaniDat;
					this.Refresh();
				}
		}
	}
}
