/*
 * Hosts one agenda's list control and an optional detail control in a single user control, split
 * by a movable splitter, with a heading panel, a button column and a status bar. Callers add the
 * list with AddToSeznam, build the detail lazily through SestavDetail or add it with AddToDetail,
 * and turn an AvSeznamMenu into main-menu, context-menu, button and toolbar entries with
 * AddToGridMenu. Each registered object is kept in one Hashtable keyed by the agenda UID plus a
 * one-letter suffix, and click and enable requests are routed back through that table. Layout
 * choices are read from and saved to the per-user client configuration, and OdstranSiObjekty
 * raises a flag that turns most members into no-ops.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using System.Reflection;
using System.Resources;
using Cursors=System.Windows.Forms.Cursors;
using CYVETO.WinControls.Utils.InvokeDelegates;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Summary description for AvFramesSeznamDetail.
	/// </summary>
	public class AvFramesSeznamDetail : CYVETO.WinControls.Basic.AvUserControl, CYVETO.CYVETOFramework.IOptionToXML, CYVETO.CYVETOFramework.IOdstranSiObjekty
	{
		/// <summary>
		/// Form that takes back and gives back this control's main-menu item in RemoveMenu and
		/// SwitchTo; it is needed whenever a menu item has been registered.
		/// </summary>
		public CYVETO.WinControls.Interfaces.IFormProAgendu thisform;

		private Basic.AvSplitter splitter1;
		private Basic.AvPanel SeznamPanel;
		private Basic.AvPanel DetailPanel;
		private panelProNadpis panelNadpis;
		public  CYVETO.WinControls.Custom.AvButtonGroup AvButtonGroup1;
		public  CYVETO.WinControls.Basic.AvStatusBar statusBar;
		private Basic.AvSplitter SplitterAvButtonGroup1;
		/// <summary>
		/// Agenda UID; it prefixes every key of TabulkaObjektu and, unless UIDXML is set, names the
		/// configuration node.
		/// </summary>
		private string uid;
		/// <summary>
		/// Agenda kept while its detail build is postponed because the detail is hidden, so
		/// DetailShow can build it later; cleared once the detail is built.
		/// </summary>
		private PraAgenda agenda;
		private Control controlProAddToToolbar;
		/// <summary>
		/// Set first thing by OdstranSiObjekty; while true, nearly every member returns without
		/// doing anything.
		/// </summary>
		private bool odstranSiObjektyVolano=false;
		private bool jeSchovanyNadpis=false;
		private bool jeToSeznamSCudly=true;
		/// <summary>
		/// Key is UID plus a suffix: "S" list control, "D" detail control, "O" AvSeznamMenu, "M"
		/// main-menu item, "C" context menu, "T" toolbar. Hashtable.Add throws on a key already
		/// present, so each UID registers each part once; only the toolbar checks first.
		/// </summary>
		private Hashtable TabulkaObjektu = new Hashtable();

		private CYVETO.CYVETOFramework.AvSeznamMenu.ClickDelegate endButtonClick;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public enum DetailLocation {Top, Bottom, Right, Left}
		private string uidXML=null;
		private string nadpisNadAgendou=null;
		/// <summary>
		/// detailIsHidden is the current state; detailIsShowed is the preference written to the
		/// configuration, which DetailShow leaves alone when its second argument is false.
		/// </summary>
		private bool detailIsHidden = false;
		private bool detailIsShowed = true;
		/// <summary>
		/// True right after settings are read; it stops the first UmistiDetail from overwriting the
		/// stored size with the panel's designer size.
		/// </summary>
		private bool pannaUmDet=true;
		private DetailLocation umisteniDetailu = DetailLocation.Bottom;
		private string probihaNacitaniDatText=null;
		private string probihaZpracovaniDatText=null;
		private bool agendaJeHotova=true;
		public enum HasDetailEnum {Vytvoren, Nevytvoren, Neni}
		/// <summary>
		/// Neni: no detail; Nevytvoren: build postponed because the detail was hidden; Vytvoren:
		/// detail control added to DetailPanel.
		/// </summary>
		private HasDetailEnum hasDetail = HasDetailEnum.Neni;
		/// <summary>
		/// Fallback height for top or bottom placement; replaced by the detail control's height
		/// plus 25 when one is added.
		/// </summary>
		private int defaultDetailHeight = 250;
		/// <summary>
		/// True while nastavEnableMenu runs, which lets SetEnableOnMenuItem act even while loading
		/// or processing is in progress.
		/// </summary>
		private bool nastavujuZevnitr=false;
		/// <summary>
		/// Remembered detail width and height in pixels; 0 means nothing stored, and UmistiDetail
		/// then falls back to a default.
		/// </summary>
		private int xmlCSirkaDetailu = 0;
		private int xmlCVyskaDetailu = 0;
		/// <summary>
		/// Button column width from the configuration, applied once by AddToGridMenu; -1 means
		/// none.
		/// </summary>
		private int xmlCAvButtonGroup1Width=-1;
		private string xmlCUmisteniDetailu=null;
		/// <summary>
		/// Lets ReadOptionFromXML skip reading again what the UID setter has already read.
		/// </summary>
		private bool uzProbehXMLBefore = false;

		/// <summary>
		/// Starts invisible and with the heading hidden; the heading appears only when
		/// NadpisNadAgendou is set or JeSchovanyNadpis is cleared. The button group is given a
		/// reference to its splitter.
		/// </summary>
		public AvFramesSeznamDetail()
		{
			Visible=false;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			panelNadpis.Hide();
			
			nastavSiXPStyle();
			
			SeznamPanel.BringToFront();

			AvButtonGroup1.OdkazNaSplitter = SplitterAvButtonGroup1;
		}

		/// <summary>
		/// Odstraní odkud se dá z paměti
		/// </summary>
		public void OdstranSeZPameti()
		{
			KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(this);
		}
		
		/// <summary>
		/// Odstraní pokud se dá objekty, které nejsou sytémové
		/// </summary>
		public void OdstranSiObjekty()
		{
			// The flag is raised before teardown so that events fired while controls are disposed
			// find every guarded handler inert.
			odstranSiObjektyVolano=true;
			
			// Each step sits in its own try so that one failure does not skip the rest; errors are
			// passed to CYVETOErrors.UserErrorsDeveloperOnly.
			try{
				panelNadpis.CloseClick -= new EventHandler(btnClose_Click);
				try{panelNadpis.Dock = DockStyle.None;}
				catch{}
				panelNadpis.Dispose();
			}catch(Exception err){CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(err);}
			
			try{
				panelNadpis = null;
				AvButtonGroup1.OdkazNaSplitter = null;
				StatusBar = null;
			}catch(Exception err){CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(err);}

			// Breaks the list's back-reference to this frame and detaches the loading-state
			// handler hooked in AddToSeznam.
			try{
				if (TabulkaObjektu.ContainsKey(UID+"S"))
				{
					object o= TabulkaObjektu[(UID+"S")];
					if (o is ISeznamSCudlySeVsemaVlastnostmaWin) ((ISeznamSCudlySeVsemaVlastnostmaWin)o).MainFrame=null;
					if (o is AvTreeViewSCudly) ((AvTreeViewSCudly)o).MainFrame=null;
					if (o is ISeznamSCudlySeVsemaVlastnostmaWin) ((ISeznamSCudlySeVsemaVlastnostmaWin)o).ProbihaNacitaniDatEvent -= new ProbihaNacitaniDatDelegate(AvFramesSeznamDetail_ProbihaNacitaniDatEvent);
				}
			}catch(Exception err){CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(err);}
		}
		
		public bool OdstranSiObjektyVolano
		{
			get{return odstranSiObjektyVolano;}
		}

		public bool JeSchovanyNadpis
		{
			get
			{
				// When the application disables agenda headings, the getter reports hidden
				// whatever the stored flag says, and the setter ignores every value.
				if (!CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.NadpisNadAgendouPovolen) jeSchovanyNadpis=true;
				return jeSchovanyNadpis;
			}
			set
			{	
				if (CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.NadpisNadAgendouPovolen)
					if (!odstranSiObjektyVolano)
					{
						if (value==true)
						{
							panelNadpis.Hide();
							jeSchovanyNadpis = true;
						}
						else
						{
							panelNadpis.Show();
							jeSchovanyNadpis = false;
						}
					}
			}
		}

		public bool SeznamJeAvSeznamSCudly
		{
			get
			{return jeToSeznamSCudly;}
		}

		public DBBool JeSchovanyGrupovani
		{
			get
			{
				// A null DBBool means not applicable: the list has no buttons, is missing, or has
				// grouping off. Otherwise true means the group panel is hidden.
				DBBool retval=(DBBool)(string)null;
				if (jeToSeznamSCudly && TabulkaObjektu[UID+"S"]!=null)
				{
					ISeznamSCudlySeVsemaVlastnostma seznamSCudly =(ISeznamSCudlySeVsemaVlastnostma)TabulkaObjektu[UID+"S"];
					if (seznamSCudly.GroupingEnabled) retval=(DBBool)!seznamSCudly.GroupPanelShow;
				}
				return retval;
			}
			set
			{
				// A null value changes nothing; any other value is inverted into GroupPanelShow.
				if (!odstranSiObjektyVolano)
					if (!value.IsNull)
						if (jeToSeznamSCudly && TabulkaObjektu[UID+"S"]!=null)
						{
							ISeznamSCudlySeVsemaVlastnostma seznamSCudly =(ISeznamSCudlySeVsemaVlastnostma)TabulkaObjektu[UID+"S"];
							if (seznamSCudly.GroupingEnabled) seznamSCudly.GroupPanelShow = !value.ToBoolean();
						}
			}
		}

		public AvStatusBar StatusBar
		{
			get{return statusBar;}
			set{statusBar = value;}
		}

		public string UIDXML
		{
			get {return uidXML;}
			set {uidXML=value;}
		}

		public string UID
		{
			get{return uid;}
			// Setting the UID at run time reads the layout settings at once, so UIDXML must
			// already be set if it is to choose the configuration node.
			set
			{
				uid=value;
				if (NotDesignMode)
					ReadOptionFromXMLBefore();
			}
		}

		[DefaultValue(null)]
		public string NadpisNadAgendou
		{
			get{return nadpisNadAgendou;}
			// Setting a heading text also shows the heading panel.
			set
			{
				if (!odstranSiObjektyVolano)
				{
					nadpisNadAgendou=value;
					panelNadpis.NadpisNadAgendou = nadpisNadAgendou;
					JeSchovanyNadpis=false;
				}
			}
		}

		/// <summary>
		/// Returns the AvSeznamMenu registered by AddToGridMenu under this UID, or null when there
		/// is none.
		/// </summary>
		public CYVETO.CYVETOFramework.AvSeznamMenu GetAvMenu(string uid)
		{
			return (CYVETO.CYVETOFramework.AvSeznamMenu)TabulkaObjektu[uid+"O"];
		}

		public bool DetailIsHidden
		{
			get{return detailIsHidden;}
		}

		public void SetDetailHeight(int heig)
		{
			DetailPanel.Height = heig;
		}

		public void DetailShow(bool show)
		{
			DetailShow(show, true);
		}
		/// <summary>
		/// detailIsHidden equal to show means the request changes the state, for example hidden
		/// (true) with show true. A detail postponed by sestavDetail is built now with sestavVzdy
		/// true; otherwise detailShow toggles the panels. When nothing changes, only the saved
		/// preference is updated, and only when priZavreniAgUlozitTentoStav is true.
		/// </summary>
		public void DetailShow(bool show, bool priZavreniAgUlozitTentoStav)
		{
			if (!odstranSiObjektyVolano)
			{
				if (detailIsHidden==show)
				{
					if (hasDetail == HasDetailEnum.Nevytvoren) 
					{
						detailIsHidden = !show;
						sestavDetail(agenda, true, priZavreniAgUlozitTentoStav);
					}
					else
						detailShow(show, priZavreniAgUlozitTentoStav);
				}
				else
				{
					if (priZavreniAgUlozitTentoStav) detailIsShowed=show;
				}
			}
		}
		
		/// <summary>
		/// Shows the splitter and panel only for a built detail, after docking it again in its
		/// current position; every other case hides them. A detail implementing AvISynchronize is
		/// told its hidden state, and on show the list is asked to show its selected row.
		/// </summary>
		private void detailShow(bool show, bool priZavreniAgUlozitTentoStav)
		{
			if (!odstranSiObjektyVolano)
			{
				if (hasDetail != HasDetailEnum.Neni)
				{
					detailIsHidden=!show;
					if (priZavreniAgUlozitTentoStav) detailIsShowed=show;
					if (show && hasDetail == HasDetailEnum.Vytvoren)
					{
						// Passing true applies docking and size again even though the position has
						// not changed.
						UmistiDetail(umisteniDetailu,true);
						Utils.Utils.AvApplicationDoEvents();
						splitter1.Show();
						DetailPanel.Show();
						Utils.Utils.AvApplicationDoEvents();
					}
					else
					{
						Utils.Utils.AvApplicationDoEvents();
						DetailPanel.Hide();
						splitter1.Hide();
						Utils.Utils.AvApplicationDoEvents();
					}
				}
				if (hasDetail == HasDetailEnum.Vytvoren )
				{
					object o =TabulkaObjektu[UID+"D"];
					if (o is AvISynchronize) ((AvISynchronize)o).IsHidden=!show;
				}
				if (show)
				{
					object seznam = TabulkaObjektu[(UID+"S")];
					if (seznam is ISeznamSCudlySeVsemaVlastnostma) ((ISeznamSCudlySeVsemaVlastnostma)seznam).ShowSelectedRow();
				}
			}
		}

		public void UmistiDetail(DetailLocation kam)
		{
			UmistiDetail(kam,false);
		}

		/// <summary>
		/// Acts only on a built detail, and only when the position changes unless vzdy is true.
		/// Layout is suspended for the whole re-dock.
		/// </summary>
		public void UmistiDetail(DetailLocation kam, bool vzdy)
		{
			if (!odstranSiObjektyVolano)
				if ((kam!=umisteniDetailu || vzdy) && hasDetail==HasDetailEnum.Vytvoren)
				{
					SuspendLayout();
					// Before docking again, the size the current docking exposes is saved: leaving
					// a side dock stores the width, staying at top or bottom stores the height,
					// except on the first placement after reading settings, when pannaUmDet keeps
					// the stored value.
					switch (kam)
					{
						case DetailLocation.Top:
						case DetailLocation.Bottom:
							if (DetailPanel.Dock!=DockStyle.Top && DetailPanel.Dock!=DockStyle.Bottom) xmlCSirkaDetailu = DetailPanel.Width; else {if (!pannaUmDet) xmlCVyskaDetailu = DetailPanel.Height;}
							break;
						case DetailLocation.Left:
						case DetailLocation.Right:
							if (DetailPanel.Dock!=DockStyle.Left && DetailPanel.Dock!=DockStyle.Right) xmlCVyskaDetailu = DetailPanel.Height; else {if (!pannaUmDet) xmlCSirkaDetailu = DetailPanel.Width;}
							break;
					}
					
					umisteniDetailu = kam;

					panelNadpis.Dock=DockStyle.Top;
						
					switch(kam)
					{
						case DetailLocation.Top:
							DetailPanel.Dock = DockStyle.Top;
							splitter1.Dock = DockStyle.Top;
							SeznamPanel.Dock = DockStyle.Fill;
							// Keeps at least 150 px for the list: with a 400 px frame a stored
							// height of 300 becomes 250, while a stored 0 passes the check and is
							// then replaced by defaultDetailHeight.
							if (xmlCVyskaDetailu+150<this.Height) {} else xmlCVyskaDetailu = this.Height-150;
							if (xmlCVyskaDetailu<1) xmlCVyskaDetailu = defaultDetailHeight;
							DetailPanel.Height = xmlCVyskaDetailu;
							break;
						case DetailLocation.Bottom:
							DetailPanel.Dock = DockStyle.Bottom;
							splitter1.Dock = DockStyle.Bottom;
							SeznamPanel.Dock = DockStyle.Fill;
							if (xmlCVyskaDetailu+150<this.Height) {} else xmlCVyskaDetailu = this.Height-150;
							if (xmlCVyskaDetailu<1) xmlCVyskaDetailu = defaultDetailHeight;
							DetailPanel.Height = xmlCVyskaDetailu;
							break;
						case DetailLocation.Left:
							DetailPanel.Dock = DockStyle.Left;
							splitter1.Dock = DockStyle.Left;
							SeznamPanel.Dock = DockStyle.Fill;
							// Same rule for width with a 110 px margin: a 600 px frame turns 550
							// into 490, and a frame under 111 px gives a value below 1, which is
							// replaced by 250.
							if (xmlCSirkaDetailu+110<this.Width) {} else xmlCSirkaDetailu = this.Width-110;
							if (xmlCSirkaDetailu<1) xmlCSirkaDetailu = 250;
							DetailPanel.Width = xmlCSirkaDetailu;
							break;
						case DetailLocation.Right:
							DetailPanel.Dock = DockStyle.Right;
							splitter1.Dock = DockStyle.Right;
							SeznamPanel.Dock = DockStyle.Fill;
							if (xmlCSirkaDetailu+110<this.Width) {} else xmlCSirkaDetailu = this.Width-110;
							if (xmlCSirkaDetailu<1) xmlCSirkaDetailu = 250;
							DetailPanel.Width = xmlCSirkaDetailu;
							break;
					}

					pannaUmDet=false;
					// Bringing detail, splitter and list to the front in this order leaves the
					// filling list frontmost, so it takes the space the docked panel and splitter
					// leave.
					DetailPanel.BringToFront();
					splitter1.BringToFront();
					SeznamPanel.BringToFront();
					ResumeLayout(true);
				}
		}

		/// <summary>
		/// The panel is hidden while the list is inserted and shown again at the end; an exception,
		/// such as a duplicate UID rejected by Hashtable.Add, is reported and leaves the panel
		/// hidden.
		/// </summary>
		public void AddToSeznam(Control o, string UID)
		{
			if (!odstranSiObjektyVolano)
			{
				AvTrace.WriteToTrace("Begin AddToSeznam", this, Session.Current.ID.ToString());
				try
				{
					SeznamPanel.Visible=false;

					TabulkaObjektu.Add(UID+"S",o);
					if (o is ISeznamSCudlySeVsemaVlastnostmaWin)
					{
						// Only lists implementing ISeznamSCudlySeVsemaVlastnostmaWin count as
						// lists with buttons, which JeSchovanyGrupovani requires.
						jeToSeznamSCudly=true;
						((ISeznamSCudlySeVsemaVlastnostmaWin)o).MainFrame=this;
					}
					else jeToSeznamSCudly = false;
					if (o is AvTreeViewSCudly) ((AvTreeViewSCudly)o).MainFrame=this;
					if (o is IDataGridProAgendu) ((IDataGridProAgendu)o).UID = UID;
					if (o is ISeznamSCudlySeVsemaVlastnostma)
					{
						((ISeznamSCudlySeVsemaVlastnostma)o).ProbihaNacitaniDatEvent += new ProbihaNacitaniDatDelegate(AvFramesSeznamDetail_ProbihaNacitaniDatEvent);
						// Calls the handler once with the list's current loading state, so the
						// heading and cursor match it before the first event arrives.
						AvFramesSeznamDetail_ProbihaNacitaniDatEvent(null, ((ISeznamSCudly)o).ProbihaNacitaniDat, null);
					}

					o.Dock = DockStyle.Fill;
					SeznamPanel.Controls.Add(o);
					o.BringToFront();

					SeznamPanel.Visible=true;
				}catch(Exception err)
				{
					CYVETOErrors.UserErrors(err);
				}
				AvTrace.WriteToTrace("End AddToSeznam", this, Session.Current.ID.ToString());
			}
		}

		/// <summary>
		/// A null or empty text while loading is replaced by a default message, and finishing
		/// clears the text; the heading is then refreshed with cursor and menu updates included.
		/// </summary>
		private void AvFramesSeznamDetail_ProbihaNacitaniDatEvent(string uid, bool probihaNacitaniDat, string text)
		{
			if (!odstranSiObjektyVolano)
			{
				if (probihaNacitaniDat) 
				{
					if (text==null || text=="") probihaNacitaniDatText="probíhá načítání dat agendy";
					else probihaNacitaniDatText=text;
				}
				else 
				{
					probihaNacitaniDatText=null;
				}
				nastavNacZpracDat(true);
			}
		}

		public void NastavProbihaZpracovaniDat(bool probihaZpracovaniDat, string text, bool zvyraznitTextAOstatni)
		{
			if (!odstranSiObjektyVolano)
			{
				if (probihaZpracovaniDat) 
				{
					if (text==null || text=="") probihaZpracovaniDatText="probíhá zpracování dat agendy";
					else probihaZpracovaniDatText=text;
				}
				else 
				{
					probihaZpracovaniDatText=null;
				}
				nastavNacZpracDat(zvyraznitTextAOstatni);
			}
		}

		/// <summary>
		/// Processing text wins over loading text when both are set, and no text at all clears the
		/// busy indicator. Cursor and menu enabling are refreshed only when zvyraznitTextAOstatni
		/// is true.
		/// </summary>
		private void nastavNacZpracDat(bool zvyraznitTextAOstatni)
		{
			if (!odstranSiObjektyVolano)
				try
				{
					if (zvyraznitTextAOstatni) NastavCursor();
					string textProNadpis=null;
					if (probihaNacitaniDatText!=null) textProNadpis=probihaNacitaniDatText;
					if (probihaZpracovaniDatText!=null) textProNadpis=probihaZpracovaniDatText;
					panelNadpis.NastavProbihaNacitani(!(textProNadpis==null), textProNadpis, zvyraznitTextAOstatni);
					if (zvyraznitTextAOstatni) nastavEnableMenu();
				}catch(Exception err){CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(err);}
		}

		/// <summary>
		/// Does nothing before the window handle exists; otherwise runs NastavCursorVlakno through
		/// AvInvoke.
		/// </summary>
		public void NastavCursor()
		{
			if (IsHandleCreated)
			{
				AvInvoke(new Utils.InvokeDelegates.EmptyDelegate(NastavCursorVlakno));
			}
		}

		/// <summary>
		/// WaitCursor while the agenda is still being built, AppStarting while data is loading or
		/// being processed, Default otherwise; the chosen cursor is copied to both panels and to
		/// the list.
		/// </summary>
		public void NastavCursorVlakno()
		{
			if (!odstranSiObjektyVolano)
			{
				if (agendaJeHotova)
				{
					if (probihaNacitaniDatText!=null || probihaZpracovaniDatText!=null) 
						this.Cursor = Cursors.AppStarting;
					else 
						this.Cursor = Cursors.Default;
				}
				else
					this.Cursor = Cursors.WaitCursor;
				if (DetailPanel!=null) DetailPanel.Cursor = this.Cursor;
				if (SeznamPanel!=null) SeznamPanel.Cursor = this.Cursor;
				if (TabulkaObjektu.ContainsKey(UID+"S"))
				{
					object o =TabulkaObjektu[UID+"S"];
					if (o!=null && o is ISeznamSCudly) ((Control)o).Cursor = Cursor;
				}
			}
		}

		/// <summary>
		/// Marks the agenda as being built or finished on the heading and refreshes the cursor.
		/// </summary>
		public void AgendaJeHotova(bool hotova)
		{
			if (!odstranSiObjektyVolano)
			{
				panelNadpis.NastavProbihaSestaveniAgendy(!hotova);
				agendaJeHotova=hotova;
				NastavCursor();
			}
		}

		/// <summary>
		/// Requests disabling of every direct entry of this agenda's main-menu item while loading
		/// or processing runs, and enabling when idle. It goes through SetEnableOnMenuItem so menu,
		/// context menu, toolbar and buttons change together; nastavujuZevnitr is raised for the
		/// duration and reset in finally.
		/// </summary>
		private void nastavEnableMenu()
		{
			if (!odstranSiObjektyVolano)
			{
			nastavujuZevnitr=true;
			try
			{
				AvMenuItem avm=null;
				if (TabulkaObjektu.ContainsKey(uid+"M")) avm = (AvMenuItem)TabulkaObjektu[uid+"M"];
				if (probihaNacitaniDatText!=null || probihaZpracovaniDatText!=null)
				{
					if(avm!=null)
						foreach (object o in avm.MenuItems)
						{
							AvMenuItem mi=o as AvMenuItem;
							if (mi!=null) SetEnableOnMenuItem(uid, mi.UID, false);
						}
				}
				else
				{
					if(avm!=null)
						foreach (object o in avm.MenuItems)
						{
							AvMenuItem mi=o as AvMenuItem;
							if (mi!=null) SetEnableOnMenuItem(uid, mi.UID, true);
						}
				}
			}
			catch(Exception err){CYVETOErrors.UserErrors(err);}
			finally{nastavujuZevnitr=false;}
		}
		}

		public void SestavDetail(PraAgenda agenda, bool sestavVzdy)
		{
			if (!odstranSiObjektyVolano) sestavDetail(agenda,sestavVzdy, true);
		}
		/// <summary>
		/// With the detail hidden and sestavVzdy false the build is postponed: the agenda is kept
		/// and hasDetail becomes Nevytvoren. Otherwise the agenda builds its detail, which reads
		/// its stored options and is docked through addToDetail; a null detail marks the frame as
		/// having no detail and as hidden.
		/// </summary>
		private void sestavDetail(PraAgenda agenda, bool sestavVzdy, bool priZavreniAgUlozitTentoStav)
		{
			if (!odstranSiObjektyVolano)
			{
				AvTrace.WriteToTrace("Begin AvFramesSeznamDetail.SestavDetail, agenda: "+agenda.ID, this, Session.Current.ID.ToString());
				try
				{
					if (detailIsHidden && !sestavVzdy) 
					{
						hasDetail = HasDetailEnum.Nevytvoren;
						this.agenda = agenda;
					}
					else
					{
						AvTrace.WriteToTrace("Begin agenda.SestavDetail(), agenda: "+agenda.ID, this, Session.Current.ID.ToString());
						agenda.Detail = agenda.SestavDetail();
						AvTrace.WriteToTrace("End agenda.SestavDetail(), agenda: "+agenda.ID, this, Session.Current.ID.ToString());
						Utils.Utils.AvApplicationDoEvents();
						if (agenda.Detail is AvDetailTab) ((AvDetailTab)agenda.Detail).HideOrShowCurrentTabPage();
						
						if(agenda.Detail != null)
						{
							if (agenda.Detail is IOptionToXML) ((IOptionToXML)agenda.Detail).ReadOptionFromXML();
							if (agenda.Detail is IOptionToXMLParam) ((IOptionToXMLParam)agenda.Detail).ReadOptionFromXML(agenda.IDForXML);
							Utils.Utils.AvApplicationDoEvents();
							addToDetail(agenda.Detail, agenda.ID, priZavreniAgUlozitTentoStav);
							Utils.Utils.AvApplicationDoEvents();
							object seznam=TabulkaObjektu[(UID+"S")];
							// The first synchronization happens here only for a fully built agenda
							// whose detail has not synchronized yet; it passes the list's current
							// row ID, or nulls when there is no row or the ID column is null or
							// DBNull.
							if (agenda.AgendaJeHotovaSestavena && agenda.Detail is AvISynchronize
								&& seznam is ISeznamSCudly)
							{
								if (!((AvISynchronize)agenda.Detail).PrvniSynchronizaceProbehla)
								{
									DataRow dr = ((ISeznamProMenu)(ISeznamSCudly)seznam).CurrentDataRow;
									if (dr!=null && dr[((ISeznamSCudly)seznam).IDIdentifier] !=null
										&& dr[((ISeznamSCudly)seznam).IDIdentifier]!=DBNull.Value)
										((AvISynchronize)agenda.Detail).Synchronize(dr[((ISeznamSCudly)seznam).IDIdentifier].ToString(), dr);
									else
									{
										((AvISynchronize)agenda.Detail).Synchronize(null, null);
									}
								}
							}
							// The kept agenda is no longer needed once the detail exists.
							this.agenda=null;
						}
						else
						{
							detailIsHidden=true;
							detailIsShowed = false;
							hasDetail = HasDetailEnum.Neni;
						}
					}
				}catch(Exception err)
				{CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);}
				AvTrace.WriteToTrace("End AvFramesSeznamDetail.SestavDetail, "+hasDetail.ToString()+", agenda: "+agenda.ID, this, Session.Current.ID.ToString());
			}
		}
		
		public HasDetailEnum HasDetail
		{
			get{return hasDetail;}
		}

		public void AddToDetail(Control o, string UID)
		{
			if (!odstranSiObjektyVolano) addToDetail(o,UID,true);
		}
		/// <summary>
		/// Panel height and fallback height become the control's height plus 25, so 200 gives 225.
		/// The detail is then shown or hidden according to detailIsHidden.
		/// </summary>
		private void addToDetail(Control o, string UID, bool priZavreniAgUlozitTentoStav)
		{
			if (!odstranSiObjektyVolano)
			{
				AvTrace.WriteToTrace("Begin AddToDetail", this, Session.Current.ID.ToString());
				TabulkaObjektu.Add(UID+"D",o);
				DetailPanel.Height = o.Height+25;
				defaultDetailHeight = o.Height+25;
				o.Dock = DockStyle.Fill;
				DetailPanel.Controls.Add(o);
				o.BringToFront();
				hasDetail=HasDetailEnum.Vytvoren;
				detailShow(!detailIsHidden, priZavreniAgUlozitTentoStav);
				AvTrace.WriteToTrace("End AddToDetail", this, Session.Current.ID.ToString());
			}
		}

		/// <summary>
		/// The context menu goes to every control in the list panel except the button group, or to
		/// the panel itself when it has no child controls.
		/// </summary>
		private void AddToPopupMenu(AvContextMenu cmenu, string UID)
		{
			if (!odstranSiObjektyVolano)
			{
				TabulkaObjektu.Add(UID+"C",cmenu);
				if (SeznamPanel.Controls.Count>0)
				{
					foreach (Control o in SeznamPanel.Controls)
						if (o!=this.AvButtonGroup1) o.ContextMenuStrip = cmenu;
				}
				else
					SeznamPanel.ContextMenuStrip = cmenu;
			}
		}
		
		private void AddToMenu(AvMenuItem menu, string UID)
		{
			if (!odstranSiObjektyVolano) TabulkaObjektu.Add(UID+"M",menu);
		}

		public Control ControlProAddToToolbar
		{
			get{return controlProAddToToolbar;}
			set{controlProAddToToolbar = value;}
		}
		/// <summary>
		/// An empty toolbar is neither registered nor shown. A toolbar is registered and reads its
		/// options only the first time, and ControlProAddToToolbar must be set before a toolbar
		/// with items arrives.
		/// </summary>
		private void AddToToolbar(AvToolBar tb, string UID)
		{
			if (!odstranSiObjektyVolano)
			{
				if (tb.Items.Count>0)
				{
					if (!TabulkaObjektu.ContainsKey(UID+"T"))
					{
						tb.ReadOptionFromXML();
						TabulkaObjektu.Add(UID+"T",tb);
					}
					if (!ControlProAddToToolbar.Controls.Contains(tb)) ControlProAddToToolbar.Controls.Add(tb);
				}
			}
		}
		
		/// <summary>
		/// Root items go straight into myMenu. An item with a parent goes under the direct child
		/// whose UID equals the parent ID, and falls back to the root when that parent is not
		/// found, for example when it sits deeper or comes later in the item list.
		/// </summary>
		private void doplnPolozkuDoPodmenu(CYVETO.CYVETOFramework.AvSeznamMenu.Item menu, AvMenuItem myMenu, ToolStripItem myItem)
		{
			if (!odstranSiObjektyVolano)
			{
				if (menu.NadrizeneMenu==null)
					myMenu.MenuItems.Add(myItem);
				else
				{
					AvMenuItem mNadrz=null;
					foreach(object o in myMenu.MenuItems)
					{
						if (o is AvMenuItem)
						{
							if (((AvMenuItem)o).UID==menu.NadrizeneMenu.ID)
							{
								mNadrz = (AvMenuItem)o;
								break;
							}
						}
					}
					if (mNadrz==null)
					{
						mNadrz = myMenu;
					}
					mNadrz.MenuItems.Add(myItem);
				}
			}
		}

		/// <summary>
		/// Same placement rule for the context menu.
		/// </summary>
		private void doplnPolozkuContextMenu(CYVETO.CYVETOFramework.AvSeznamMenu.Item menu, AvContextMenu myMenu, ToolStripItem myItem)
		{
			if (!odstranSiObjektyVolano)
			{
				if (menu.NadrizeneMenu==null)
					myMenu.MenuItems.Add(myItem);
				else
				{
					AvMenuItem mNadrz=null;
					foreach(object o in myMenu.MenuItems)
					{
						if (o is AvMenuItem)
						{
							if (((AvMenuItem)o).UID==menu.NadrizeneMenu.ID)
							{
								mNadrz = (AvMenuItem)o;
								break;
							}
						}
					}
					if (mNadrz==null)
					{
						myMenu.MenuItems.Add(myItem);
					}
					else
					{
						mNadrz.MenuItems.Add(myItem);
					}
				}
			}
		}

		/// <summary>
		/// True when some item of the menu names hledaneUID as its parent; such parent items get no
		/// button and no toolbar button.
		/// </summary>
		private bool maPodmenu(CYVETO.CYVETOFramework.AvSeznamMenu menu, string hledaneUID)
		{
			bool retval=false;
			for(int i=0; i<menu.Items.Length; i++)
			{
				if(menu.Items[i].NadrizeneMenu!=null && menu.Items[i].NadrizeneMenu.ID == hledaneUID) {retval=true;break;}
			}
			return retval;
		}

		/// <summary>
		/// Builds, in one pass over menu.Items, a main-menu item, a context menu, button-column
		/// buttons and a toolbar, all carrying the agenda UID as ParentUID so clicks can find the
		/// AvSeznamMenu again under UID+"O". Item.Group is a flag set, so one item may appear in
		/// several places.
		/// </summary>
		public void AddToGridMenu(CYVETO.CYVETOFramework.AvSeznamMenu menu, string UID)
		{
			if (!odstranSiObjektyVolano)
			{
				AvTrace.WriteToTrace("Begin AddToGridMenu", this, Session.Current.ID.ToString());
				// Enable changes raised by the menu itself are routed through SetEnableOnMenuItem.
				menu.SetEnableOnMenuItemEvent += new CYVETO.CYVETOFramework.AvSeznamMenu.ZmenaEnableNaMenuDelegate(SetEnableOnMenuItem);
				
				TabulkaObjektu.Add(UID+"O",menu);
				
				AvMenuItem MAv = new AvMenuItem(menu.Caption);
				MAv.UID=UID;
		
				AvToolBar TBav = new AvToolBar();
				TBav.UID=UID;
				TBav.PopiskyVzdy = menu.PopiskyToolbarVzdy;
				TBav.ImageList = new ImageList();
				TBav.ImageList.ImageSize = new Size(32,32);
				
				EventHandler MClick = new EventHandler(MenuClick);
				GridContextMenu gcm = new GridContextMenu(menu.Agenda);
				gcm.Popup += new EventHandler(menu.OnPopup);

				TBav.ItemClicked += new ToolStripItemClickedEventHandler(ToolBarClick);

				// Auto-scroll is off while buttons are added and is restored after the loop.
				AvButtonGroup1.AutoScroll = false;
				
				AvTrace.WriteToTrace("Begin Smycka v AddToGridMenu", this, Session.Current.ID.ToString());
				for (int i=0; i<menu.Items.Length; i++)
				{
					Bitmap icoSekundarniBig = null;
					Bitmap icoSekundarniSmall=null;
					Bitmap icoSekundarni=null;
					// Icons are loaded at 32, 24 and 16 px, combined with the overlay file when
					// IcoFileNad is set. Any failure leaves the bitmaps null and the item without
					// an icon; file errors are only traced, access errors ignored, others
					// reported.
					try
					{
						if (menu.Items[i].IcoFileNad!=null)
						{
							icoSekundarniBig = CYVETO.CYVETOFramework.IcoManager.SpojDveIkony(Enviroment.GetAppPath()+menu.Items[i].IcoFile,Enviroment.GetAppPath()+menu.Items[i].IcoFileNad,32);
							icoSekundarniSmall = CYVETO.CYVETOFramework.IcoManager.SpojDveIkony(Enviroment.GetAppPath()+menu.Items[i].IcoFile,Enviroment.GetAppPath()+menu.Items[i].IcoFileNad,24);
							icoSekundarni = CYVETO.CYVETOFramework.IcoManager.SpojDveIkony(Enviroment.GetAppPath()+menu.Items[i].IcoFile,Enviroment.GetAppPath()+menu.Items[i].IcoFileNad,16);
						}
						else
						{	
							icoSekundarniBig = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath()+menu.Items[i].IcoFile,32);
							icoSekundarniSmall = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath()+menu.Items[i].IcoFile,24);
							icoSekundarni = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath()+menu.Items[i].IcoFile,16);
						}
					}
					catch (System.IO.FileNotFoundException)
					{
						AvTrace.WriteToTrace("FileNotyFound v SpojovaniIkon v AddToGridMenu", this, Session.Current.ID.ToString());
					}
					catch (System.IO.IOException)
					{
						AvTrace.WriteToTrace("Chyba v SpojovaniIkon v AddToGridMenu", this, Session.Current.ID.ToString());
					}
					catch (System.UnauthorizedAccessException)
					{
					}
					catch(Exception err)
					{
						CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
					}

					// A label of "-" becomes a separator.
					if ((menu.Items[i].Group & CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Menu)>0)
					{
						if (menu.Items[i].Label=="-")
						{
							doplnPolozkuDoPodmenu(menu.Items[i], MAv, new AvToolStripSeparator());
						}
						else
						{
							AvMenuItem mA = new AvMenuItem(menu.Items[i].Label,MClick);
							mA.UID=menu.Items[i].ID;
							mA.ParentUID=UID;
							if (!menu.Items[i].Shortcut.Equals(null))
							{
								mA.Shortcut = menu.Items[i].Shortcut;
								mA.ShowShortcutKeys = true;
								mA.Enabled = menu.Items[i].Enabled;
							}
							
							if (icoSekundarni!=null) mA.Icon=icoSekundarni;

							doplnPolozkuDoPodmenu(menu.Items[i], MAv, mA);
						}

					}

					if ((menu.Items[i].Group & CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Context)>0)
					{
						if (menu.Items[i].Label=="-")
						{
							doplnPolozkuContextMenu(menu.Items[i], gcm, new AvToolStripSeparator());
						}
						else
						{
							AvMenuItem amC = new AvMenuItem(menu.Items[i].Label, MClick);
							amC.UID=menu.Items[i].ID;
							amC.ParentUID=UID;
							amC.Enabled = menu.Items[i].Enabled;
							if (icoSekundarni!=null) amC.Icon=icoSekundarni;
							
							doplnPolozkuContextMenu(menu.Items[i], gcm, amC);
						}
					}

					if ((menu.Items[i].Group & CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.Buttons)>0)
					{
						if (!maPodmenu(menu, menu.Items[i].ID))
							AvButtonGroup1.AddButton(menu.Items[i].Label, menu.Items[i].ID, UID, MClick, menu.Items[i].Enabled);
					}

						
					if ((menu.Items[i].Group & CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.StandardToolBar)>0)
					{
						if (!maPodmenu(menu, menu.Items[i].ID))
						{
							AvToolBarButton tbb = new AvToolBarButton();
							tbb.UID=menu.Items[i].ID;
							tbb.ToolTipText = menu.Items[i].Description;
							tbb.ParentUID = UID;

							tbb.Enabled = menu.Items[i].Enabled;



							// A button with an icon adds one image to each of ImageList,
							// SmallImageList and LargeImageList, and its index is the last
							// position in ImageList; the small list gets the 24 px or 16 px image
							// depending on AvToolBar.SmallSize.
							if (icoSekundarniSmall!=null)
							{
								TBav.ImageList.Images.Add(icoSekundarniBig);
								if (Basic.AvToolBar.SmallSize==24)
									TBav.SmallImageList.Images.Add(icoSekundarniSmall);
								else
									TBav.SmallImageList.Images.Add(icoSekundarni);
								TBav.LargeImageList.Images.Add(icoSekundarniBig);

								tbb.ImageIndex = TBav.ImageList.Images.Count-1;
								tbb.SkrytyText=menu.Items[i].Label;
							}
							TBav.Items.Add(tbb);
						}
						
					}

					// Items whose Group is NewOne or higher close a group: a separator always
					// follows in the main menu, and in the context menu and toolbar only when they
					// already hold entries.
					if (menu.Items[i].Group >= CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.NewOne)
					{
						AvToolStripSeparator errr = new AvToolStripSeparator();
						MAv.MenuItems.Add(errr);
						AvToolStripSeparator err = new AvToolStripSeparator();
						if (gcm.MenuItems.Count>0) gcm.MenuItems.Add(err);
						ToolStripSeparator errr2 = new ToolStripSeparator();
						if (TBav.Items.Count>0) TBav.Items.Add(errr2);
					}
				}
				AvTrace.WriteToTrace("End Smycka v AddToGridMenu", this, Session.Current.ID.ToString());
				AvButtonGroup1.AutoScroll = true;
				AvButtonGroup1.SrovnejCudly();
		
				AvButtonGroup1.SetMinWidth();
				// The stored width is applied once and then discarded, so a later AddToGridMenu
				// keeps the current width.
				if (xmlCAvButtonGroup1Width!=-1) AvButtonGroup1.Width = xmlCAvButtonGroup1Width;
				xmlCAvButtonGroup1Width = -1;

				// Registration comes after the loop; nastavEnableMenu then disables the new
				// entries if loading is already in progress.
				AddToMenu(MAv,UID);
				AddToPopupMenu(gcm,UID);
				AddToToolbar(TBav,UID);
				nastavEnableMenu();
				AvTrace.WriteToTrace("End AddToGridMenu", this, Session.Current.ID.ToString());
			}
		}

		/// <summary>
		/// Both menu items and buttons find their AvSeznamMenu through ParentUID+"O" and call its
		/// Click, then the matching item's ItemClick, with the item ID.
		/// </summary>
		private void MenuClick(Object sender, EventArgs e)
		{
			if (!odstranSiObjektyVolano)
			{
				try
				{
					if (sender is AvMenuItem)
					{
						AvMenuItem MAv;
						MAv = (AvMenuItem)sender;
						object anObject =TabulkaObjektu[MAv.ParentUID+"O"];
						CYVETO.CYVETOFramework.AvSeznamMenu avSeznamMenu = (CYVETO.CYVETOFramework.AvSeznamMenu)anObject;
						avSeznamMenu.Click(MAv.UID);
						avSeznamMenu.UIDToItem(MAv.UID).ItemClick(MAv.UID);
					}
					if (sender is AvButton)
					{
						AvButton MAv;
						MAv = (AvButton)sender;
						object anObject =TabulkaObjektu[MAv.ParentUID+"O"];
						CYVETO.CYVETOFramework.AvSeznamMenu avSeznamMenu = (CYVETO.CYVETOFramework.AvSeznamMenu)anObject;
						avSeznamMenu.Click(MAv.UID);
						avSeznamMenu.UIDToItem(MAv.UID).ItemClick(MAv.UID);
					}
				}
				catch(Exception err)
				{
					CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);
				}
			}
		}

		
		private void ToolBarClick(Object sender, ToolStripItemClickedEventArgs e)
		{
			if (!odstranSiObjektyVolano)
				if (e.ClickedItem is AvToolBarButton)
				{
					AvToolBarButton MAv;
					MAv = (AvToolBarButton)e.ClickedItem;
					object anObject =TabulkaObjektu[MAv.ParentUID+"O"];
					CYVETO.CYVETOFramework.AvSeznamMenu avSeznamMenu = (CYVETO.CYVETOFramework.AvSeznamMenu)anObject;
					avSeznamMenu.Click(MAv.UID);
					avSeznamMenu.UIDToItem(MAv.UID).ItemClick(MAv.UID);
				}
		}
		/// <summary>
		/// Unregisters the agenda's main-menu item, which is also taken off the form, its context
		/// menu, AvSeznamMenu and toolbar, and empties the button column. With removeVse the click
		/// and popup handlers are detached and finally the button group, form and table themselves
		/// are dropped, so the frame can host nothing more.
		/// </summary>
		public void RemoveMenu(string UID, bool removeVse)
		{
			object anObject = TabulkaObjektu[UID+"M"];
			int i=0;
			if (anObject!=null)
			{
				if (anObject is AvMenuItem)
				{	
					thisform.OdeberItemZMenu((AvMenuItem)anObject);

					TabulkaObjektu.Remove(UID+"M");
					if (removeVse)
					{
						AvMenuItem menuItem = (AvMenuItem)anObject;
						for (i=0;i<menuItem.MenuItems.Count;i++)
							if (menuItem.MenuItems[i] is AvMenuItem) ((AvMenuItem)menuItem.MenuItems[i]).Click -= new EventHandler(MenuClick);
						menuItem.MenuItems.Clear();
						
						menuItem=null;
						anObject=null;
						
					}
				}
			}
			// The context menu is handled before the "O" entry is removed, because detaching its
			// Popup handler looks up the AvSeznamMenu again.
			anObject = TabulkaObjektu[UID+"C"];
			if (anObject!=null)
			{
				TabulkaObjektu.Remove(UID+"C");
				if (removeVse)
				{
					GridContextMenu gx = (GridContextMenu)anObject;
					gx.Popup -= new EventHandler(((CYVETO.CYVETOFramework.AvSeznamMenu)TabulkaObjektu[UID+"O"]).OnPopup);
					for (i=0;i<gx.MenuItems.Count;i++)
						if (gx.MenuItems[i] is AvMenuItem) ((AvMenuItem)gx.MenuItems[i]).Click -= new EventHandler(MenuClick);
					gx.MenuItems.Clear();
					
					anObject=null;
				}
			}
			anObject = TabulkaObjektu[UID+"O"];
			if (anObject!=null)
			{
				TabulkaObjektu.Remove(UID+"O");
				if (removeVse)
				{
					((CYVETO.CYVETOFramework.AvSeznamMenu)anObject).Agenda=null;
					((CYVETO.CYVETOFramework.AvSeznamMenu)anObject).SetEnableOnMenuItemEvent -= new CYVETO.CYVETOFramework.AvSeznamMenu.ZmenaEnableNaMenuDelegate(SetEnableOnMenuItem);
					anObject=null;
				}
			}
			anObject = TabulkaObjektu[UID+"T"];
			if (anObject!=null)
			{
				AvToolBar toolBar = (AvToolBar)anObject;
				this.controlProAddToToolbar.Controls.Remove(toolBar);
				TabulkaObjektu.Remove(UID+"T");
				if (removeVse)
				{
					toolBar.ItemClicked -= new ToolStripItemClickedEventHandler(ToolBarClick);
					toolBar=null;
					anObject=null;
				}
			}
			// The button column is emptied even when removeVse is false.
			AvButtonGroup1.RemoveAll();

			if (removeVse)
			{
				AvButtonGroup1 = null;
				thisform = null;
				TabulkaObjektu.Clear();
				TabulkaObjektu = null;
			}
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so the call goes ahead when nothing is loading or
		/// processing, or when nastavEnableMenu is the caller. The AvSeznamMenu item is updated
		/// first; if it does not take the requested state, the method returns without touching the
		/// visible entries.
		/// </summary>
		public void SetEnableOnMenuItem(string AgendID, string UID, bool enable)
		{
			if (!odstranSiObjektyVolano)
			if (probihaNacitaniDatText==null && probihaZpracovaniDatText==null || nastavujuZevnitr)
			{
				int i=0;
				object anObject;
				anObject = TabulkaObjektu[AgendID+"O"];
				if (anObject!=null)
				{
					CYVETO.CYVETOFramework.AvSeznamMenu AvSM = (CYVETO.CYVETOFramework.AvSeznamMenu)anObject;
					for (i=0;i<AvSM.Items.Length;i++)
						if (AvSM.Items[i].ID == UID)
						{
							AvSM.Items[i].SetPropertyEnabled(enable);
							if (AvSM.Items[i].Enabled != enable) return;
						}
				
				}
				anObject = TabulkaObjektu[AgendID+"M"];
				if (anObject!=null)
				{
					AvMenuItem avm = (AvMenuItem)anObject;
					bool jeNalezenEnable=projetiVsechPolozekMenu(avm, UID, enable);
				}
				anObject = TabulkaObjektu[AgendID+"C"];
				if (anObject!=null)
				{
					AvContextMenu cm = (AvContextMenu)anObject;
					// A top-level match ends the search; otherwise each entry's submenu is
					// searched, and a match there ends it too.
					for (i=0;i<cm.MenuItems.Count;i++)
						if (cm.MenuItems[i] is AvMenuItem)
						{
							if(((AvMenuItem)cm.MenuItems[i]).UID==UID)
							{
								((AvMenuItem)cm.MenuItems[i]).Enabled=enable;
								break;
							}
							else
							{
								if (projetiVsechPolozekMenu((AvMenuItem)cm.MenuItems[i], UID, enable))
								{
									break;
								}
							}
						}
				}
				anObject = TabulkaObjektu[AgendID+"T"];
				if (anObject!=null)
				{
					AvToolBar tlb = (AvToolBar)anObject;
					for (i=0;i<tlb.Items.Count;i++)
						if (tlb.Items[i] is AvToolBarButton)
							if (((AvToolBarButton)tlb.Items[i]).UID==UID)
								((AvToolBarButton)tlb.Items[i]).Enabled=enable;
				}
				AvButtonGroup1.SetEnableOnItem(UID, enable);
			}
		}

		/// <summary>
		/// Depth-first search through nested AvMenuItems: sets the first entry with the UID and
		/// returns true, or returns false when none matches.
		/// </summary>
		private bool projetiVsechPolozekMenu(AvMenuItem menu, string UID, bool enable)
		{
			bool retvar=false;
			for(int j=0; j<menu.MenuItems.Count; j++)
				if (menu.MenuItems[j] is AvMenuItem)
				{
					if(((AvMenuItem)menu.MenuItems[j]).UID==UID)
					{
						((AvMenuItem)menu.MenuItems[j]).Enabled=enable;
						retvar=true;
						break;
					}
					else
					{
						retvar = projetiVsechPolozekMenu((AvMenuItem)menu.MenuItems[j], UID, enable);
						if (retvar)
						{
							break;
						}
					}
				}
			return retvar;
		}



		/// <summary>
		/// Hides the frame, removes the agenda's list and detail from their panels and from the
		/// table, then calls RemoveMenu with removeVse, which leaves the table null.
		/// </summary>
		public void RemoveFromAll(string UID)
			{
				agenda=null;
				this.Visible=false;
				object anObject;
				anObject=TabulkaObjektu[UID+"S"];
				this.SeznamPanel.Controls.Remove((Control)anObject);
				TabulkaObjektu.Remove(UID+"S");
				anObject=TabulkaObjektu[UID+"D"];
				if (anObject!=null)
				{
					DetailPanel.Controls.Remove((Control)anObject);
					DetailPanel.Controls.Clear();
					TabulkaObjektu.Remove(UID+"D");
					anObject=null;
				}
				RemoveMenu(UID, true);
				thisform=null;
			}

			/// <summary>
			/// Brings the agenda's list and detail to the front of their panels. Every registered
			/// main-menu item is taken off the form and only this agenda's is put back; only its
			/// toolbar is shown, and only when it has items.
			/// </summary>
			public void SwitchTo(string UID)
			{
				int i=0;
				for (i=0;i<SeznamPanel.Controls.Count;i++)
				{
					if (SeznamPanel.Controls[i].Equals(TabulkaObjektu[UID+"S"]))
					{
						SeznamPanel.Controls[i].BringToFront();
					}
				}
				for (i=0;i<DetailPanel.Controls.Count;i++)
				{
					if (DetailPanel.Controls[i].Equals(TabulkaObjektu[UID+"D"]))
					{
						DetailPanel.Controls[i].BringToFront();
					}
				}
				
				IDictionaryEnumerator myEnumerator;
				myEnumerator = TabulkaObjektu.GetEnumerator();
				while ( myEnumerator.MoveNext() )
				{
				if (myEnumerator.Value is AvMenuItem)
				{
					thisform.OdeberItemZMenu((AvMenuItem)TabulkaObjektu[myEnumerator.Key]);
					if (UID+"M" == myEnumerator.Key.ToString())
					{
						AvMenuItem menuitem;
						menuitem = (AvMenuItem)TabulkaObjektu[myEnumerator.Key];
						thisform.PrihodItemDoMenu(menuitem);
					}					
				}
				if (myEnumerator.Value is AvToolBar)
				{
					AvToolBar tbar; 
					tbar=(AvToolBar)TabulkaObjektu[myEnumerator.Key];
					if (UID+"T" == myEnumerator.Key.ToString())
					{
						if (tbar.Items.Count>0)
							tbar.Show();
						else
							tbar.Hide();
					}
					else
						tbar.Hide();
				}
				}
				hideOrShow(UID);

			}

			/// <summary>
			/// Hides Control.BringToFront, so it runs only when called through this type; it also
			/// focuses the registered list and makes it the active control.
			/// </summary>
			public new void BringToFront()
			{
				base.BringToFront();
				if (TabulkaObjektu[UID+"S"]!=null)
				{
					((System.Windows.Forms.Control)TabulkaObjektu[UID+"S"]).Focus();
					this.ActiveControl = (System.Windows.Forms.Control)TabulkaObjektu[UID+"S"];
					this.Focus();
				}
			}

		private void hideOrShow(string UID)
		{
			bool detailJeVPanelu=false;
			if(!detailIsHidden)
				foreach(Control o in DetailPanel.Controls)
					if (o.Equals(TabulkaObjektu[UID+"D"]))
						detailJeVPanelu=true;
		}

		/// <summary>
		/// Borderless panels under the Office XP or Windows XP visual styles and 3D borders
		/// otherwise; the Office XP display mode also sets the gradient background color.
		/// </summary>
		private void nastavSiXPStyle()
		{
			if (Enviroment.VisualStyleClient==Enviroment.VisualStyleEnum.OfficeXp 
				|| Enviroment.VisualStyleClient==Enviroment.VisualStyleEnum.WinXp)
			{
				this.AvButtonGroup1.BorderStyle = BorderStyle.None;
				this.DetailPanel.BorderStyle = BorderStyle.None;
				this.SeznamPanel.BorderStyle = BorderStyle.None;
			}
			else
			{
				this.AvButtonGroup1.BorderStyle = BorderStyle.Fixed3D;
				this.DetailPanel.BorderStyle = BorderStyle.Fixed3D;
				this.SeznamPanel.BorderStyle = BorderStyle.Fixed3D;
			}
			if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.CYVETOZobrazeni==CYVETO.Prizpusobeni.CYVETOAplication.CYVETOTypZobrazeni.OfficeXP)
			{
				this.BackColor = AvStyle.GradientDarkColor;
			}
		}

	
		/// <summary>
		/// All values go under AvMainMdiContainer\SeznamDetail\ plus UIDXML, or plus the UID when
		/// UIDXML is null, and are written together in one SetProperty call with a key array and a
		/// value array. Heading and grouping are stored as one "x|y" pair, and detail settings only
		/// when a detail was built.
		/// </summary>
		public void SaveOptionToXML()
		{
			try
			{
				string uid = "AvMainMdiContainer\\SeznamDetail\\"+this.uid;
				if (uidXML!=null) uid = "AvMainMdiContainer\\SeznamDetail\\"+uidXML;
				CYVETO.CYVETOFramework.TransparentProxy.PoleProSetProperty poler = new PoleProSetProperty();
				poler.PridejDoPoleProSetProperty(uid+"\\SchovavatNadpisAGroup", this.JeSchovanyNadpis.ToString()+"|"+this.JeSchovanyGrupovani.ToString());
				if (hasDetail == HasDetailEnum.Vytvoren)
				{
					// The current size is captured along the axis the docking lets the user
					// change: width when docked at a side, height when docked at top or bottom.
					if (DetailPanel.Dock!=DockStyle.Top && DetailPanel.Dock!=DockStyle.Bottom) xmlCSirkaDetailu = DetailPanel.Width;
					if (DetailPanel.Dock!=DockStyle.Left && DetailPanel.Dock!=DockStyle.Right) xmlCVyskaDetailu = DetailPanel.Height;
					
					poler.PridejDoPoleProSetProperty(uid+"\\ShowDetail", detailIsShowed.ToString().ToLower());
					poler.PridejDoPoleProSetProperty(uid+"\\DetailHeight", xmlCVyskaDetailu.ToString());
					poler.PridejDoPoleProSetProperty(uid+"\\DetailWidth", xmlCSirkaDetailu.ToString());
					poler.PridejDoPoleProSetProperty(uid+"\\DetailPosition", umisteniDetailu.ToString());
				}

				object anObject =TabulkaObjektu[UID+"T"];
				if (anObject!=null)
				{
					CYVETO.WinControls.Basic.AvToolBar toolBar = (CYVETO.WinControls.Basic.AvToolBar)anObject;
					toolBar.SaveOptionToXML();
				}

				poler.PridejDoPoleProSetProperty(uid+"\\AvButtonGroup1Width", AvButtonGroup1.Width.ToString());

				object[] polerko = poler.VratPoleProSetProperty(); poler = null;
				CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty((string[])polerko[0],(string[])polerko[1]);
			}
			catch(Exception err){CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(err, Session.Current.ID, Session.Current.LoginName);}
		}

		/// <summary>
		/// Matching ignores case; null or any unrecognized text means bottom.
		/// </summary>
		private void nastavUmisteniDetailu()
		{
			if (xmlCUmisteniDetailu==null) xmlCUmisteniDetailu="bottom";
			switch(xmlCUmisteniDetailu.ToLower())
			{
				case "top": umisteniDetailu = DetailLocation.Top; break;
				case "left": umisteniDetailu = DetailLocation.Left; break;
				case "right": umisteniDetailu = DetailLocation.Right; break;
				default: umisteniDetailu = DetailLocation.Bottom; break;
			}
			return;
		}

		/// <summary>
		/// Runs from the UID setter, before list and detail exist, and needs a non-null UID.
		/// Missing values fall back to detail shown, sizes 0 (defaults in UmistiDetail), bottom
		/// position and no button width; a non-numeric stored size makes Convert.ToInt32 throw out
		/// of this method.
		/// </summary>
		public void ReadOptionFromXMLBefore()
		{
			if (!odstranSiObjektyVolano)
			{
				if (uid!=null)
				{
				string uid = "AvMainMdiContainer\\SeznamDetail\\"+this.uid;
				if (uidXML!=null) uid = "AvMainMdiContainer\\SeznamDetail\\"+uidXML;
				detailIsShowed = Convert.ToBoolean(AvClientUserConfigSingl.GetProperty(uid+"\\ShowDetail", "true"));
				detailIsHidden = !detailIsShowed;
				xmlCVyskaDetailu = Convert.ToInt32(AvClientUserConfigSingl.GetProperty(uid+"\\DetailHeight", "0"));
				xmlCSirkaDetailu = Convert.ToInt32(AvClientUserConfigSingl.GetProperty(uid+"\\DetailWidth", "0"));
				xmlCUmisteniDetailu = AvClientUserConfigSingl.GetProperty(uid+"\\DetailPosition", null);
				pannaUmDet=true;
				nastavUmisteniDetailu();
				// "neni" marks a missing value; a stored width under 30 is raised to 30.
				string widthAvGroup=AvClientUserConfigSingl.GetProperty(uid+"\\AvButtonGroup1Width", "neni");
				if (widthAvGroup=="neni") xmlCAvButtonGroup1Width=-1;
				else
				{
					xmlCAvButtonGroup1Width = Convert.ToInt32(widthAvGroup);
					if (xmlCAvButtonGroup1Width<30) xmlCAvButtonGroup1Width = 30;
				}

				uzProbehXMLBefore=true;
				}
			}
		}

		/// <summary>
		/// Reads the heading and grouping pair: "true|false" hides the heading and shows the group
		/// panel, and the second part counts as true whenever it contains "true". The stored detail
		/// visibility is then applied.
		/// </summary>
		public void ReadOptionFromXML()
		{	
			if (!odstranSiObjektyVolano)
			{
				string uid = "AvMainMdiContainer\\SeznamDetail\\"+this.uid;
				if (uidXML!=null) uid = "AvMainMdiContainer\\SeznamDetail\\"+uidXML;
				if (!uzProbehXMLBefore) ReadOptionFromXMLBefore();
				string [] retval = AvClientUserConfigSingl.GetProperty(uid+"\\SchovavatNadpisAGroup", "false|false").Split('|');
				bool zx=false;
				if (retval.Length>0) if (retval[0].ToLower()=="true") zx=true;
				JeSchovanyNadpis=zx;
				zx=false;
				if (retval.Length>1) if (retval[1].ToLower().IndexOf("true")>-1) zx=true;
				JeSchovanyGrupovani = (DBBool)zx;
				
				detailShow(!detailIsHidden,true);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			agenda = null;
			// Teardown runs here only if it has not run yet and the application is not closing.
			if (!Enviroment.ZaviraniAplikaceZahajenoB && !odstranSiObjektyVolano) OdstranSiObjekty();
			if( disposing )
			{
				if(components != null)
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
			this.splitter1 = new CYVETO.WinControls.Basic.AvSplitter();
			this.AvButtonGroup1 = new CYVETO.WinControls.Custom.AvButtonGroup();
			this.DetailPanel = new CYVETO.WinControls.Basic.AvPanel();
			this.SeznamPanel = new CYVETO.WinControls.Basic.AvPanel();
			this.SplitterAvButtonGroup1 = new CYVETO.WinControls.Basic.AvSplitter();
			this.panelNadpis = new CYVETO.WinControls.Agendy.panelProNadpis();
			this.StatusBar = new CYVETO.WinControls.Basic.AvStatusBar();
			this.SeznamPanel.SuspendLayout();
			this.panelNadpis.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 90);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(400, 8);
			this.splitter1.TabIndex = 2;
			this.splitter1.Visible = false;
			this.splitter1.TabStop = false;
			// 
			// AvButtonGroup1
			// 
			this.AvButtonGroup1.Dock = System.Windows.Forms.DockStyle.Right;
			this.AvButtonGroup1.Location = new System.Drawing.Point(396, 0);
			this.AvButtonGroup1.Name = "AvButtonGroup1";
			this.AvButtonGroup1.Size = new System.Drawing.Size(0, 54);
			this.AvButtonGroup1.TabIndex = 0;
			// 
			// DetailPanel
			// 
			this.DetailPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.DetailPanel.Location = new System.Drawing.Point(0, 98);
			this.DetailPanel.Name = "DetailPanel";
			this.DetailPanel.Visible = false;
			this.DetailPanel.Size = new System.Drawing.Size(400, 280);
			this.DetailPanel.TabIndex = 1;
			// 
			// SeznamPanel
			// 
			this.SeznamPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.SplitterAvButtonGroup1,
																					  this.AvButtonGroup1});
			this.SeznamPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SeznamPanel.Location = new System.Drawing.Point(0, 32);
			this.SeznamPanel.Name = "SeznamPanel";
			this.SeznamPanel.Size = new System.Drawing.Size(400, 58);
			this.SeznamPanel.TabIndex = 0;
			// 
			// SplitterAvButtonGroup1
			// 
			this.SplitterAvButtonGroup1.Dock = System.Windows.Forms.DockStyle.Right;
			this.SplitterAvButtonGroup1.Location = new System.Drawing.Point(392, 0);
			this.SplitterAvButtonGroup1.Name = "SplitterAvButtonGroup1";
			this.SplitterAvButtonGroup1.Size = new System.Drawing.Size(4, 54);
			this.SplitterAvButtonGroup1.TabIndex = 1;
			this.SplitterAvButtonGroup1.TabStop = false;
			// 
			// panelNadpis
			// 
			this.panelNadpis.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelNadpis.Name = "panelNadpis";
			this.panelNadpis.TabIndex = 0;
			this.panelNadpis.CloseClick += new System.EventHandler(this.btnClose_Click);
			// 
			// StatusBar
			// 
			this.StatusBar.Location = new System.Drawing.Point(0, 378);
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.ShowPanels = true;
			this.StatusBar.Size = new System.Drawing.Size(400, 22);
			this.StatusBar.TabIndex = 3;
			this.StatusBar.Text = "StatusBar";
			// 
			// AvFramesSeznamDetail
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.StatusBar,
																		  this.SeznamPanel,
																		  this.panelNadpis,
																		  this.splitter1,
																		  this.DetailPanel});
			this.Name = "AvFramesSeznamDetail";
			this.Size = new System.Drawing.Size(400, 400);
			this.SeznamPanel.ResumeLayout(false);
			this.panelNadpis.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Add and remove lock on the instance; the event is raised with the agenda UID when the
		/// heading's close button is clicked.
		/// </summary>
		public event CYVETO.CYVETOFramework.AvSeznamMenu.ClickDelegate EndButtonClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				endButtonClick += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				endButtonClick -= value;
			}
		}
		
		private void btnClose_Click(object sender, EventArgs e)
		{
			// Ignored after teardown and when nobody has subscribed.
			if (!odstranSiObjektyVolano) if (endButtonClick!=null) endButtonClick(this.uid);
		}

}
}
