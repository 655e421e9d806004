/*
 * Hosts the main application window, a maximized MDI form that builds its menu strip in code,
 * embeds the running-agenda list and shows each opened agenda inside an AvFramesSeznamDetail frame
 * kept in tabulkaObjektu under the agenda ID plus "SD". The constructor creates controls and menus
 * and starts a timer that raises ClientRefreshEvent. MainMdiContainer_Load logs in, restores the
 * accounting year and user options and opens start-up agendas; udelejLogOut and the Closing
 * handler close agendas one by one, save settings and log out. SwitchTo and
 * nastavVelikostViceAgend share the selection held by SpusteneAgendy to show one agenda filling
 * the panel or several side by side. Status bar, title, background and clock are refreshed from
 * session and configuration values, partly from worker threads through AvInvoke, and a test
 * automat can open agendas in cycles, drive their edit actions, write a protocol file and restart
 * the process.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.Rights;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Utils;
using CYVETO.WinControls.Report;
using CYVETO.XAMLControls.Agendy;

namespace CYVETO.Client
{
	/// <summary>
	/// Hlavní okno aplikace.
	/// </summary>
	public class MainMdiContainer : AvForm, CYVETO.WinControls.Interfaces.IFormProAgendu, CYVETO.WinControls.Interfaces.IMainMdiContainer, CYVETO.Prizpusobeni.IMainAppForm
	{
		#region promenne formulare
			/// <summary>
			/// Parent of every agenda frame and of pictureDoPozadi. Its Dock is Fill unless the
			/// client visual style is Zakazat, in which case the designer's anchored position
			/// inside panelProRamecek applies.
			/// </summary>
			public CYVETO.WinControls.Basic.AvPanel panelProAgendy;
			/// <summary>
			/// Bordered host containing panelProAgendy; UmistiDoCtrlProSpusteneAgendy adds it again
			/// together with the agenda list and the status bar.
			/// </summary>
			private panelProMDIContainer panelProRamecek;
			/// <summary>
			/// Background behind the agenda frames; NastavObrazekDoPozadi sets its color and image,
			/// and zobrazSkryjHodiny places the clock inside it as a child control.
			/// </summary>
			private CYVETO.WinControls.Basic.AvPictureBox pictureDoPozadi;
			/// <summary>
			/// Status panels are added to StatusBar1 in the order pnlUzivatel, pnlOstatni,
			/// pnlLoginInfo, pnlUcetniRok, pnlUcetniObdobi, pnlWorkingText, so code writing
			/// Panels[0], Panels[1] and Panels[2] addresses the first three of them.
			/// </summary>
			public System.Windows.Forms.StatusBarPanel pnlUzivatel;
			public System.Windows.Forms.StatusBarPanel pnlOstatni;
			public System.Windows.Forms.StatusBarPanel pnlLoginInfo;
			public System.Windows.Forms.StatusBarPanel pnlUcetniRok;
			public System.Windows.Forms.StatusBarPanel pnlUcetniObdobi;
			/// <summary>
			/// Handed to CekaciOkno in the constructor, which then writes its working text into
			/// this panel.
			/// </summary>
			public System.Windows.Forms.StatusBarPanel pnlWorkingText;
			private CYVETO.WinControls.Basic.AvStatusBar StatusBar1;
			private CYVETO.WinControls.Basic.AvSplitter splitter1;
			private System.Windows.Forms.HelpProvider mainHelpProvider;
			private CYVETO.WinControls.Basic.AnalogClock aClock;
			/// <summary>
			/// Accounting year ID the session had right after login, or the active year chosen in
			/// its place; PrepniNaUcetniRok stores an empty user setting whenever it switches back
			/// to this year.
			/// </summary>
			private static string puvodniUcetniRok_id;
			/// <summary>
			/// Agenda IDs the automat opens in each cycle, copied from the automat settings when it
			/// starts.
			/// </summary>
			private string[] agendyKTestu;
			/// <summary>
			/// A Windows Forms timer, so its Tick and every ClientRefreshEvent subscriber run on
			/// the UI thread between messages.
			/// </summary>
			private System.Windows.Forms.Timer timerProClientRefreshEvent;
			private System.ComponentModel.Container components = null;
			/// <summary>
			/// Maps agenda ID plus the suffix "SD" to that agenda's AvFramesSeznamDetail. The
			/// Hashtable indexer returns null for a missing key, which is what
			/// VratFramesSeznamDetailAgendy passes on for an unknown agenda.
			/// </summary>
			private System.Collections.Hashtable tabulkaObjektu = new System.Collections.Hashtable();
			/// <summary>
			/// ID of the waiting window raised in the constructor; MainMdiContainer_Load hides it
			/// as soon as login starts so only the login waiting window remains.
			/// </summary>
			private string guidProFrmWorkingKonstruktor = null;
			/// <summary>
			/// Index at which PrihodItemDoMenu inserts extra top-level menus; clamped there to the
			/// current number of items.
			/// </summary>
			protected int poziceProPridaniPolozkuMenu = 2;
			/// <summary>
			/// Fallback background color used whenever no color is configured or the configured one
			/// cannot be parsed; the constructor sets it to DarkGray.
			/// </summary>
			private System.Drawing.Color barvaPozadiPuvodni = System.Drawing.SystemColors.AppWorkspace;
			/// <summary>
			/// Remembered by zobrazSkryjHodiny so that NastavVseZavisleNaBarveGradientu can reapply
			/// the clock colors, with alpha 128 when true.
			/// </summary>
			private bool hodinyPoloPruhledne = false;
			/// <summary>
			/// Cleared by SkryjCeleMenu and PrizpusobVzhledLokalu; while false,
			/// invokeNastavimeStatusBarVeVlakne leaves the reduced status bar untouched.
			/// </summary>
			private bool nastavovatStatusBar = true;
			/// <summary>
			/// State of the start-up checks as shown in the title: 0 none, 1 version check, 2
			/// database diagnostics, 3 both. Set by kontrolaPoSpusteniVeVlakne and reset to 0 when
			/// it ends.
			/// </summary>
			private byte probihaKontrolaVerziADBDiag = 0;
			/// <summary>
			/// True until the first successful login finishes; it decides the one-time
			/// ClientRefreshEvent subscriptions in SpustAutomatickeAkce and the one-time text
			/// loading in MainMdiContainer_Load.
			/// </summary>
			private bool loadBeziPoprve = true;
			/// <summary>
			/// True until nastavDatum has run once with a database, so date and number formats are
			/// derived only on the first login of the process.
			/// </summary>
			private bool datumPanna = true;
			/// <summary>
			/// Cycle progress such as "c: 2/5" that the automat sets and
			/// NastavSiNadpisNadFormVlakno adds to the title.
			/// </summary>
			private string prubehAutomatuProNadpisHLOkna = "";
			/// <summary>
			/// Collects complexLowLevelAutomat instances keyed by their IdO during a
			/// LowLevelPostupne run; created lazily and cleared when the automat finishes.
			/// </summary>
			private System.Collections.Hashtable seznamCLLAProA = null;
			/// <summary>
			/// Restart attempt counter shared by restartujApp and spustRestartApp; each increments
			/// it and both stop trying once it reaches 10.
			/// </summary>
			private byte pocPokRest = 0;

			/// <summary>
			/// Instance and restart numbers shown in the automat title and summary and passed on
			/// the command line of a restarted process; both start at 1.
			/// </summary>
			public static int NTaSpustenaInstanceApp = 1;
			public static int NTaRestartApp = 1;
		#endregion

		#region konstruknory

			/// <summary>
			/// Set by the constructor so static members such as PrepniNaUcetniRok, SpustPodAgendu
			/// and ZobrazSeznamAgendThis can reach the window; the most recently constructed
			/// instance is the one used.
			/// </summary>
			private static MainMdiContainer hlavniOknoAplikace;

			/// <summary>
			/// The waiting window is raised before InitializeComponent so it covers the whole
			/// construction; its ID is kept in guidProFrmWorkingKonstruktor for
			/// MainMdiContainer_Load to hide.
			/// </summary>
			public MainMdiContainer()
			{
			    hlavniOknoAplikace = this;
				// CekaciOkno raises this static event with a Cursor as the sender; the handler
				// copies that cursor to the form and its panels.
				CYVETO.WinControls.Custom.CekaciOkno.ZmenaCursoruCekaciOknoEvent += new EventHandler(CekaciOkno_ZmenaCursoruCekaciOknoEvent);
				CekaciOkno.ZobrazovatFrmWorking = true;
				guidProFrmWorkingKonstruktor = CekaciOkno.NahodOkno("Inicializuje se hlavní okno aplikace.", (DBBool) false);

				try
				{
				    // Required for Windows Form Designer support
					InitializeComponent();
					
					// The menus must exist before inicializujPrvekProSeznamSpustenychAgend runs,
					// because it shows or hides the mnuSpusteneAgendy items according to what the
					// agenda list supports.
					sestavMenuProApp();
					inicializujPrvekProSeznamSpustenychAgend();

					// Sent to the back so the menu strip is laid out first along the window edge,
					// ahead of the agenda list and panels that were added after it.
					hlavniMenuProApp.SendToBack();

					// With the Zakazat visual style the agenda panel keeps the designer's anchored
					// position one pixel inside the frame instead of filling it.
					if(Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.Zakazat)
						panelProAgendy.Dock = DockStyle.None;
					else
						panelProAgendy.Dock = DockStyle.Fill;

					CYVETO.WinControls.Custom.CekaciOkno.StatusBarPanelWorkingText = pnlWorkingText;
					
					// The designer color is replaced here and barvaPozadiPuvodni is kept equal to
					// it, so every later reset returns to the same gray.
					pictureDoPozadi.BackColor = Color.DarkGray;
					barvaPozadiPuvodni = Color.DarkGray;

					// Trace settings, additional configuration and user type all appear in the
					// window title, so a change to any of them rebuilds it.
					CYVETO.Sys.AvTrace.ZmenaConfigEvent += new EventHandler(Config_ZmenaConfigEvent);
					AvAdditionalConfig.ZmenaAdditionalConfig += new EventHandler(AvAdditionalConfig_ZmenaAdditionalConfig);

					NastavSiNadpisNadForm();
					InitHelpEngine();

					nactiIkonyDoMenu();
					// Closing goes through kontrolaPredClosem, which closes the agendas and may
					// cancel the close when one of them stays open.
					this.Closing += new System.ComponentModel.CancelEventHandler(kontrolaPredClosem);

					// Panels[0] is pnlUzivatel and Panels[2] is pnlLoginInfo, following the
					// AddRange order in InitializeComponent.
					StatusBar1.Panels[0].Text = "Uživatel: Nepřihlášen";
					StatusBar1.Panels[2].Text = "";
					// Before login Session.Current.ID is null, so the year panel shows only its
					// label and the period refresh does nothing beyond resetting its label.
					RefreshUcetniRokStatusBar();
					CYVETO.Sys.AvTrace.ZmenaUserTypeEvent += new EventHandler(AvTrace_ZmenaUserTypeEvent_MDI);

					// The timer ticks for the whole life of the window; ClientRefreshEvent has no
					// subscribers until the first login, so earlier ticks only write the optional
					// log line.
					timerProClientRefreshEvent = new Timer();
					timerProClientRefreshEvent.Interval = CYVETO.CYVETOFramework.UserFunction.IntervalProClientRefreshEvent;
					timerProClientRefreshEvent.Tick += new EventHandler(timerProClientRefreshEvent_Tick);
					timerProClientRefreshEvent.Start();
				}
				catch (System.Xml.XmlException)
				{
					// An XML error means the configuration could not be read; the user is told and
					// InvisibleException aborts construction of the window.
					AvMessageBox.Show("Nepovedlo se načíst konfiguraci. Spusťte program znovu.","Chyba",MessageBoxButtons.OK,MessageBoxIcon.Error);
					throw new CYVETOFramework.Exceptions.InvisibleException();
				}
				catch (Exception ex)
				{
					// Any other failure is reported and construction continues with whatever had
					// been initialised up to that point.
					CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
				}
				try
				{
					// For four ApplicationIdentifier values a type is created by name from this
					// assembly. Assembly.CreateInstance returns null when no such type exists;
					// exceptions are shown only to the Vyvojar user type and otherwise ignored.
					if(CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.ApplicationIdentifier == Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.Aldevia ||
						CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.ApplicationIdentifier == Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.RenteNex ||
						CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.ApplicationIdentifier == Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.BelroRix ||
						CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.ApplicationIdentifier == Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.Test)
						typeof(MainMdiContainer).Assembly.CreateInstance("CYVETO.LanbeVan.SharedClasses.StartUpUtils",false,System.Reflection.BindingFlags.CreateInstance, null, null, null, null);
				}
				catch (Exception ex)
				{
					if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Vyvojar)
						MessageBox.Show(ex.Message,"CYVETO.LanbeVan.SharedClasses.StartUpUtils",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}

			}
		#endregion

		#region nacti ikony do menu
			/// <summary>
			/// Loads each menu icon as a 16-pixel bitmap from Images\menu under the application
			/// path; nastavMenuItemIcon skips items that an overriding menu builder did not create.
			/// </summary>
			protected virtual void nactiIkonyDoMenu()
			{
				nastavMenuItemIcon(mnuDetailDole,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\detail_dole.ico", 16));
				nastavMenuItemIcon(mnuDetailNahore,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\detail_nahore.ico", 16));
				nastavMenuItemIcon(mnuDetailVlevo,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\detail_vlevo.ico", 16));
				nastavMenuItemIcon(mnuDetailVpravo,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\detail_vpravo.ico", 16));
				nastavMenuItemIcon(mnuKonec,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\konec.ico", 16));
				nastavMenuItemIcon(mnuLogin,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\prihlasit.ico", 16));
				nastavMenuItemIcon(mnuLogout,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\odhlasit.ico", 16));
				nastavMenuItemIcon(mnuOProgramu,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\o_programu.ico", 16));
				nastavMenuItemIcon(mnuOtevritAgendu,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\otevrit_agendu.ico", 16));
				nastavMenuItemIcon(mnuRozmisteniMenu,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\rozmisteni_menu.ico", 16));
				nastavMenuItemIcon(mnuSkryjDetail,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\skryj_detail.ico", 16));
				nastavMenuItemIcon(mnuUkazDetail,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\ukaz_detail.ico", 16));
				nastavMenuItemIcon(mnuZavritAgendu,IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\zavrit_agendu.ico", 16));
			}
		#endregion

		#region prace s menu
			#region promenne

				/// <summary>
				/// Menu strip built in code by sestavMenuProApp; the item fields below are assigned
				/// while it is built, and some of them, such as mnuSestavy, stay null in certain
				/// layouts.
				/// </summary>
				protected AvMenuStrip hlavniMenuProApp;
				
				protected AvMenuItem mnuSoubor;
				protected AvMenuItem mnuOtevritAgendu;
				protected AvMenuItem mnuSestavy;
				protected AvMenuItem mnuZavritAgendu;
				protected AvMenuItem mnuLogin;
				protected AvMenuItem mnuLogout;
				protected AvMenuItem mnuZmenaHesla;
				protected AvToolStripSeparator mnuOddel1;
				protected AvMenuItem mnuKonec;
				
				protected AvMenuItem mnuVzhled;
				protected AvMenuItem mnuSkryjDetail;
				protected AvMenuItem mnuUkazDetail;
				protected AvMenuItem mnuDetailDole;
				protected AvMenuItem mnuDetailVpravo;
				protected AvMenuItem mnuDetailVlevo;
				protected AvMenuItem mnuDetailNahore;
				protected AvToolStripSeparator mnuOddel2;
				protected AvMenuItem mnuRozmisteniMenu;
				protected AvMenuItem mnuSpusteneAgendy;
				protected AvMenuItem mnuSpusteneAgendySkryt;
				protected AvMenuItem mnuSpusteneAgendyVlevo;
				protected AvMenuItem mnuSpusteneAgendyVpravo;
				protected AvMenuItem mnuSpusteneAgendyNahore;
				protected AvMenuItem mnuSpusteneAgendyDole;
				protected AvMenuItem mnuSpusteneAgendySmallIcons;
				protected AvMenuItem mnuSpusteneAgendyLargeIcons;
				protected AvMenuItem mnuSchovavatSezSpustAgend;
				protected AvToolStripSeparator mnuOddel3;
				protected AvMenuItem mnuSchovavatNadpisAgendy;
				protected AvMenuItem mnuSchovavatGrupovani;
				protected AvToolStripSeparator mnuOddel4;
				protected AvMenuItem mnuSnulovatNastaveniGridu;

				protected AvMenuItem mnuOkno;
				/// <summary>
				/// Forms listed in the Okno menu, indexed by the UID of each generated item; filled
				/// by mnuOkno_Click and released by mnuOkno_Select.
				/// </summary>
				protected System.Windows.Forms.Form[] openWindows = null;
				
				protected AvMenuItem mnuNapoveda;
				protected AvMenuItem mnuOProgramu;
                protected AvMenuItem mnuUserClipboard;
				protected AvMenuItem mnuUkazHelp;
				/// <summary>
				/// Elementy pro ovládání seznamu spuštěných agend.
				/// </summary>
				public ISeznamSpustenychAgend SpusteneAgendy;

			#endregion
			
			#region vnejsi metody pro rozhrani
				/// <summary>
				/// Inserts at poziceProPridaniPolozkuMenu but never past the end: with the four
				/// standard menus and position 2 the item lands between the appearance menu and
				/// Okno; with a single menu it is appended. The cast requires an AvMenuItem.
				/// </summary>
				public virtual void PrihodItemDoMenu(object mi)
				{
					hlavniMenuProApp.Add(Math.Min(poziceProPridaniPolozkuMenu, hlavniMenuProApp.MenuItems.Count), (AvMenuItem)mi);
				}
				/// <summary>
				/// Removes the item from the strip if present; the argument must be an AvMenuItem
				/// or the cast throws.
				/// </summary>
				public virtual void OdeberItemZMenu(object mi)
				{
					hlavniMenuProApp.MenuItems.Remove((AvMenuItem)mi);
				}
			#endregion

			#region metody pro odstineni zaoblanosti
				#region nastavMenuItemEnabled
				/// <summary>
				/// These four wrappers ignore null items, which lets shared code run when a layout
				/// or subclass omits an item; mnuSestavy, for example, is null in the Mobil display
				/// type.
				/// </summary>
				protected virtual void nastavMenuItemEnabled(AvMenuItem mi, bool enabled)
				{
					if (mi!=null)
						mi.Enabled = enabled;
				}
				#endregion
				#region nastavMenuItemVisible
				protected virtual void nastavMenuItemVisible(AvMenuItem mi, bool visible)
				{
					if (mi!=null)
						mi.Visible = visible;
				}
				#endregion
				#region nastavMenuItemChecked
				protected virtual void nastavMenuItemChecked(AvMenuItem mi, bool chcked)
				{
					if (mi!=null)
						mi.Checked = chcked;
				}
				#endregion
				#region nastavMenuItemIcon
				protected virtual void nastavMenuItemIcon(AvMenuItem mi, Bitmap ico)
				{
					if (mi!=null)
						mi.Icon = ico;
				}
				#endregion
			#endregion

			#region sestav menu
				#region sestav menu pro app
				/// <summary>
				/// Builds the strip from vratMenuProApp, so overriding that method changes the
				/// top-level menus; the Mobil display type gets a light blue strip background
				/// before the strip is added to the form.
				/// </summary>
				protected virtual void sestavMenuProApp()
				{
					hlavniMenuProApp = new AvMenuStrip();
					hlavniMenuProApp.MenuItems.AddRange(vratMenuProApp());
					if (Prizpusobeni.CYVETOAplication.Instance.CYVETOZobrazeni == Prizpusobeni.CYVETOAplication.CYVETOTypZobrazeni.Mobil)
						hlavniMenuProApp.BackColor = Color.FromArgb(227, 238, 251);
					Controls.Add(hlavniMenuProApp);
					hlavniMenuProApp.SendToBack();
				}
				/// <summary>
				/// The order here is the menu order and therefore decides where PrihodItemDoMenu
				/// inserts: index 2 falls just before the Okno menu.
				/// </summary>
				protected virtual AvMenuItem[] vratMenuProApp()
				{
					return new AvMenuItem[]
						{vratMenuSoubor(), vratMenuVzhled(), vratMenuOkno(), vratMenuNapoveda()};
				}
				#endregion
					
				#region sestav menu _soubor_
					#region vrat menu _soubor_
					/// <summary>
					/// Child items are created first, so all File item fields are assigned before
					/// this top-level item is returned.
					/// </summary>
					protected virtual AvMenuItem vratMenuSoubor()
					{
						mnuSoubor = new AvMenuItem();
						mnuSoubor.Icon = null;
						mnuSoubor.MenuItems.AddRange(vratPolozkyProMenuSoubor());
						mnuSoubor.ParentUID = null;
						mnuSoubor.Text = "&Soubor";
						mnuSoubor.UID = "mnuSoubor";

						return mnuSoubor;
					}
					#endregion
					#region vrat polozky pro menu _soubor_
					/// <summary>
					/// Creates every File item and returns one of three layouts: without a database
					/// only open, close, separator and exit; in the Mobil display type everything
					/// but Sestavy; otherwise all eight. Items needing a login start disabled and
					/// MainMdiContainer_Load enables them.
					/// </summary>
					protected virtual ToolStripItem[] vratPolozkyProMenuSoubor()
					{
						mnuOtevritAgendu = new AvMenuItem();
						mnuOtevritAgendu.Enabled = false;
						mnuOtevritAgendu.Icon = null;
						mnuOtevritAgendu.ParentUID = null;
						mnuOtevritAgendu.Shortcut = Shortcut.CtrlO;
						mnuOtevritAgendu.Text = "&Otevřít agendu";
						mnuOtevritAgendu.UID = "mnuOtevritAgendu";
						mnuOtevritAgendu.Click += new EventHandler(mnuOtevritAgendu_Click);

						// mnuSestavy stays null in the Mobil display type, so later code reaches
						// it only through the null-safe wrappers.
						if (Prizpusobeni.CYVETOAplication.Instance.CYVETOZobrazeni != Prizpusobeni.CYVETOAplication.CYVETOTypZobrazeni.Mobil)
						{
							mnuSestavy = new AvMenuItem();
							mnuSestavy.Enabled = false;
							mnuSestavy.Icon = null;
							mnuSestavy.ParentUID = null;
							mnuSestavy.Shortcut = Shortcut.CtrlT;
							mnuSestavy.Text = "&Sestavy";
							mnuSestavy.UID = "mnuSestavy";
							mnuSestavy.Click += new EventHandler(mnuSestavy_Click);
						}

						mnuZavritAgendu = new AvMenuItem();
						mnuZavritAgendu.Enabled = false;
						mnuZavritAgendu.Icon = null;
						mnuZavritAgendu.ParentUID = null;
						mnuZavritAgendu.Shortcut = Shortcut.CtrlF4;
						mnuZavritAgendu.Text = "&Zavřít agendu";
						mnuZavritAgendu.UID = "mnuZavritAgendu";
						mnuZavritAgendu.Click += new EventHandler(mnuZavritAgendu_Click);
						mnuLogin = new AvMenuItem();
						mnuLogin.Icon = null;
						mnuLogin.ParentUID = null;
						mnuLogin.Text = "&Přihlásit";
						mnuLogin.UID = "mnuLogin";
						// Login reuses the form's Load handler; because the sender is this menu
						// item rather than the form, automatic login is requested only when the
						// automat asks for it.
						mnuLogin.Click += new EventHandler(MainMdiContainer_Load);
						mnuLogout = new AvMenuItem();
						mnuLogout.Enabled = false;
						mnuLogout.Icon = null;
						mnuLogout.ParentUID = null;
						mnuLogout.Text = "O&dhlásit";
						mnuLogout.UID = "mnuLogout";
						mnuLogout.Click += new EventHandler(MainMdiContainer_Logout);
						mnuZmenaHesla = new AvMenuItem();
						mnuZmenaHesla.Enabled = false;
						mnuZmenaHesla.Icon = null;
						mnuZmenaHesla.ParentUID = null;
						mnuZmenaHesla.Text = "Z&měnit heslo";
						mnuZmenaHesla.UID = "mnuZmenaHesla";
						mnuZmenaHesla.Click += new EventHandler(mnuZmenaHesla_Click);

						mnuOddel1 = new AvToolStripSeparator();

						mnuKonec = new AvMenuItem();
						mnuKonec.Icon = null;
						mnuKonec.ParentUID = null;
						mnuKonec.Text = "&Konec";
						mnuKonec.UID = "mnuKonec";
						mnuKonec.Click += new EventHandler(mnuKonec_Click);

						if (Enviroment.BezimBezDatabaze)
							return new ToolStripItem[] {mnuOtevritAgendu, mnuZavritAgendu, mnuOddel1, mnuKonec};
						else
						{
							if (Prizpusobeni.CYVETOAplication.Instance.CYVETOZobrazeni == Prizpusobeni.CYVETOAplication.CYVETOTypZobrazeni.Mobil)
								return new ToolStripItem[] {mnuOtevritAgendu, mnuZavritAgendu, mnuLogin, mnuLogout, mnuZmenaHesla, mnuOddel1, mnuKonec};
							else
								return new ToolStripItem[] {mnuOtevritAgendu, mnuSestavy, mnuZavritAgendu, mnuLogin, mnuLogout, mnuZmenaHesla, mnuOddel1, mnuKonec};
						}
					}
					#endregion
					#region handlery pro polozky menu _soubor_
					#region polozka menu _soubor_ => mnuOtevritAgendu
					/// <summary>
					/// Passing NovaAgenda makes SpustNeboPrepniNaAgendu show the agenda list dialog
					/// instead of launching a definition.
					/// </summary>
					protected virtual void mnuOtevritAgendu_Click(object sender, EventArgs e)
					{
						SpustNeboPrepniNaAgendu(AvSeznamAgend.NovaAgenda, null);
					}
					#endregion
					#region polozka menu _soubor_ => mnuSestavy
					protected virtual void mnuSestavy_Click(object sender, EventArgs e)
					{
						// Looks up the SESTAVY definition and does nothing when none is defined.
						AvSeznamAgend.Item ag = (AvSeznamAgend.Item)AvSeznamDefinovanychAgend.VratDefiniciAgendy("SESTAVY");
						if (ag != null)
							SpustNeboPrepniNaAgendu("SESTAVY", ag);
					}
					#endregion
					#region polozka menu _soubor_ => mnuZavritAgendu
					/// <summary>
					/// Closes every selected agenda while a waiting window is shown, then
					/// re-enables the close item only if agendas remain; errors are reported rather
					/// than thrown.
					/// </summary>
					protected virtual void mnuZavritAgendu_Click(object sender, EventArgs e)
					{
						string formIDWorking = CekaciOkno.NahodOkno("Ukládám nastavení agend...");
						try
						{
							WinControls.Utils.Utils.AvApplicationDoEvents();
							// zavírá se postupně, protože po každém zavření se pořadí vybraných agend změní
							int pocetSpustenychVeStartu, i = 0;
							// i advances only when a close leaves the selection count unchanged,
							// meaning that agenda stayed open; otherwise the next selected agenda
							// has moved into index i. Example: selection A, B, C with B refusing:
							// A closes at i 0, B stays so i becomes 1, C closes, and the loop ends
							// with B left.
							while (i < this.SpusteneAgendy.SelectedItems.Length)
							{
								pocetSpustenychVeStartu = this.SpusteneAgendy.SelectedItems.Length;
								ZavriAgenduSeVsimVsudy(this.SpusteneAgendy.SelectedItems[i].ID);
								if (pocetSpustenychVeStartu == this.SpusteneAgendy.SelectedItems.Length)
									i++;
							}
							// The close item stays enabled only while any agenda is running.
							nastavMenuItemEnabled(mnuZavritAgendu, (Agendy.SpusteneAgendy.Count > 0));
							WinControls.Utils.Utils.AvApplicationDoEvents();
						}
						catch (Exception ex)
						{
							CYVETOErrors.UserErrors(ex);
						}
						finally
						{
							// The waiting window is hidden even when a close throws.
							CekaciOkno.ShodOkno(formIDWorking);
						}
					}
				
					#endregion
					#region polozka menu _soubor_ => mnuZmenaHesla
					/// <summary>
					/// Opens the password dialog for the current session's user ID; ShowAsDialog is
					/// modal, so the handler returns after the dialog closes.
					/// </summary>
					protected virtual void mnuZmenaHesla_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						CYVETO.LanbeVan.RegistrZamestnancu.frmChangePassword frm = new CYVETO.LanbeVan.RegistrZamestnancu.frmChangePassword();
						frm.NactiPassword(CYVETO.CYVETOFramework.Session.Current.CUzivatel_id.ToString());
						frm.ShowAsDialog();
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
					#endregion
					#region polozka menu _soubor_ => mnuKonec
					/// <summary>
					/// Close first runs the Closing handler kontrolaPredClosem; Application.Exit is
					/// called afterwards in any case.
					/// </summary>
					protected virtual void mnuKonec_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						this.Close();
						Application.Exit();
					}
					#endregion
					#endregion
				#endregion
		
				#region sestav menu _vzhled_
					#region vrat menu _vzhled_
					/// <summary>
					/// The Popup handler refreshes the enabled and checked state of these items
					/// every time the menu opens.
					/// </summary>
					protected virtual AvMenuItem vratMenuVzhled()
					{
						mnuVzhled = new AvMenuItem();
						mnuVzhled.Icon = null;
						mnuVzhled.MenuItems.AddRange(vratPolozkyProMenuVzhled());
						mnuVzhled.ParentUID = null;
						mnuVzhled.Text = "&Vzhled agendy";
						mnuVzhled.UID = "mnuVzhled";
						mnuVzhled.Popup += new EventHandler(mnuVzhled_Popup);

						return mnuVzhled;
					}
					#endregion
					#region handler pro menu _vzhled_ -> Popup
					/// <summary>
					/// Sets the appearance items from the current selection: with nothing selected
					/// all agenda-specific items are disabled and unchecked, otherwise they reflect
					/// the combined state of every selected agenda. The agenda-list items always
					/// mirror the list itself.
					/// </summary>
					protected virtual void mnuVzhled_Popup(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						if (SpusteneAgendy.SelectedItems.Length > 0)
						{
							bool uvodniNastaveni = true;
							bool uvodniNadpisKSchovani = true;
							bool uvodniGrupovaniKSchovani = false;
							bool uvodniGrupovaniKSchovaniVse = true;
							AvFramesSeznamDetail.HasDetailEnum uvodniDetai = AvFramesSeznamDetail.HasDetailEnum.Neni;
							bool seznamjeAvSeznamSCudly = false;
							AvFramesSeznamDetail frmseznamD;
							// The title item is checked only if every selected agenda hides its
							// title; grouping is enabled if any frame has a non-null setting and
							// checked only if all such settings are true. Example: one frame with
							// grouping true and one with null gives enabled and checked.
							foreach (IDefiniceAgendy df in SpusteneAgendy.SelectedItems)
							{
								// Every selected agenda is expected to have a registered frame
								// here; an unknown ID would give null.
								frmseznamD = VratFramesSeznamDetailAgendy(df.ID);

								if (uvodniNastaveni)
								{
									nastavMenuItemEnabled(mnuRozmisteniMenu, true);
									uvodniNastaveni = false;
								}
								if (!frmseznamD.JeSchovanyNadpis)
									uvodniNadpisKSchovani = false;
									
								if (!frmseznamD.JeSchovanyGrupovani.IsNull)
								{
									uvodniGrupovaniKSchovani = true;
									if (!frmseznamD.JeSchovanyGrupovani.ToBoolean())
										uvodniGrupovaniKSchovaniVse = false;
								}
								// Nevytvoren only replaces Neni, so a Vytvoren found earlier is
								// never downgraded. Example: one agenda with a built detail and
								// one with an uncreated detail, in either order, gives Vytvoren.
								if (frmseznamD.HasDetail == AvFramesSeznamDetail.HasDetailEnum.Nevytvoren && uvodniDetai == AvFramesSeznamDetail.HasDetailEnum.Neni)
									uvodniDetai = AvFramesSeznamDetail.HasDetailEnum.Nevytvoren;
 
								if (frmseznamD.HasDetail == AvFramesSeznamDetail.HasDetailEnum.Vytvoren)
									uvodniDetai = AvFramesSeznamDetail.HasDetailEnum.Vytvoren;

								if (frmseznamD.SeznamJeAvSeznamSCudly)
									seznamjeAvSeznamSCudly = true;
							}
							nastavMenuItemEnabled(mnuSnulovatNastaveniGridu,seznamjeAvSeznamSCudly);

							// Placing and hiding need a built detail; showing is also allowed for
							// a detail that is not created yet.
							nastavMenuItemEnabled(mnuDetailDole, uvodniDetai == AvFramesSeznamDetail.HasDetailEnum.Vytvoren);
							nastavMenuItemEnabled(mnuDetailNahore, uvodniDetai == AvFramesSeznamDetail.HasDetailEnum.Vytvoren);
							nastavMenuItemEnabled(mnuDetailVlevo, uvodniDetai == AvFramesSeznamDetail.HasDetailEnum.Vytvoren);
							nastavMenuItemEnabled(mnuDetailVpravo, uvodniDetai == AvFramesSeznamDetail.HasDetailEnum.Vytvoren);
							nastavMenuItemEnabled(mnuSkryjDetail, uvodniDetai == AvFramesSeznamDetail.HasDetailEnum.Vytvoren);
							nastavMenuItemEnabled(mnuUkazDetail, uvodniDetai != AvFramesSeznamDetail.HasDetailEnum.Neni);

							nastavMenuItemEnabled(mnuSchovavatNadpisAgendy, true);

							nastavMenuItemChecked(mnuSchovavatNadpisAgendy, uvodniNadpisKSchovani);

							nastavMenuItemEnabled(mnuSchovavatGrupovani,uvodniGrupovaniKSchovani);
							if(uvodniGrupovaniKSchovani)
								nastavMenuItemChecked(mnuSchovavatGrupovani,uvodniGrupovaniKSchovaniVse);
							else
								nastavMenuItemChecked(mnuSchovavatGrupovani,false);
						}
						else
						{
							nastavMenuItemEnabled(mnuDetailDole, false);
							nastavMenuItemEnabled(mnuDetailNahore, false);
							nastavMenuItemEnabled(mnuDetailVlevo, false);
							nastavMenuItemEnabled(mnuDetailVpravo, false);
							nastavMenuItemEnabled(mnuSkryjDetail, false);
							nastavMenuItemEnabled(mnuUkazDetail, false);
							nastavMenuItemEnabled(mnuSnulovatNastaveniGridu, false);
							nastavMenuItemEnabled(mnuRozmisteniMenu, false);

							nastavMenuItemChecked(mnuSchovavatNadpisAgendy, false);
							nastavMenuItemEnabled(mnuSchovavatNadpisAgendy, false);

							nastavMenuItemChecked(mnuSchovavatGrupovani, false);
							nastavMenuItemEnabled(mnuSchovavatGrupovani, false);
						}
						// Runs for both branches: the hide option, dock and icon size checks
						// describe the agenda list itself, not the selected agendas.
						nastavMenuItemChecked(mnuSchovavatSezSpustAgend, SpusteneAgendy.JeSchovan);


						// Exactly one dock position is checked; Left and any other dock value
						// check the left item.
						switch (SpusteneAgendy.Dock)
						{
							case DockStyle.Right :
							{
								nastavMenuItemChecked(mnuSpusteneAgendyVlevo, false);
								nastavMenuItemChecked(mnuSpusteneAgendyVpravo, true);
								nastavMenuItemChecked(mnuSpusteneAgendyNahore, false);
								nastavMenuItemChecked(mnuSpusteneAgendyDole, false);
								break;
							}
							case DockStyle.Top:
							{
								nastavMenuItemChecked(mnuSpusteneAgendyVlevo, false);
								nastavMenuItemChecked(mnuSpusteneAgendyVpravo, false);
								nastavMenuItemChecked(mnuSpusteneAgendyNahore, true);
								nastavMenuItemChecked(mnuSpusteneAgendyDole, false);
								break;
							}
							case DockStyle.Bottom:
							{
								nastavMenuItemChecked(mnuSpusteneAgendyVlevo, false);
								nastavMenuItemChecked(mnuSpusteneAgendyVpravo, false);
								nastavMenuItemChecked(mnuSpusteneAgendyNahore, false);
								nastavMenuItemChecked(mnuSpusteneAgendyDole, true);
								break;
							}
							default :
							{
								nastavMenuItemChecked(mnuSpusteneAgendyVlevo, true);
								nastavMenuItemChecked(mnuSpusteneAgendyVpravo, false);
								nastavMenuItemChecked(mnuSpusteneAgendyNahore, false);
								nastavMenuItemChecked(mnuSpusteneAgendyDole, false);
								break;
							}
						}
						nastavMenuItemChecked(mnuSpusteneAgendyLargeIcons, SpusteneAgendy.JsouZobrazenyVelkeIkony);
						nastavMenuItemChecked(mnuSpusteneAgendySmallIcons, !SpusteneAgendy.JsouZobrazenyVelkeIkony);
						
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
					#endregion
					#region vrat polozky pro menu _vzhled_
					/// <summary>
					/// Creates the appearance items; the eight agenda-list items are grouped under
					/// mnuSpusteneAgendy, whose visibility inicializujPrvekProSeznamSpustenychAgend
					/// later adjusts to the list's features.
					/// </summary>
					protected virtual ToolStripItem[] vratPolozkyProMenuVzhled()
					{
						mnuSkryjDetail = new AvMenuItem();
						mnuSkryjDetail.Icon = null;
						mnuSkryjDetail.ParentUID = null;
						mnuSkryjDetail.Text = "&Skrýt detail";
						mnuSkryjDetail.UID = "mnuSkryjDetail";
						mnuSkryjDetail.Click += new EventHandler(mnuSkryjDetail_Click);
						mnuUkazDetail = new AvMenuItem();
						mnuUkazDetail.Icon = null;
						mnuUkazDetail.ParentUID = null;
						mnuUkazDetail.Text = "&Zobrazit detail";
						mnuUkazDetail.UID = "mnuUkazDetail";
						mnuUkazDetail.Click += new EventHandler(mnuUkazDetail_Click);
						mnuDetailDole = new AvMenuItem();
						mnuDetailDole.Icon = null;
						mnuDetailDole.ParentUID = null;
						mnuDetailDole.Text = "&Detail dole";
						mnuDetailDole.UID = "mnuDetailDole";
						mnuDetailDole.Click += new EventHandler(mnuDetailDole_Click);
						mnuDetailNahore = new AvMenuItem();
						mnuDetailNahore.Icon = null;
						mnuDetailNahore.ParentUID = null;
						mnuDetailNahore.Text = "D&etail nahoře";
						mnuDetailNahore.UID = "mnuDetailNahore";
						mnuDetailNahore.Click += new EventHandler(mnuDetailNahore_Click);
						mnuDetailVpravo = new AvMenuItem();
						mnuDetailVpravo.Icon = null;
						mnuDetailVpravo.ParentUID = null;
						mnuDetailVpravo.Text = "De&tail vpravo";
						mnuDetailVpravo.UID = "mnuDetailVpravo";
						mnuDetailVpravo.Click += new EventHandler(mnuDetailVpravo_Click);
						mnuDetailVlevo = new AvMenuItem();
						mnuDetailVlevo.Icon = null;
						mnuDetailVlevo.ParentUID = null;
						mnuDetailVlevo.Text = "Det&ail vlevo";
						mnuDetailVlevo.UID = "mnuDetailVlevo";
						mnuDetailVlevo.Click += new EventHandler(mnuDetailVlevo_Click);
						mnuOddel2 = new AvToolStripSeparator();
						mnuRozmisteniMenu = new AvMenuItem();
						mnuRozmisteniMenu.Icon = null;
						mnuRozmisteniMenu.ParentUID = null;
						mnuRozmisteniMenu.Text = "&Rozmístění menu";
						mnuRozmisteniMenu.UID = "mnuRozmisteniMenu";
						mnuRozmisteniMenu.Click += new EventHandler(mnuRozmisteniMenu_Click);

						mnuSpusteneAgendySkryt = new AvMenuItem();
						mnuSpusteneAgendySkryt.Icon = null;
						mnuSpusteneAgendySkryt.ParentUID = null;
						mnuSpusteneAgendySkryt.Text = "S&krýt";
						mnuSpusteneAgendySkryt.UID = "mnuSpusteneAgendySkryt";
						mnuSpusteneAgendySkryt.Click += new EventHandler(mnuSpusteneAgendySkryt_Click);
						mnuSpusteneAgendyVlevo = new AvMenuItem();
						mnuSpusteneAgendyVlevo.Icon = null;
						mnuSpusteneAgendyVlevo.ParentUID = null;
						mnuSpusteneAgendyVlevo.Text = "&Vlevo";
						mnuSpusteneAgendyVlevo.UID = "mnuSpusteneAgendyVlevo";
						mnuSpusteneAgendyVlevo.Click += new EventHandler(mnuSpusteneAgendyVlevo_Click);
						mnuSpusteneAgendyVpravo = new AvMenuItem();
						mnuSpusteneAgendyVpravo.Icon = null;
						mnuSpusteneAgendyVpravo.ParentUID = null;
						mnuSpusteneAgendyVpravo.Text = "V&pravo";
						mnuSpusteneAgendyVpravo.UID = "mnuSpusteneAgendyVpravo";
						mnuSpusteneAgendyVpravo.Click += new EventHandler(mnuSpusteneAgendyVpravo_Click);
						mnuSpusteneAgendyDole = new AvMenuItem();
						mnuSpusteneAgendyDole.Icon = null;
						mnuSpusteneAgendyDole.ParentUID = null;
						mnuSpusteneAgendyDole.Text = "&Dole";
						mnuSpusteneAgendyDole.UID = "mnuSpusteneAgendyDole";
						mnuSpusteneAgendyDole.Click += new EventHandler(mnuSpusteneAgendyDole_Click);
						mnuSpusteneAgendyNahore = new AvMenuItem();
						mnuSpusteneAgendyNahore.Icon = null;
						mnuSpusteneAgendyNahore.ParentUID = null;
						mnuSpusteneAgendyNahore.Text = "&Nahoře";
						mnuSpusteneAgendyNahore.UID = "mnuSpusteneAgendyNahore";
						mnuSpusteneAgendyNahore.Click += new EventHandler(mnuSpusteneAgendyNahore_Click);
						mnuSpusteneAgendySmallIcons = new AvMenuItem();
						mnuSpusteneAgendySmallIcons.Icon = null;
						mnuSpusteneAgendySmallIcons.ParentUID = null;
						mnuSpusteneAgendySmallIcons.Text = "&Malé ikony";
						mnuSpusteneAgendySmallIcons.UID = "mnuSpusteneAgendySmallIcons";
						mnuSpusteneAgendySmallIcons.Click += new EventHandler(mnuSpusteneAgendySmallIcons_Click);
						mnuSpusteneAgendyLargeIcons = new AvMenuItem();
						mnuSpusteneAgendyLargeIcons.Icon = null;
						mnuSpusteneAgendyLargeIcons.ParentUID = null;
						mnuSpusteneAgendyLargeIcons.Text = "V&elké ikony";
						mnuSpusteneAgendyLargeIcons.UID = "mnuSpusteneAgendyLargeIcons";
						mnuSpusteneAgendyLargeIcons.Click += new EventHandler(mnuSpusteneAgendyLargeIcons_Click);
						mnuSchovavatSezSpustAgend = new AvMenuItem();
						mnuSchovavatSezSpustAgend.Icon = null;
						mnuSchovavatSezSpustAgend.ParentUID = null;
						mnuSchovavatSezSpustAgend.Text = "&Skrývat agendy";
						mnuSchovavatSezSpustAgend.UID = "mnuSchovavatSezSpustAgend";
						mnuSchovavatSezSpustAgend.Click += new EventHandler(mnuSchovavatSezSpustAgend_Click);
						mnuSpusteneAgendy = new AvMenuItem();
						mnuSpusteneAgendy.Icon = null;
						mnuSpusteneAgendy.ParentUID = null;
						mnuSpusteneAgendy.Text = "Sez&nam spuštěných agend";
						mnuSpusteneAgendy.UID = "mnuSpusteneAgendy";
						mnuSpusteneAgendy.MenuItems.AddRange(new AvMenuItem[] {mnuSpusteneAgendySkryt, mnuSchovavatSezSpustAgend,
																			  mnuSpusteneAgendyVlevo, mnuSpusteneAgendyVpravo,
																			  mnuSpusteneAgendyNahore, mnuSpusteneAgendyDole,
																			  mnuSpusteneAgendySmallIcons, mnuSpusteneAgendyLargeIcons});

						mnuOddel3 = new AvToolStripSeparator();

						mnuSchovavatNadpisAgendy = new AvMenuItem();
						mnuSchovavatNadpisAgendy.Icon = null;
						mnuSchovavatNadpisAgendy.ParentUID = null;
						mnuSchovavatNadpisAgendy.Text = "Skrý&vat název agendy";
						mnuSchovavatNadpisAgendy.UID = "mnuSchovavatNadpisAgendy";
						mnuSchovavatNadpisAgendy.Click += new EventHandler(mnuSchovavatNadpisAgendy_Click);
						mnuSchovavatGrupovani = new AvMenuItem();
						mnuSchovavatGrupovani.Icon = null;
						mnuSchovavatGrupovani.ParentUID = null;
						mnuSchovavatGrupovani.Text = "Skrývat &pole pro seskupení";
						mnuSchovavatGrupovani.UID = "mnuSchovavatGrupovani";
						mnuSchovavatGrupovani.Click += new EventHandler(mnuSchovavatGrupovani_Click);

						mnuOddel4 = new AvToolStripSeparator();
						mnuSnulovatNastaveniGridu = new AvMenuItem();
						mnuSnulovatNastaveniGridu.Icon = null;
						mnuSnulovatNastaveniGridu.ParentUID = null;
						mnuSnulovatNastaveniGridu.Text = "Zá&kladní nastavení seznamu";
						mnuSnulovatNastaveniGridu.UID = "mnuSnulovatNastaveniGridu";
						mnuSnulovatNastaveniGridu.Click += new EventHandler(mnuSnulovatNastaveniGridu_Click);

						return new ToolStripItem[] {mnuSkryjDetail, mnuUkazDetail, mnuDetailDole,
												  mnuDetailNahore, mnuDetailVpravo, mnuDetailVlevo, 
												  mnuOddel2, mnuRozmisteniMenu, mnuSpusteneAgendy,
												  mnuOddel3, mnuSchovavatNadpisAgendy, mnuSchovavatGrupovani, mnuOddel4, mnuSnulovatNastaveniGridu};
					}
					#endregion
					#region handlery pro polozky menu _Vzhled_
						#region polozka menu _Vzhled_ => skryj detail
					/// <summary>
					/// Hides the detail of every selected agenda that has one and asks for that
					/// state to be kept when the agenda closes.
					/// </summary>
					protected virtual void mnuSkryjDetail_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						hideOrShowDetailOfSelected(false);
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => zobrazit detail
					/// <summary>
					/// Shows the detail of every selected agenda that has one, keeping that state
					/// for when the agenda closes.
					/// </summary>
					protected virtual void mnuUkazDetail_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						hideOrShowDetailOfSelected(true);
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => detail dole
					/// <summary>
					/// Only details already built are moved; see UmistiDetailProVybrane.
					/// </summary>
					protected virtual void mnuDetailDole_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						UmistiDetailProVybrane(AvFramesSeznamDetail.DetailLocation.Bottom);
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => detail nahore
					protected virtual void mnuDetailNahore_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						UmistiDetailProVybrane(AvFramesSeznamDetail.DetailLocation.Top);
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => detail vpravo
					protected virtual void mnuDetailVpravo_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						UmistiDetailProVybrane(AvFramesSeznamDetail.DetailLocation.Right);
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => detail vlevo
					protected virtual void mnuDetailVlevo_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						UmistiDetailProVybrane(AvFramesSeznamDetail.DetailLocation.Left);
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => rozmisteni menu
					/// <summary>
					/// Works on the first selected agenda only. After OK the frame's grid menu is
					/// removed and rebuilt from the edited avMenu, then the agenda is switched to
					/// and brought to the front so the new menu is shown; an agenda without its own
					/// menu gets an information box.
					/// </summary>
					protected virtual void mnuRozmisteniMenu_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						if (SpusteneAgendy.SelectedItems.Length>0)
						{
                            string agenda_id = SpusteneAgendy.SelectedItems[0].ID;
							AvFramesSeznamDetail frmSeznamD = VratFramesSeznamDetailAgendy(agenda_id);
							AvSeznamMenu avMenu = frmSeznamD.GetAvMenu(agenda_id);
							if (avMenu != null)
							{
								frmUpravaAgendy frmUA = new frmUpravaAgendy(avMenu);
								frmUA.NadpisNadForm = "Úprava menu - agenda '" + SpusteneAgendy.SelectedItems[0].Label + "'";
								if (frmUA.ShowAsDialog() == DialogResult.OK)
								{
									frmSeznamD.RemoveMenu(agenda_id,false);
									frmSeznamD.AddToGridMenu(avMenu,agenda_id);
									this.SwitchTo(agenda_id);
									frmSeznamD.BringToFront();
								}
							}
							else
								AvMessageBox.Show("Agenda nemá definované vlastní menu.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => seznam spustenych agend -> skryt
					/// <summary>
					/// Hides the list once; unlike mnuSchovavatSezSpustAgend_Click it leaves
					/// JeSchovan unchanged.
					/// </summary>
					protected virtual void mnuSpusteneAgendySkryt_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						SpusteneAgendy.SkryjSe();
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => seznam spustenych agend -> male ikony
					/// <summary>
					/// Switches the agenda list to small icons; the popup then checks the
					/// small-icon item because it mirrors JsouZobrazenyVelkeIkony.
					/// </summary>
					protected virtual void mnuSpusteneAgendySmallIcons_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						SpusteneAgendy.JsouZobrazenyVelkeIkony = false;
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => seznam spustenych agend -> velke ikony
					protected virtual void mnuSpusteneAgendyLargeIcons_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						SpusteneAgendy.JsouZobrazenyVelkeIkony = true;
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => seznam spustenych agend -> nahore
					/// <summary>
					/// Docking at the top is allowed in every display type.
					/// </summary>
					protected virtual void mnuSpusteneAgendyNahore_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						SpusteneAgendy.Dock = DockStyle.Top;
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => seznam spustenych agend -> dole
					/// <summary>
					/// Bottom, right and left docking are ignored in the Mobil display type.
					/// </summary>
					protected virtual void mnuSpusteneAgendyDole_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						if (Prizpusobeni.CYVETOAplication.Instance.CYVETOZobrazeni != Prizpusobeni.CYVETOAplication.CYVETOTypZobrazeni.Mobil)
							SpusteneAgendy.Dock = DockStyle.Bottom;
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => seznam spustenych agend -> vpravo
					protected virtual void mnuSpusteneAgendyVpravo_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						if (Prizpusobeni.CYVETOAplication.Instance.CYVETOZobrazeni != Prizpusobeni.CYVETOAplication.CYVETOTypZobrazeni.Mobil)
							SpusteneAgendy.Dock = DockStyle.Right;
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => seznam spustenych agend -> vlevo
					protected virtual void mnuSpusteneAgendyVlevo_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						if (Prizpusobeni.CYVETOAplication.Instance.CYVETOZobrazeni != Prizpusobeni.CYVETOAplication.CYVETOTypZobrazeni.Mobil)
							SpusteneAgendy.Dock = DockStyle.Left;
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => seznam spustenych agend -> skryvat sez. spust. agend
					/// <summary>
					/// Toggles the check mark, stores it in JeSchovan and then hides or shows the
					/// list to match; SaveOptionToXML and ReadOptionFromXML persist the same flag.
					/// </summary>
					protected virtual void mnuSchovavatSezSpustAgend_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						mnuSchovavatSezSpustAgend.Checked = !mnuSchovavatSezSpustAgend.Checked;
						SpusteneAgendy.JeSchovan = mnuSchovavatSezSpustAgend.Checked;
						if (mnuSchovavatSezSpustAgend.Checked)
							SpusteneAgendy.SkryjSe();
						else
							SpusteneAgendy.ZobrazSe();
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => skryvat nadpis agendy
					/// <summary>
					/// With nothing selected the check mark is not toggled. Otherwise the new state
					/// is written to every selected frame, replacing any mixed states the popup
					/// summarised.
					/// </summary>
					protected virtual void mnuSchovavatNadpisAgendy_Click(object sender, EventArgs e)
					{
                        WinControls.Utils.Utils.AvApplicationDoEvents();
                        if (SpusteneAgendy.SelectedItems.Length>0)
                        {
                            mnuSchovavatNadpisAgendy.Checked = !mnuSchovavatNadpisAgendy.Checked;
                            AvFramesSeznamDetail frsd;
                            foreach (IDefiniceAgendy df in SpusteneAgendy.SelectedItems)
                            {
                                frsd = VratFramesSeznamDetailAgendy(df.ID);
                                frsd.JeSchovanyNadpis=mnuSchovavatNadpisAgendy.Checked;
                            }
                        }
                        WinControls.Utils.Utils.AvApplicationDoEvents();
					}
					#endregion
						#region VratFramesSeznamDetailAgendy
							/// <summary>
							/// Tato metoda vrací objekt který vlastní seznam a detail agendy.
							/// </summary>
							/// <param name="uid">
							/// Identifikátor agendy.
							/// </param>
							/// <returns>
							/// Objekt vlastnící seznam a detail agendy.
							/// </returns>
							public AvFramesSeznamDetail VratFramesSeznamDetailAgendy(string uid)
							{
								// Returns null when no frame is registered for the ID; the cast
								// throws only if something of another type was stored under that
								// key.
								return  (AvFramesSeznamDetail) tabulkaObjektu[uid + "SD"];
							}
						#endregion
						#region polozka menu _Vzhled_ => skryvat grupovani
					/// <summary>
					/// Writes the toggled state as a DBBool to each selected frame; the popup
					/// checks this item only when every non-null frame value is true.
					/// </summary>
					protected virtual void mnuSchovavatGrupovani_Click(object sender, EventArgs e)
                    {
                        WinControls.Utils.Utils.AvApplicationDoEvents();
                        if (SpusteneAgendy.SelectedItems.Length>0)
                        {
                            mnuSchovavatGrupovani.Checked = !mnuSchovavatGrupovani.Checked;
                            AvFramesSeznamDetail frsd;
                            foreach (IDefiniceAgendy df in SpusteneAgendy.SelectedItems)
                            {
                                frsd = VratFramesSeznamDetailAgendy(df.ID);
                                frsd.JeSchovanyGrupovani=(DBBool)mnuSchovavatGrupovani.Checked;
                            }
                        }
                        WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
						#region polozka menu _Vzhled_ => snulovat nastaveni gridu
					/// <summary>
					/// Resets saved grid settings only for selected agendas whose list reports
					/// SeznamJeAvSeznamSCudly. With one agenda selected a plain yes/no question is
					/// asked; with several, a detail box lists the affected agenda titles.
					/// </summary>
					protected virtual void mnuSnulovatNastaveniGridu_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						if (SpusteneAgendy.SelectedItems.Length>0)
						{
							bool pouzij = false;
							string seznamAgend = "";
							AvFramesSeznamDetail frsd;
							foreach (IDefiniceAgendy df in SpusteneAgendy.SelectedItems)
							{
								frsd = VratFramesSeznamDetailAgendy(df.ID);
								if (frsd.SeznamJeAvSeznamSCudly)
								{
									// Titles are joined with CR LF, so agendas titled A and B give
									// A, a line break, then B.
									if (seznamAgend != "")
										seznamAgend += "\r\n";
									seznamAgend += frsd.NadpisNadAgendou;
								}
							}
							// If no selected agenda has such a list, pouzij stays false and
							// nothing is asked or reset.
							if (seznamAgend != "")
							{
								if (SpusteneAgendy.SelectedItems.Length>1)
								{
									if (DialogResult.Yes == AvMessageBoxDetail.Show("Opravdu si přejete nastavit základní nastavení seznamu\n\rpro vybrané agendy?", "Info",
										MessageBoxButtons.YesNo,MessageBoxDefaultButton.Button1, false,
										seznamAgend, "Agendy, u kterých se změna projeví:", false))
										pouzij = true;
								}
								else
								{
									if (DialogResult.Yes == AvMessageBox.Show("Opravdu si přejete nastavit základní nastavení seznamu?", "Info",
										                      MessageBoxButtons.YesNo, MessageBoxIcon.Question))
										pouzij = true;
								}
							}
							if (pouzij)
							{
                                Control ctrl;
                                foreach (IDefiniceAgendy df in SpusteneAgendy.SelectedItems)
								{
									// The list control is taken from the running agenda, and only
									// ISeznamSCudlySeVsemaVlastnostma implementations have their
									// XML settings deleted.
									ctrl = (Control)Agendy.SpusteneAgendy[df.ID].Seznam;
                                    
                                    if (ctrl is ISeznamSCudlySeVsemaVlastnostma)
										((ISeznamSCudlySeVsemaVlastnostma)ctrl).SmazNastaveniZXml();
								}
							}
						}
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
						#endregion
					#endregion
				#endregion
		
				#region sestav menu _okno_
					#region VrathlavniMenu
					/// <summary>
					/// Popup and Click both rebuild the window list, so it is current whenever the
					/// menu is opened.
					/// </summary>
					protected virtual AvMenuItem vratMenuOkno()
					{
						mnuOkno = new AvMenuItem();
						mnuOkno.Icon = null;
						mnuOkno.ParentUID = null;
						mnuOkno.Text = "&Okno";
						mnuOkno.UID = "mnuOkno";
						mnuOkno.Popup += new EventHandler(mnuOkno_Click);
						mnuOkno.Click += new EventHandler(mnuOkno_Click);
						return mnuOkno;
					}
					#endregion
					#region Vrat ZavisleFormy ke spusteným agendám
					/// <summary>
					/// Maps each dependent form of every running agenda to that agenda's ID; for an
					/// AvFormBasedOnUserControl the key is its Thisform. Returns null when no
					/// agenda reports a form, and Hashtable.Add throws if the same form is reported
					/// twice.
					/// </summary>
					public Hashtable VratZavisleFormyAgend()
					{
						Hashtable ZavisleFormy = null;
						Control[] zavisleFormy;
						for (int i=0; i<Agendy.SpusteneAgendy.Count; i++)
						{
							zavisleFormy = Agendy.SpusteneAgendy[i].GetDependency();
							if (zavisleFormy!=null)
							{
								foreach(Control zavForm in zavisleFormy)
								{
									if (zavForm != null)
									{
										if (zavForm is AvFormBasedOnUserControl)
										{
											if (ZavisleFormy == null)
												ZavisleFormy = new Hashtable(); 
											ZavisleFormy.Add(((AvFormBasedOnUserControl)zavForm).Thisform, Agendy.SpusteneAgendy[i].ID);
										}
										else
										{
											if (zavForm is Form)
											{
												if (ZavisleFormy == null)
													ZavisleFormy = new Hashtable(); 
												ZavisleFormy.Add((Form)zavForm, Agendy.SpusteneAgendy[i].ID);
											}
										}
									}
								}
							}
						}
						return ZavisleFormy;
					}
					#endregion
					#region mnuOkno_Click
					/// <summary>
					/// Clears and refills the menu each time it opens; each item's UID is its index
					/// into openWindows so mnuOkno_Select can find the form. Hashtable enumeration
					/// order is not defined, so items can appear in any order.
					/// </summary>
					protected virtual void mnuOkno_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						mnuOkno.MenuItems.Clear();
						Hashtable prvky = VratZavisleFormyAgend();
						if (prvky != null)
						{
							if (prvky.Count > 0)
							{
								AvMenuItem[] windowItems = new AvMenuItem[prvky.Count];
								openWindows = new Form[prvky.Count];
								
								int i = 0;
								foreach (System.Collections.DictionaryEntry zavForm in prvky)
								{
									openWindows[i] = (Form)zavForm.Key;
									windowItems[i] = new AvMenuItem(((Form)zavForm.Key).Text, new EventHandler(this.mnuOkno_Select));
									windowItems[i].UID = i.ToString();
									i++;
								}
								//přidání do menu
								mnuOkno.MenuItems.AddRange(windowItems);
							}
						}
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
					#endregion
				#endregion

				#region sestav menu _napoveda_
					#region vrat menu _napoveda_
					protected virtual AvMenuItem vratMenuNapoveda()
					{
						mnuNapoveda = new AvMenuItem();
						mnuNapoveda.Icon = null;
						mnuNapoveda.MenuItems.AddRange(vratPolozkyProMenuNapoveda());
						mnuNapoveda.ParentUID = null;
						mnuNapoveda.Text = "&Nápověda";
						mnuNapoveda.UID = "mnuNapoveda";

						return mnuNapoveda;
					}
					#endregion
					#region vrat polozky pro menu _napoveda_
					/// <summary>
					/// mnuOProgramu and mnuUserClipboard start disabled and are enabled by a
					/// successful login; the help item is always available.
					/// </summary>
					protected virtual AvMenuItem[] vratPolozkyProMenuNapoveda()
					{
						mnuOProgramu = new AvMenuItem();
						mnuOProgramu.Enabled = false;
						mnuOProgramu.Icon = null;
						mnuOProgramu.ParentUID = null;
						mnuOProgramu.Text = "O a&plikaci";
						mnuOProgramu.UID = "mnuOProgramu";
						mnuOProgramu.Click += new EventHandler(mnuOProgramu_Click);

                        mnuUserClipboard = new AvMenuItem();
                        mnuUserClipboard.Enabled = false;
                        mnuUserClipboard.Icon = null;
                        mnuUserClipboard.ParentUID = null;
                        mnuUserClipboard.Text = "Uživatelská schránka";
                        mnuUserClipboard.UID = "mnuUserClipboard";
                        mnuUserClipboard.Click += new EventHandler(mnuUserClipboard_Click);
						
                        mnuUkazHelp = new AvMenuItem();
						mnuUkazHelp.Icon = null;
						mnuUkazHelp.ParentUID = null;
						mnuUkazHelp.Text = "&Zobrazit nápovědu";
						mnuUkazHelp.UID = "mnuUkazHelp";
						mnuUkazHelp.Click += new EventHandler(mnuUkazHelp_Click);

						return new AvMenuItem[] {mnuOProgramu, mnuUserClipboard, mnuUkazHelp};
					}
					#endregion
					#region handlery pro polozky menu _Napoveda_
					#region polozka menu _Napoveda_ => mnuOProgramu
					/// <summary>
					/// For a selected PraAgenda the module name is its AssemblyName without the
					/// first two characters, e.g. "ABModul" gives "Modul". A name shorter than two
					/// characters makes Remove throw; that is only written to debug output and the
					/// name stays empty.
					/// </summary>
					protected virtual void mnuOProgramu_Click(object sender, EventArgs e)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						string jmenoModulu = "";
						if (SpusteneAgendy.SelectedItems.Length != 0)
						{
							if (SpusteneAgendy.SelectedItems[0] is PraAgenda)
							{
								try
								{
									PraAgenda sel = (PraAgenda)SpusteneAgendy.SelectedItems[0];
									jmenoModulu = sel.AssemblyName.Remove(0,2);
								}
								catch  (Exception ex)
								{
									System.Diagnostics.Debug.WriteLine(ex.Message);
								}
							}
						}
						zobrazInformaceOProgramu(jmenoModulu);
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
					#endregion
                    #region mnuUserClipboard
                    /// <summary>
                    /// Passes null to the clipboard form's constructor and shows it modally.
                    /// </summary>
                    protected virtual void mnuUserClipboard_Click(object sender, EventArgs e)
                    {
                        CYVETO.Servis.frmUzivatelskeSchranky frmI = new CYVETO.Servis.frmUzivatelskeSchranky(null);
                        frmI.ShowAsDialog();
                    }
                    #endregion
					#region polozka menu _Napoveda_ => mnuUkazHelp
					/// <summary>
					/// The help file defaults to OvladaniAplikace.chm; for a selected PraAgenda it
					/// becomes the AssemblyName without its first two characters plus .chm, or the
					/// agenda's own help file property when that is set.
					/// </summary>
					protected virtual void mnuUkazHelp_Click(object sender, EventArgs e)
					{
						ReadServerFiles rsf = new ReadServerFiles();
						string adrKterySeNemaze = Enviroment.AdresarKterySeNemaze + @"\Helpy";
						string nazevSouboru = @"OvladaniAplikace.chm";
						if (SpusteneAgendy.SelectedItems.Length != 0)
						{
							if (SpusteneAgendy.SelectedItems[0] is PraAgenda)
							{
								nazevSouboru = ((PraAgenda)SpusteneAgendy.SelectedItems[0]).AssemblyName.Remove(0,2) + ".chm";
								// nápověda specifikovaná v modulu
								if (((PraAgenda)SpusteneAgendy.SelectedItems[0]).CYVETOHelpFile != null)
									nazevSouboru = ((PraAgenda)SpusteneAgendy.SelectedItems[0]).CYVETOHelpFile;
							}
						}

						// The local check looks under the application base directory plus
						// AdresarKterySeNemaze\Helpy; answering No ends the handler without
						// showing any help.
						if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\" + adrKterySeNemaze + "\\" + nazevSouboru))
						{
							if (AvMessageBox.Show("Soubor nápovědy nebyl nalezen.\nPřejete si stáhnout soubor nápovědy z aplikačního serveru ?",
								"Nápověda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								return;
						}

                        // If the module help cannot be shown, the general OvladaniAplikace.chm is
                        // tried, and a message appears only if that fails too; the path comes from
                        // ReadServerFiles.ReturnLocation.
                        try
                        {
                            Help.ShowHelp(this, rsf.ReturnLocation(nazevSouboru, adrKterySeNemaze, adrKterySeNemaze));
                        }
                        catch
                        {
                            try
                            {
                                Help.ShowHelp(this, rsf.ReturnLocation(@"OvladaniAplikace.chm", adrKterySeNemaze, adrKterySeNemaze));
                            }
                            catch
                            {
                                AvMessageBox.Show("Nápověda k vybranému modulu nebyla nalezena.", "Nápověda", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
					#endregion
					#endregion
				#endregion
			#endregion
		#endregion

		#region inicializuj prvek pro seznam spustenych agend
			#region pridavaci metoda
		/// <summary>
		/// Adds the frame panel, the given control and the status bar in that order, which fixes
		/// their order among the form's docked controls.
		/// </summary>
		public virtual void UmistiDoCtrlProSpusteneAgendy(Control ctrl)
		{
			Controls.AddRange(new Control[] {panelProRamecek, ctrl, StatusBar1});
		}
			#endregion
			#region inicializacni metoda
		/// <summary>
		/// Takes the agenda list from HlavniTrida or falls back to a new SeznamSpustenychAgend,
		/// wires its events and adjusts the appearance menu to the list's capabilities; it must run
		/// after the menus are built.
		/// </summary>
		protected void inicializujPrvekProSeznamSpustenychAgend()
		{
			SpusteneAgendy = HlavniTrida.Instance.VratSeznamSpustenychAgend();
			if (SpusteneAgendy == null)
				SpusteneAgendy = new SeznamSpustenychAgend();

			SpusteneAgendy.OnOtevriSeznamAgend += new OtevriSeznamAgendDelegate(SpusteneAgendy_OnOtevriSeznamAgend);
			SpusteneAgendy.OnSelectEvent += new AgendaClickDelegate(SpusteneAgendy_OnSelectEvent);
			SpusteneAgendy.ZavriAgendu += new EventHandler(SpusteneAgendy_ZavriAgendu);

			// The whole submenu is hidden only when the list supports none of hiding, docking and
			// icon size; otherwise each group of items is shown just for the feature the list
			// supports.
			if (!SpusteneAgendy.JeSkryvatelny && !SpusteneAgendy.JeUmistitelnyNahoreDoleVpravoVlevo && !SpusteneAgendy.MaVelkemMaleIkony)
				nastavMenuItemVisible(mnuSpusteneAgendy, false);
			else
			{
				nastavMenuItemVisible(mnuSpusteneAgendy, true);

				bool tmp = false;
				if (SpusteneAgendy.JeSkryvatelny)
					tmp = true;
				nastavMenuItemVisible(mnuSpusteneAgendySkryt, tmp);
				nastavMenuItemVisible(mnuSchovavatSezSpustAgend, tmp);

				tmp = false;
				if (SpusteneAgendy.JeUmistitelnyNahoreDoleVpravoVlevo)
					tmp = true;
				nastavMenuItemVisible(mnuSpusteneAgendyVlevo, tmp);
				nastavMenuItemVisible(mnuSpusteneAgendyVpravo, tmp);
				nastavMenuItemVisible(mnuSpusteneAgendyNahore, tmp);
				nastavMenuItemVisible(mnuSpusteneAgendyDole, tmp);

				tmp = false;
				if (SpusteneAgendy.MaVelkemMaleIkony)
					tmp = true;
				nastavMenuItemVisible(mnuSpusteneAgendySmallIcons, tmp);
				nastavMenuItemVisible(mnuSpusteneAgendyLargeIcons, tmp);
			}

			// Layout events are wired only when the list sits inside this window, because only
			// then do its size and dock change the width left for agenda frames.
			if (SpusteneAgendy.JsemCtrlUmistVMDICtrl)
			{
				SpusteneAgendy.ProbehloZobrazeniSkryti += new EventHandler(SpusteneAgendy_ProbehloZobrazeniSkryti);
				SpusteneAgendy.DockChanged += new EventHandler(SpusteneAgendy_DockChanged);
				((Control)SpusteneAgendy).TabIndex = 2;
				((Control)SpusteneAgendy).Name = "SpusteneAgendy";
			}

			// The list joins the window through ZapojSeDoObehu and is then reset with
			// NastavDefault.
			SpusteneAgendy.ZapojSeDoObehu(this);
			SpusteneAgendy.NastavDefault();
		}
		#endregion
			#region SpusteneAgendy_OnOtevriSeznamAgend
		/// <summary>
		/// While the login item is enabled nobody is logged in, so a request to open the agenda
		/// list starts login instead; otherwise the agenda list dialog is shown.
		/// </summary>
		protected virtual void SpusteneAgendy_OnOtevriSeznamAgend()
		{
			if (mnuLogin.Enabled)
                this.MainMdiContainer_Load(this,null);
            else
                SpustNeboPrepniNaAgendu(AvSeznamAgend.NovaAgenda, null);
		}
			#endregion
			#region SpusteneAgendy_OnSelectEvent
		/// <summary>
		/// Switches by the agenda's ID; the uid argument is not used.
		/// </summary>
		protected virtual void SpusteneAgendy_OnSelectEvent(string uid, IDefiniceAgendy agenda)
		{
			WinControls.Utils.Utils.AvApplicationDoEvents();
			SwitchTo(agenda.ID);
			WinControls.Utils.Utils.AvApplicationDoEvents();
		}
			#endregion
			#region SpusteneAgendy_ZavriAgendu
		/// <summary>
		/// The agenda list passes the agenda ID as the sender; null or empty text is ignored, and
		/// errors during closing are reported rather than thrown.
		/// </summary>
		protected virtual void SpusteneAgendy_ZavriAgendu(object sender, EventArgs e)
		{
			if (sender != null && sender.ToString() != "")
			{
				try
				{
					WinControls.Utils.Utils.AvApplicationDoEvents();
					ZavriAgenduSeVsimVsudy(sender.ToString());
					WinControls.Utils.Utils.AvApplicationDoEvents();
				}
				catch (Exception ex)
				{
					CYVETOErrors.UserErrors(ex);
				}
			}
		}
			#endregion
			#region SpusteneAgendy_ProbehloZobrazeniSkryti
		protected virtual void SpusteneAgendy_ProbehloZobrazeniSkryti(object sender, EventArgs e)
		{
			// Both list events recompute side-by-side widths, since hiding, showing or redocking
			// the list changes the space left.
			nastavVelikostViceAgend();
		}
			#endregion
			#region SpusteneAgendy_DockChanged
		protected virtual void SpusteneAgendy_DockChanged(object sender, EventArgs e)
		{
			nastavVelikostViceAgend();
		}
			#endregion
		#endregion

		#region eventy pro nahazovani kurzoru
		/// <summary>
		/// Forwards the new cursor to the form and to each panel through AvInvoke. Exceptions whose
		/// lowercased message contains "handle" are dropped silently; other errors are reported
		/// with the session ID and login name.
		/// </summary>
		private void CekaciOkno_ZmenaCursoruCekaciOknoEvent(object sender, System.EventArgs e)
		{
			try 
			{
				this.AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.ObjectDelegate(this.CekaciOkno_ZmenaCursoruCekaciOknoThisEventVlakno), sender);
				if (this.panelProAgendy != null)
					panelProAgendy.AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.ObjectDelegate(this.CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_panelProAgendy), sender);
				if (this.panelProRamecek != null)
					panelProRamecek.AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.ObjectDelegate(this.CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_panelProRamecek), sender);
				if (this.pictureDoPozadi != null)
					pictureDoPozadi.AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.ObjectDelegate(this.CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_pictureDoPozadi), sender);
			}
			catch (Exception ex)
			{
				if (ex.Message.ToLower().IndexOf("handle") == -1)
					CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
		}
		/// <summary>
		/// Sets the form cursor and Cursor.Current, so the change takes effect at once.
		/// </summary>
		private void CekaciOkno_ZmenaCursoruCekaciOknoThisEventVlakno(object sender)
		{
			this.Cursor = (Cursor)sender;
			Cursor.Current = this.Cursor;
		}
		private void CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_panelProAgendy(object sender)
		{
			this.Cursor = (Cursor)sender;
			if (this.panelProAgendy != null)
				panelProAgendy.Cursor = this.Cursor;
		}
		private void CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_panelProRamecek(object sender)
		{
			this.Cursor = (Cursor)sender;
			if (this.panelProRamecek != null)
				panelProRamecek.Cursor = this.Cursor;
		}
		private void CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_pictureDoPozadi(object sender)
		{
			this.Cursor = (Cursor)sender;
			if (this.pictureDoPozadi != null)
				pictureDoPozadi.Cursor = this.Cursor;
		}
		#endregion

		#region Práce s účetním rokem
		/// <summary>
		/// Switches the session to year id through the proxy and copies the returned ID, the year
		/// of PlatiOd and whether Stav differs from "S" into the session. The ID is saved as the
		/// user's choice, the code-list cache is cleared and, on request, the status bar is
		/// refreshed.
		/// </summary>
		public static void PrepniNaUcetniRok(string id, bool refreshStatusBar)
		{
            cUcetniRok param = new cUcetniRok(Session.Current.ID);
			param = cUcetniRokSingl_Proxy.PrepnoutNa(param, id);
			Session.Current.CUcetniRok_id	 = (DBGuid)param.ID;
			Session.Current.UcetniRok		 = (DBString)param.PlatiOd.ToDateTime().Year.ToString();
			Session.Current.IsUcetniRokAktual = (DBBool)(param.Stav.ToString() != "S");
			id = param.ID;
			// Returning to the login-time year stores "", which MainMdiContainer_Load treats the
			// same as having no saved year.
			if (id == puvodniUcetniRok_id)
				id = "";

            CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty("ApplicationSettings\\UcetniRok", id);
			CYVETO.WinControls.Custom.CiselnikCacheTabulky.SmazCache();
			// MainMdiContainer_Load passes false; the status bar thread it starts refreshes the
			// year panel afterwards.
			if ( refreshStatusBar )
				hlavniOknoAplikace.RefreshUcetniRokStatusBar();
		}
		#endregion
		/// <summary>
		/// Returns whether the agenda may close. Processing that forbids closing gives false and a
		/// message; otherwise, if its list is loading or processing runs but allows closing, the
		/// user is asked and No gives false.
		/// </summary>
		private bool zeptejSeNaUkonceniNacitani(string uidAgendy)
		{
			bool pokracovat = true;
			string text = "načítání";
			if (Agendy.SpusteneAgendy[uidAgendy].ProbihaZpracovaniDat)
			{
				text = "zpracování";
				if (!Agendy.SpusteneAgendy[uidAgendy].LzePriZpracDatUkoncitAgendu)
				{
					pokracovat = false;
					AvMessageBox.Show("V agendě " + Agendy.SpusteneAgendy[uidAgendy].Label + " stále probíhá zpracování dat, agendu není možné zavřít.");
				}
			}
			// text is "zpracování" when processing runs and "načítání" otherwise, so the question
			// names the activity in progress.
			if (pokracovat && ((Agendy.SpusteneAgendy[uidAgendy].Seznam is ISeznamSCudlySeVsemaVlastnostma && 
				                ((ISeznamSCudlySeVsemaVlastnostma)Agendy.SpusteneAgendy[uidAgendy].Seznam).ProbihaNacitaniDat)
				                || (Agendy.SpusteneAgendy[uidAgendy].ProbihaZpracovaniDat && Agendy.SpusteneAgendy[uidAgendy].LzePriZpracDatUkoncitAgendu)))
			{
				if (DialogResult.No == AvMessageBox.Show("V agendě " + Agendy.SpusteneAgendy[uidAgendy].Label + " stále probíhá " + text + " dat, opravdu si přejete agendu zavřít?", "Info",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					pokracovat = false;
			}
			return pokracovat;
		}
		#region public a internal vlastnosti a metody tridy
			public Color BarvaPozadiPuvodni
			{
				get {return barvaPozadiPuvodni;}
			}

			/// <summary>
			/// barvaPozadi is "R;G;B", e.g. "0;128;255"; missing or unparsable values fall back to
			/// barvaPozadiPuvodni. With zobraz the image at cesta is stretched, tiled or centered;
			/// with zobraz false color and image are reset. The clock shows only when zobraz and
			/// hodiny are both true, and any failure resets everything.
			/// </summary>
			public void NastavObrazekDoPozadi(bool zobraz, bool hodiny, bool poloPruhledne, string cesta, string pozice, string barvaPozadi)
			{
				try
				{
						if (barvaPozadi != null && barvaPozadi != "")
						{
							// Fewer than three parts or a non-number throws inside the inner try
							// and selects the fallback color.
							string[] barva = barvaPozadi.Split(new char[] {';'});
							try
							{
								pictureDoPozadi.BackColor = Color.FromArgb(Convert.ToInt32(barva[0]), Convert.ToInt32(barva[1]), Convert.ToInt32(barva[2]));
							}
							catch
							{
								pictureDoPozadi.BackColor = barvaPozadiPuvodni;
							}
						}
						else
							pictureDoPozadi.BackColor = barvaPozadiPuvodni;

						if (zobraz)
						{
							bool vychozi = false;
							if (cesta != null && cesta !="")
							{
								if (System.IO.File.Exists(cesta))
								{
									try
									{
										// The file is loaded once only to test that it is a
										// readable image; a failure sets vychozi and the picture
										// is cleared instead.
										Image imageTmp = Image.FromFile(cesta);
										imageTmp = null;
									}
									catch
									{
										vychozi = true;
									}
									if (!vychozi)
									{
										// "stretch" and "tile" are recognised; any other value,
										// including "center" from the default setting, centers the
										// image.
										switch (pozice)
										{
											case "stretch":
												pictureDoPozadi.Image = Image.FromFile(cesta);
												pictureDoPozadi.SizeMode = PictureBoxSizeMode.StretchImage;
												pictureDoPozadi.BackgroundImage = null;
												break;
											case "tile":
												pictureDoPozadi.Image = null;
												pictureDoPozadi.BackgroundImage = Image.FromFile(cesta);
												break;
											default:
												pictureDoPozadi.Image = Image.FromFile(cesta);
												pictureDoPozadi.SizeMode = PictureBoxSizeMode.CenterImage;
												pictureDoPozadi.BackgroundImage = null;
												break;
										}
									}
								}
								else
									vychozi = true;
							}
							else
								vychozi = true;

							if (vychozi)
							{
								pictureDoPozadi.BackgroundImage = null;
								pictureDoPozadi.Image = null;
							}
						}
						else
						{
							// With zobraz false the configured color is discarded as well.
							pictureDoPozadi.BackColor = barvaPozadiPuvodni;
							pictureDoPozadi.BackgroundImage = null;
							pictureDoPozadi.Image = null;
						}
					zobrazSkryjHodiny(zobraz && hodiny, poloPruhledne);
				}
				catch (Exception ex)
				{
					zobrazSkryjHodiny(false, false);
					pictureDoPozadi.BackColor = barvaPozadiPuvodni;
					pictureDoPozadi.BackgroundImage = null;
					pictureDoPozadi.Image = null;
					CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
				}
			}
			/// <summary>
			/// Showing reuses or creates aClock, colors, sizes and centers it inside
			/// pictureDoPozadi and starts it; hiding clears the picture's child controls, stops and
			/// disposes the clock and drops the reference so the next show creates a new one.
			/// </summary>
			private void zobrazSkryjHodiny(bool zobraz, bool poloPruhledne)
			{
				try
				{
					hodinyPoloPruhledne = poloPruhledne;
					//pokud zobrazit hodiny
					if (zobraz)
					{
						if (aClock == null)
							aClock = new CYVETO.WinControls.Basic.AnalogClock();
						aClock.BackColor = Color.Transparent;
							NastavVseZavisleNaBarveGradientu();

							nastavVelikostAPoziciHodin();

						//umisti hodiny
						pictureDoPozadi.Controls.Add(aClock);
						//spust hodiny
						aClock.Start();
					}
					//pokud skryt hodiny
					else
					{
						// Removes every child of pictureDoPozadi, not only the clock.
						pictureDoPozadi.Controls.Clear();
						//vypni hodiny
						if (aClock != null)
						{
							aClock.Stop();
							aClock.Dispose();
							aClock = null;
						}
					}
				}
				catch (Exception ex)
				{
					CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
				}
			}
			/// <summary>
			/// Applies the style's dark and light gradient colors to the clock, with alpha 128 on
			/// both when the semi-transparent option is stored; does nothing when no clock exists.
			/// </summary>
			public void NastavVseZavisleNaBarveGradientu()
			{
				try
				{
					if (aClock != null)
					{
						if (hodinyPoloPruhledne)
						{
							aClock.BarvaHodinOd = Color.FromArgb(128, CYVETO.WinControls.Basic.AvStyle.GradientDarkColor);
							aClock.BarvaHodinDo = Color.FromArgb(128, CYVETO.WinControls.Basic.AvStyle.GradientLightColor);
						}
						else
						{
							aClock.BarvaHodinOd = CYVETO.WinControls.Basic.AvStyle.GradientDarkColor;
							aClock.BarvaHodinDo = CYVETO.WinControls.Basic.AvStyle.GradientLightColor;
						}
					}
				}
				catch (Exception ex)
				{
					CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
				}
			}

			/// <summary>
			/// Makes a square clock two thirds of the picture's smaller side, at least 1 pixel,
			/// centered. Example: a 790 x 544 picture gives 544*2/3 = 362, Top 272 - 181 = 91 and
			/// Left 395 - 181 = 214.
			/// </summary>
			private void nastavVelikostAPoziciHodin()
			{
				try
				{
					if (aClock != null && pictureDoPozadi != null)
					{
						aClock.Height = Math.Max(1, Math.Min(pictureDoPozadi.Height, pictureDoPozadi.Width) * 2 / 3);
						aClock.Width = aClock.Height;

						aClock.Top = pictureDoPozadi.Height / 2 - aClock.Height / 2;
						aClock.Left = pictureDoPozadi.Width / 2 - aClock.Width / 2;

						pictureDoPozadi.Refresh();
					}
				}
				catch (Exception ex)
				{
					CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
				}
			}
		#endregion
		
		#region public přístupy
			public static MainMdiContainer HlavniOknoAplikace
			{
				get{return hlavniOknoAplikace;}
			}
			/// <summary>
			/// Fixed application name; being virtual, subclasses can return their own.
			/// </summary>
			public virtual string JmenoAplikace
			{
				get{return "LanbeVan";}
			}
		#endregion

		#region methods
		/// <summary>
		/// With a session it reads the selected year through the cVybranyUcetniRok query and shows
		/// the first row's platiOd and platiDo as short dates joined by " - ", parsed with
		/// Enviroment.DateTimeFormat; without a session only the label remains. The accounting
		/// period panel is refreshed afterwards.
		/// </summary>
		public virtual void RefreshUcetniRokStatusBar()
		{
			string strPom = "";
			if ( !Session.Current.ID.IsNull )
			{
				System.Data.DataTable tbl
					= cBaseDataCommunication.VratTabulkuZSQL((string)null,"cVybranyUcetniRok",Session.Current.ID,(string)null,(System.Collections.Hashtable)null,false);
				// The query is expected to return a row; Rows[0] throws on an empty table and the
				// exception reaches the caller.
				strPom = Convert.ToDateTime(tbl.Rows[0]["platiOd"], CYVETO.CYVETOFramework.Enviroment.DateTimeFormat).ToShortDateString()
					+ " - " + Convert.ToDateTime(tbl.Rows[0]["platiDo"], CYVETO.CYVETOFramework.Enviroment.DateTimeFormat).ToShortDateString();
			}
			pnlUcetniRok.Text = "Účetní rok: " + strPom;
			RefreshUcetniObdobiStatusBar(null,null);
		}

		/// <summary>
		/// ClientRefreshEvent handler: for a logged-in session with a database it tells the server
		/// the user is active and syncs the local clock with the returned server time. Log write
		/// failures are ignored, but a failed update is rethrown, so later ClientRefreshEvent
		/// subscribers are skipped for that tick and the timer handler reports it.
		/// </summary>
		public virtual void ActiveUserRevival(object o, EventArgs e)
		{
			if (!Enviroment.BezimBezDatabaze)
			{
				if (!Session.Current.ID.IsNull)
				{
					DateTime noveDateTimeNowServer;
					try
					{
						if (CYVETOFramework.Enviroment.LogujOdhlasovani)
							System.IO.File.AppendAllText(System.IO.Path.Combine(System.IO.Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"), 
								string.Format("Begin ActiveUserRevival now: {0} | sessionid: {1} | MachineName: {2} | UserName: {3} | GetAppPath: {4} | CurrentDirectory: {5}\r\n",
								DateTime.Now, Session.Current.ID.ToString(), System.Environment.MachineName, System.Environment.UserName,
								Enviroment.GetAppPath(), System.Environment.CurrentDirectory));
					}
					catch
					{
					}
					try
					{
						noveDateTimeNowServer = cActiveUsers_Proxy.UpdateUser(Session.Current.ID.ToString());
						CYVETOFramework.Enviroment.ServerInfo.SesynchronizujCasSeServerem(noveDateTimeNowServer);
						try
						{
							if (CYVETOFramework.Enviroment.LogujOdhlasovani)
								System.IO.File.AppendAllText(System.IO.Path.Combine(System.IO.Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"), 
									string.Format("End ActiveUserRevival now: {0} | sessionid: {1} | MachineName: {2} | UserName: {3} | GetAppPath: {4} | CurrentDirectory: {5}\r\n",
									DateTime.Now, Session.Current.ID.ToString(), System.Environment.MachineName, System.Environment.UserName,
									Enviroment.GetAppPath(), System.Environment.CurrentDirectory));
						}
						catch
						{
						}
					}
					catch(Exception ex)
					{
						try
						{
							if (CYVETOFramework.Enviroment.LogujOdhlasovani)
								System.IO.File.AppendAllText(System.IO.Path.Combine(System.IO.Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"), 
									string.Format("ERROR ActiveUserRevival now: {0} | sessionid: {1} | ex.Message: {2} | MachineName: {3} | UserName: {4} | GetAppPath: {5} | CurrentDirectory: {6}\r\n",
									DateTime.Now, Session.Current.ID.ToString(), ex.Message + (ex.InnerException == null ? "" :"; " + ex.InnerException.Message),
									System.Environment.MachineName, System.Environment.UserName,
									Enviroment.GetAppPath(), System.Environment.CurrentDirectory));
						}
						catch
						{
						}
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Saves the cached client configuration on each refresh tick while someone is logged in.
		/// </summary>
		public virtual void UlozNastaveniPrubezne(object o, EventArgs e)
		{
			if (!Session.Current.ID.IsNull)
				CYVETO.CYVETOFramework.TransparentProxy.cXmlConfigClientCache.UlozNastaveni();
		}

		/// <summary>
		/// Asks the proxy for the period at DateTime.MaxValue for the session's year, shows its
		/// text and syncs the clock with the returned date-time; without a database it does
		/// nothing.
		/// </summary>
		public virtual void RefreshUcetniObdobiStatusBar(object o, EventArgs e)
		{
			if (!Enviroment.BezimBezDatabaze)
			{
				if (!Session.Current.ID.IsNull)
				{
					DateTime dt = DateTime.MaxValue;
					NH_String_DateTime nhsdt = CYVETO.CYVETOFramework.cUcObdobiSingletOnSingl_Proxy.GetObdobi(Session.Current.CUcetniRok_id, Session.Current.ID, dt);
					pnlUcetniObdobi.Text = "Účetní období: " + nhsdt.DataString;
					CYVETOFramework.Enviroment.ServerInfo.SesynchronizujCasSeServerem(nhsdt.DataDateTime);
				}
				else
					pnlUcetniObdobi.Text = "Účetní období: ";
			}
		}

		/// <summary>
		/// Forwards a list's loading state to the agenda list indicator; the text argument is not
		/// used.
		/// </summary>
		private void MainMdiContainer_ProbihaNacitaniDatEvent(string uid, bool probihaNacitaniDat, string text)
		{
			SpusteneAgendy.NastavNacitaniProAgendu(uid, probihaNacitaniDat);
		}
		/// <summary>
		/// Ignored once the frame is missing or has started removing its objects. The agenda list
		/// indicator changes only when zvyraznitTextAOstatni is set, while the frame always
		/// receives the new state.
		/// </summary>
		private void agenda_ZmenaProbihaZpracovaniDatEvent(string agenda_id, bool probiha, string text, bool lzeUkoncitAgendu, bool zvyraznitTextAOstatni)
		{
			try
			{
				AvFramesSeznamDetail frame = VratFramesSeznamDetailAgendy(agenda_id);
				if (frame != null && !frame.OdstranSiObjektyVolano)
				{
					if (zvyraznitTextAOstatni)
					{
						SpusteneAgendy.NastavNacitaniProAgendu(agenda_id, probiha);
					}
					frame.NastavProbihaZpracovaniDat(probiha, text, zvyraznitTextAOstatni);
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
		}
		
		/// <summary>
		/// Zapojí Agendu do obvodu.
		/// </summary>
		/// <param name="agenda">Agenda integrovaná do LanbeVan.</param>
		public void ZapojAgenduDoObehu(PraAgenda agenda)
		{
		    // v metodě addToSeznam může agenda sama udělat odstranění objektů
			if (!agenda.OdstranSiObjektyVolano)
			{
				// Steps run in the order list, detail, menu, and the later two look up the frame
				// that addToSeznam registers. OdstranSiObjektyVolano is re-checked before each
				// step; once it turns true nothing more is done.
				try
				{
					SpusteneAgendy.AddItem(agenda);
					if (!agenda.OdstranSiObjektyVolano)
						if (agenda.Seznam != null) addToSeznam(agenda);
					WinControls.Utils.Utils.AvApplicationDoEvents();
					if (!agenda.OdstranSiObjektyVolano)
						addToDetail(agenda);
					if (!agenda.OdstranSiObjektyVolano)
						addToGridMenuAUkonceniOteviraniAg(agenda, false);
					if (!agenda.OdstranSiObjektyVolano)
						nastavMenuItemEnabled(mnuZavritAgendu, (Agendy.SpusteneAgendy.Count > 0));
				}
				catch (Exception)
				{
					// On failure opening is still finished with volanoZCatche true, so no menu is
					// added, and the exception is rethrown; if the agenda already removed itself
					// the exception is swallowed.
					if (!agenda.OdstranSiObjektyVolano)
					{
						addToGridMenuAUkonceniOteviraniAg(agenda, true);
						throw;
					}
				}
			}
		}
		/// <summary>
		/// Creates the frame, adds it to panelProAgendy in front with focus, registers it in
		/// tabulkaObjektu, subscribes to processing and loading events, inserts the list control
		/// (an empty UserControl when the list is not a Control) and routes the end button to
		/// ZavriAgenduSeVsimVsudy. Hashtable.Add throws when the same agenda ID already has a
		/// frame.
		/// </summary>
		private void addToSeznam(PraAgenda agenda)
		{
			string agenda_id = agenda.ID;
			AvFramesSeznamDetail frmSeznamD = new AvFramesSeznamDetail();
			frmSeznamD.AgendaJeHotova(false);   //výchozí stav komponenty po přidání do formu je vždy true
            if (agenda.NadpisNadAgendou != null)
                frmSeznamD.NadpisNadAgendou = agenda.NadpisNadAgendou;
            panelProAgendy.Controls.Add(frmSeznamD);

			frmSeznamD.Dock = DockStyle.Fill;
			frmSeznamD.Visible = true;

			//nastav agendu jako vybranou
			frmSeznamD.BringToFront();
			frmSeznamD.Focus();
			this.ActiveControl = frmSeznamD;

			// přípona "SD", aby se nemíchal detail a seznam, pokud mají stejný identifikátor
			this.tabulkaObjektu.Add(agenda_id + "SD", frmSeznamD);
			agenda.ZmenaProbihaZpracovaniDatEvent += new PraAgenda.ZmenaProbihaZpracovaniDatDelegate(agenda_ZmenaProbihaZpracovaniDatEvent);
			// Processing that started before the frame existed is raised again so the frame and
			// list indicator show the current state.
			if (agenda.ProbihaZpracovaniDat)
				agenda.NahodProbihaZpracovaniDat(agenda.TextProbihaZpracovaniDat, agenda.LzePriZpracDatUkoncitAgendu, true);
			if (agenda.Seznam != null && agenda.Seznam is ISeznamSCudlySeVsemaVlastnostma)
			{
				((ISeznamSCudlySeVsemaVlastnostma)agenda.Seznam).ProbihaNacitaniDatEvent += new ProbihaNacitaniDatDelegate(MainMdiContainer_ProbihaNacitaniDatEvent);
                // Message pumping errors here are ignored so the initial loading state is still
                // set.
                try
                {
                    WinControls.Utils.Utils.AvApplicationDoEvents();
                }
                catch
                { }
				SpusteneAgendy.NastavNacitaniProAgendu(agenda_id, ((ISeznamSCudlySeVsemaVlastnostma)agenda.Seznam).ProbihaNacitaniDat);
			}

			// The settings key and the identity are set separately, from IDForXML and from ID.
			frmSeznamD.UIDXML = agenda.IDForXML;
			frmSeznamD.UID = agenda_id;

			frmSeznamD.thisform = this;

			// ctrl pro frmSeznamD.AddToToolbar
			frmSeznamD.ControlProAddToToolbar = panelProAgendy;

			if (agenda.Seznam is Control)
				frmSeznamD.AddToSeznam((Control)agenda.Seznam, agenda_id);
			else
				frmSeznamD.AddToSeznam(new System.Windows.Forms.UserControl(), agenda_id);
			frmSeznamD.EndButtonClick += new CYVETOFramework.AvSeznamMenu.ClickDelegate(this.ZavriAgenduSeVsimVsudy);
			// The agenda writes its status text into the frame's own status bar.
			agenda.ConnectionForStatusBar = frmSeznamD.StatusBar;
			
		}

		/// <summary>
		/// Přidá detail agendy do hlavního okna aplikace.
		/// </summary>
		/// <param name="agenda">Agenda integrovaná do LanbeVan.</param>
		private void addToDetail(PraAgenda agenda)
		{
			try
			{
				AvFramesSeznamDetail frmSeznamD = VratFramesSeznamDetailAgendy(agenda.ID);

				// An agenda that has its own Detail control supplies it; otherwise the frame
				// builds a detail from the agenda. Errors are reported, not thrown.
				if (agenda.Detail != null)
					frmSeznamD.AddToDetail(agenda.Detail, agenda.ID);
				else
					frmSeznamD.SestavDetail(agenda, false);
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
		}
		/// <summary>
		/// Přidá menu agendy do hlavního okna aplikace a dokončí otevírání agendy.
		/// </summary>
		/// <param name="agenda">Agenda integrovaná do LanbeVan.</param>
		private void addToGridMenuAUkonceniOteviraniAg(PraAgenda agenda, bool volanoZCatche)
		{
			if (!agenda.OdstranSiObjektyVolano)
			{
				string agenda_id = agenda.ID;
				AvFramesSeznamDetail frmSeznamD = null;
				try
				{
					frmSeznamD = VratFramesSeznamDetailAgendy(agenda_id);
					// No menu is added on the failure path.
					if (!volanoZCatche && agenda.AvMenu != null)
						frmSeznamD.AddToGridMenu(agenda.AvMenu, agenda_id);
					WinControls.Utils.Utils.AvApplicationDoEvents();
				}
				catch(Exception ex)
				{
					CYVETOErrors.UserErrors(ex);
				}
				finally
				{
					// počáteční hodnota pro stav na obrazovce
					try
					{
						// Each of the three finishing steps has its own try block so every one
						// runs even when an earlier one fails.
						if (agenda.Seznam != null && agenda.Seznam is ISeznamSCudlySeVsemaVlastnostma)
							SpusteneAgendy.NastavNacitaniProAgendu(agenda_id, ((ISeznamSCudlySeVsemaVlastnostma)agenda.Seznam).ProbihaNacitaniDat);
					}
					catch(Exception ex)
					{
						CYVETOErrors.UserErrors(ex);
					}
					try
					{
						SpusteneAgendy.AgendaJeHotova(agenda_id);
					}
					catch(Exception ex)
					{
						CYVETOErrors.UserErrors(ex);
					}
					try
					{
						// On the normal path this always runs; from the catch path only when the
						// frame was found.
						if (!volanoZCatche || frmSeznamD != null)
							frmSeznamD.AgendaJeHotova(true);
					}
					catch(Exception ex)
					{
						CYVETOErrors.UserErrors(ex);
					}
				}
			}
		}

		/// <summary>
		/// Without Ctrl it shows the chosen frame filling the panel and hides all others. With Ctrl
		/// alone it adds the agenda to the selection, or removes it when already selected, and lays
		/// visible frames out side by side. Frames are found by enumerating tabulkaObjektu and
		/// matching the key uid plus "SD".
		/// </summary>
		public void SwitchTo(string uid)
		{
			string formIDWorking = CekaciOkno.NahodOkno("Probíhá přepnutí agendy.", (DBBool) false);
			try
			{
			bool ctrlStisknuto = (ModifierKeys == Keys.Control);
				bool ctrlSePrepisuje = false;
				// Number of frames to fit: the selection plus the one being added, or minus the
				// one being removed (+1, then -2). Example: two selected and a third Ctrl-clicked
				// gives 3; Ctrl-clicking one of the two gives 1.
				int pocPriUpravaCtrl = this.SpusteneAgendy.SelectedItems.Length + 1;
				if (ctrlStisknuto)
				{
					for (int i=0; i<this.SpusteneAgendy.SelectedItems.Length; i++)
					{
						if (this.SpusteneAgendy.SelectedItems[i].ID == uid)
						{
							ctrlSePrepisuje = true;
							pocPriUpravaCtrl = pocPriUpravaCtrl - 2;
						}
					}
				}
				//spust nebo se prepni na doslou agendu
				IDictionaryEnumerator iemum = tabulkaObjektu.GetEnumerator();
				while (iemum.MoveNext()) 
				{
					if (iemum.Value is AvFramesSeznamDetail)
					{
						AvFramesSeznamDetail frmSeznamD  = (AvFramesSeznamDetail)iemum.Value;
						
							if (uid + "SD" == iemum.Key.ToString())
							{
								if (ctrlSePrepisuje)
								{
									// A deselected frame is switched with the literal "NONSENSE"
									// rather than its uid and then hidden.
									frmSeznamD.SwitchTo("NONSENSE");
									frmSeznamD.Hide();
									SpusteneAgendy.UnSelectItem(uid);
								}
								else
								{
									frmSeznamD.SwitchTo(uid);
									frmSeznamD.Dock = DockStyle.Fill;
									frmSeznamD.Visible = true;
									frmSeznamD.Focus();
									this.ActiveControl = frmSeznamD;
									SpusteneAgendy.SelectItem(uid, !ctrlStisknuto);
									// PoPrepnutiDoAgendy runs only on a normal switch, not on
									// deselection.
									Agendy.SpusteneAgendy[uid].PoPrepnutiDoAgendy();
								}
							}
							else
							{
								// With Ctrl pressed other frames keep their visibility, so several
								// can stay on screen.
								if (!ctrlStisknuto)
								{
									frmSeznamD.SwitchTo("NONSENSE");
									frmSeznamD.Hide();
								}
							}

							if (ctrlStisknuto && frmSeznamD.Visible)
							{
								frmSeznamD.Dock = DockStyle.Left;
								int sirkaFrame = 0;
								// Gap between frames from the selection size read at this moment:
								// 4 for two, 2 for three, 0 otherwise.
								switch (this.SpusteneAgendy.SelectedItems.Length)
								{
									case 2:
										sirkaFrame = 4;
										break;
									case 3:
										sirkaFrame = 2;
										break;
								}
								// The list's width is subtracted only when it sits in this window
								// docked left or right. Example: window 1200, list 200,
								// pocPriUpravaCtrl 2, two selected: (1200 - 200) / 2 - 4 = 496.
								if (this.SpusteneAgendy.JsemCtrlUmistVMDICtrl && 
									this.SpusteneAgendy.Dock != DockStyle.Top &&
									this.SpusteneAgendy.Dock != DockStyle.Bottom)
									frmSeznamD.Width = (this.Width - ((Control)SpusteneAgendy).Width) / pocPriUpravaCtrl - sirkaFrame;
								else
									frmSeznamD.Width = this.Width / pocPriUpravaCtrl - sirkaFrame;
							}
							else
							{
								frmSeznamD.Dock = DockStyle.Fill;
							}
							frmSeznamD.BringToFront();
							frmSeznamD.Focus();
							this.ActiveControl = frmSeznamD;
					}
				}
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
					// The waiting window is always hidden and the title rebuilt from the new
					// selection.
					CekaciOkno.ShodOkno(formIDWorking);
				NastavSiNadpisNadForm();
			}

		}
		/// <summary>
		/// Pokud je vybráno více agend, nastaví šířku agend tak, aby se vešly vedle sebe.
		/// </summary>
		private void nastavVelikostViceAgend()
		{
			try
			{
                // A single agenda fills the panel, so only two or more trigger recalculation,
                // using SwitchTo's formula. Example: window 1200, list 200 docked left, three
                // selected: 1000 / 3 - 2 = 331; four selected: 1000 / 4 = 250.
                if (SpusteneAgendy != null && SpusteneAgendy.SelectedItems.Length > 1)
                {
                    AvFramesSeznamDetail frmSeznamD;
                    foreach (IDefiniceAgendy df in SpusteneAgendy.SelectedItems)
                    {
                        frmSeznamD = VratFramesSeznamDetailAgendy(df.ID);

                        int sirkaFrame = 0;
                        switch (SpusteneAgendy.SelectedItems.Length)
                        {
                            case 2:
                                sirkaFrame = 4;
                                break;
                            case 3:
                                sirkaFrame = 2;
                                break;
                        }
                        if (SpusteneAgendy.JsemCtrlUmistVMDICtrl &&
                            SpusteneAgendy.Dock != DockStyle.Top &&
                            SpusteneAgendy.Dock != DockStyle.Bottom)
                            frmSeznamD.Width = (this.Width - ((Control)SpusteneAgendy).Width) / SpusteneAgendy.SelectedItems.Length - sirkaFrame;
                        else
                            frmSeznamD.Width = this.Width / SpusteneAgendy.SelectedItems.Length - sirkaFrame;

					}
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
		}
		/// <summary>
		/// Restores the plain title once nothing is selected.
		/// </summary>
		public void RefreshniZahlaviAplikacePriZavPoslAg()
		{
			if (SpusteneAgendy.SelectedItems.Length == 0)
				NastavSiNadpisNadForm();
		}
		#endregion

		#region Handlery eventu hlavního Formu
		#region Constructor helpera
		/// <summary>
		/// Initialize the HelpProvider instance.
		/// </summary>
		private void InitHelpEngine()
		{
			mainHelpProvider = new HelpProvider();
		}
		#endregion

		private void AvTrace_ZmenaUserTypeEvent_MDI(object sender, EventArgs e)
		{
			NastavSiNadpisNadForm();
		}
		private void AvAdditionalConfig_ZmenaAdditionalConfig(object sender, EventArgs e)
		{
			NastavSiNadpisNadForm();
		}
		private void Config_ZmenaConfigEvent(object sender, EventArgs e)
		{
			NastavSiNadpisNadForm();
		}
		#endregion

		#region public void NastavSiNadpisNadForm()
		/// <summary>
		/// Callable from any thread; the title is built by NastavSiNadpisNadFormVlakno through
		/// AvInvoke.
		/// </summary>
		public void NastavSiNadpisNadForm()
		{
			this.AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(NastavSiNadpisNadFormVlakno));
		}

		private void NastavSiNadpisNadFormVlakno()
		{
			try
			{
				// The lock keeps concurrent rebuilds from interleaving their appends to Text.
				lock(this)
				{
					this.Text = "Hlavní okno aplikace";
					if (SpusteneAgendy.SelectedItems.Length > 0)
					{
						// Each title is appended with a leading ", " that Substring(2) removes:
						// agendas A and B give ", A, B", shown as " - A, B".
						String nazevAgend = "";
						AvFramesSeznamDetail frmSeznamD;
						foreach (IDefiniceAgendy df in SpusteneAgendy.SelectedItems)
						{
							frmSeznamD = VratFramesSeznamDetailAgendy(df.ID);
							nazevAgend = nazevAgend + ", " + frmSeznamD.NadpisNadAgendou;
						}
						if (nazevAgend.Length > 2)
							this.Text = this.Text + " - " + nazevAgend.Substring(2);
					}
					// The bracket appears while a start-up check runs, in local mode, or once
					// ZaviraniAplikaceZahajeno lies in the past; its parts are joined by " | ".
					// Example: local mode with no check gives " [lokální provoz]".
					if (this.probihaKontrolaVerziADBDiag > 0 || !CYVETO.CYVETOFramework.Enviroment.BezimClientServer || CYVETO.CYVETOFramework.Enviroment.ZaviraniAplikaceZahajeno < DateTime.Now)
					{
						this.Text +=" [";
						switch (this.probihaKontrolaVerziADBDiag)
						{
							case 1:
								this.Text += "probíhá kontrola verzí";
								break;
							case 2:
								this.Text += "diagnostika databáze";
								break;
							case 3:
								this.Text += "probíhá kontrola verzí a diagnostika databáze";
								break;
						}
						if (!CYVETO.CYVETOFramework.Enviroment.BezimClientServer)
						{
							// EndsWith("[") means nothing has been written into the bracket yet,
							// so no separator precedes the first part.
							if (!this.Text.EndsWith("["))
								this.Text +=" | ";
							this.Text +="lokální provoz";
						}
						if (CYVETO.CYVETOFramework.Enviroment.ZaviraniAplikaceZahajeno < DateTime.Now)
						{
							if (!this.Text.EndsWith("["))
								this.Text +=" | ";
							this.Text +="applikace se ukončuje";
						}
						this.Text +="]";
					}
					// Every user type except Uzivatel gets a mode tag; all but Administrator also
					// show the data-loading, compression and trace details built below.
					if (CYVETO.Sys.AvTrace.UserType != CYVETO.Sys.AvTrace.UserTypeEnum.Uzivatel)
					{
						string trTrace = "ne";
						if (CYVETO.Sys.AvTrace.TraceZapnut)
							trTrace = CYVETO.Sys.AvTrace.TraceFilePath;
						
						if (CYVETO.Sys.AvTrace.CompressSink)
							trTrace += ", kompr. pakety";

						string trKompr = "ne";
						if (CYVETO.Sys.AvTrace.Compress.Komprimovat)
							trKompr = "ano";
						// Example: compression on from 10 kB gives "ano (od 10 kB)".
						trKompr += " (od " + CYVETO.Sys.AvTrace.Compress.OdJakeVelikosti.ToString() + " kB)";

						// DataSet gives "DS"; SQLReader gives "SQLR/" followed by SB or MS by
						// server serialization type and the row separator; other types use their
						// enum name with the same suffixes.
						string trDataNactena = ", nač. dat: ";
						switch (CYVETO.Sys.AvTrace.TypNacitaniDat)
						{
							case CYVETO.Sys.AvTrace.TypNacitaniDatEnum.DataSet :
								trDataNactena += "DS";
								break;
							case CYVETO.Sys.AvTrace.TypNacitaniDatEnum.SQLReader:
								trDataNactena += "SQLR/";
								if (CYVETO.CYVETOFramework.SQLDataObject.GetTypSerializaceNactenychDatServer() == CYVETO.Sys.AvTrace.TypSerializaceNactenychDatServerEnum.Class)
									trDataNactena += "SB";
								else
									trDataNactena += "MS";
								trDataNactena += "/" + CYVETO.CYVETOFramework.SQLDataObject.GetOddelovacRadku();
								break;
							default:
								trDataNactena += CYVETO.Sys.AvTrace.TypNacitaniDat.ToString();
								if (CYVETO.CYVETOFramework.SQLDataObject.GetTypSerializaceNactenychDatServer() == CYVETO.Sys.AvTrace.TypSerializaceNactenychDatServerEnum.Class)
									trDataNactena += "/SB";
								else
									trDataNactena += "/MS";
								trDataNactena += "/" + CYVETO.CYVETOFramework.SQLDataObject.GetOddelovacRadku();
								break;
						}
						switch (CYVETO.Sys.AvTrace.UserType)
						{
							case CYVETO.Sys.AvTrace.UserTypeEnum.Administrator:
								this.Text +=" [Administrátor]";
								break;
							case CYVETO.Sys.AvTrace.UserTypeEnum.Vyvojar:
								this.Text +=" [režim ladění pro vývojáře" + trDataNactena + ", kompr.: " + trKompr + ", trace: " + trTrace + "]";
								break;
							case CYVETO.Sys.AvTrace.UserTypeEnum.Test :
								this.Text +=" [testovací režim (pro testery)" + trDataNactena + ", kompr.: " + trKompr + ", trace: " + trTrace + "]";
								break;
							case CYVETO.Sys.AvTrace.UserTypeEnum.Automat :
								// Automat tag: type name plus " automat", " NoEx" when every error
								// is suppressed, the cycle progress, then restarts "r:
								// current/configured" and instances "i: current/configured".
								string nazevAutomatu = CYVETO.Sys.AvTrace.Automat.TypAutomatu.ToString() + " automat";
								if (CYVETO.Sys.AvTrace.Automat.PotlacitVeskereChyby)
									nazevAutomatu += " NoEx";
								if (prubehAutomatuProNadpisHLOkna != null && prubehAutomatuProNadpisHLOkna != "")
									nazevAutomatu +=" " + prubehAutomatuProNadpisHLOkna + ",";
								nazevAutomatu +=" r: " + NTaRestartApp.ToString() + "/" + CYVETO.Sys.AvTrace.Automat.PocetRestartAppPoDokonceni.ToString();
								nazevAutomatu +=", i: " + NTaSpustenaInstanceApp.ToString() + "/" + CYVETO.Sys.AvTrace.Automat.PocetInstanciApp.ToString();
								this.Text +=" [testovací režim (" + nazevAutomatu + ")" + trDataNactena + ", kompr.: " + trKompr + ", trace: " + trTrace + "]";
								break;
							default:
								this.Text +=" [režim: " + CYVETO.Sys.AvTrace.UserType.ToString() + trDataNactena + ", kompr.: " + trKompr + ", trace : " + trTrace + "]";
								break;
						}
					}

					WinControls.Utils.Utils.AvApplicationDoEvents();
				}
			}
			catch(Exception ex)
			{
				// On failure the title falls back to the base text; the error is reported only
				// when JsemNaProseku returns true.
				this.Text = "Hlavní okno aplikace";
				if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
					CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
		}
		#endregion

		#region Dispose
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlOstatni = new System.Windows.Forms.StatusBarPanel();
			this.pnlLoginInfo = new System.Windows.Forms.StatusBarPanel();
			this.pnlUzivatel = new System.Windows.Forms.StatusBarPanel();
			this.pnlUcetniRok = new System.Windows.Forms.StatusBarPanel();
			this.pnlUcetniObdobi = new System.Windows.Forms.StatusBarPanel();
			this.pnlWorkingText = new System.Windows.Forms.StatusBarPanel();
			this.splitter1 = new CYVETO.WinControls.Basic.AvSplitter();
			this.StatusBar1 = new CYVETO.WinControls.Basic.AvStatusBar();
			this.mainHelpProvider = new System.Windows.Forms.HelpProvider();
            this.pictureDoPozadi = new CYVETO.WinControls.Basic.AvPictureBox();
			this.panelProAgendy = new CYVETO.WinControls.Basic.AvPanel();
			this.panelProRamecek = new panelProMDIContainer();
			((System.ComponentModel.ISupportInitialize)(this.pnlOstatni)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlLoginInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlUzivatel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlUcetniRok)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlUcetniObdobi)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlWorkingText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureDoPozadi)).BeginInit();
			this.panelProAgendy.SuspendLayout();
			this.panelProRamecek.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlOstatni
			// 
			this.pnlOstatni.Name = "pnlOstatni";
			this.pnlOstatni.Text = "Ostatní:";
			this.pnlOstatni.Width = 80;
			// 
			// pnlLoginInfo
			// 
			this.pnlLoginInfo.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.pnlLoginInfo.Name = "pnlLoginInfo";
			this.pnlLoginInfo.Text = "Login:";
			this.pnlLoginInfo.Width = 45;
			// 
			// pnlUzivatel
			// 
			this.pnlUzivatel.Name = "pnlUzivatel";
			this.pnlUzivatel.Text = "Uživatel:";
			this.pnlUzivatel.Width = 200;
			// 
			// pnlUcetniRok
			// 
			this.pnlUcetniRok.Name = "pnlUcetniRok";
			this.pnlUcetniRok.Text = "Účetní rok:";
			this.pnlUcetniRok.Width = 200;
			// 
			// pnlUcetniObdobi
			// 
			this.pnlUcetniObdobi.Name = "pnlUcetniObdobi";
			this.pnlUcetniObdobi.Text = "Účetní období:";
			this.pnlUcetniObdobi.Width = 130;
			// 
			// pnlWorkingText
			// 
			this.pnlWorkingText.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.pnlWorkingText.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.pnlWorkingText.Name = "pnlWorkingText";
			this.pnlWorkingText.Width = 120;
			// 
			// splitter1
			// 
			this.splitter1.CaraVykreslovani = CYVETO.WinControls.Basic.AvSplitter.CaraVykreslovaniEnum.Automaticky;
			this.splitter1.Location = new System.Drawing.Point(112, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 273);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// StatusBar1
			// 
			this.StatusBar1.Location = new System.Drawing.Point(0, 546);
			this.StatusBar1.Name = "StatusBar1";
			this.StatusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						   this.pnlUzivatel,
																						   this.pnlOstatni,
																						   this.pnlLoginInfo,
																						   this.pnlUcetniRok,
																						   this.pnlUcetniObdobi,
																						   this.pnlWorkingText});
			this.StatusBar1.ShowPanels = true;
			this.StatusBar1.Size = new System.Drawing.Size(792, 20);
			this.StatusBar1.TabIndex = 3;
			// 
			// pictureDoPozadi
			// 
			this.pictureDoPozadi.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureDoPozadi.Location = new System.Drawing.Point(0, 0);
			this.pictureDoPozadi.Name = "pictureDoPozadi";
			this.pictureDoPozadi.Size = new System.Drawing.Size(790, 544);
			this.pictureDoPozadi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureDoPozadi.Skryta = true;
			this.pictureDoPozadi.TabIndex = 0;
			this.pictureDoPozadi.TabStop = false;
			// 
			// panelProAgendy
			// 
			this.panelProAgendy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelProAgendy.Controls.Add(this.pictureDoPozadi);
			this.panelProAgendy.Location = new System.Drawing.Point(1, 1);
			this.panelProAgendy.Name = "panelProAgendy";
			this.panelProAgendy.Size = new System.Drawing.Size(790, 544);
			this.panelProAgendy.TabIndex = 0;
			// 
			// panelProRamecek
			// 
			this.panelProRamecek.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelProRamecek.Controls.Add(this.panelProAgendy);
			this.panelProRamecek.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelProRamecek.Location = new System.Drawing.Point(0, 0);
			this.panelProRamecek.Name = "panelProRamecek";
			this.panelProRamecek.Size = new System.Drawing.Size(792, 546);
			this.panelProRamecek.TabIndex = 0;
			// 
			// MainMdiContainer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.panelProRamecek);
			this.Controls.Add(this.StatusBar1);
			this.IsMdiContainer = true;
			this.Name = "MainMdiContainer";
			this.Text = "Hlavní okno aplikace";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.MainMdiContainer_Resize);
			this.Load += new System.EventHandler(this.MainMdiContainer_Load);
			((System.ComponentModel.ISupportInitialize)(this.pnlOstatni)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlLoginInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlUzivatel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlUcetniRok)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlUcetniObdobi)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlWorkingText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureDoPozadi)).EndInit();
			this.panelProAgendy.ResumeLayout(false);
			this.panelProRamecek.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Spuštění a ovládání spuštěných a nespuštěných agend
		#region public static void SpustPodAgendu(IDefiniceAgendy ag)
		/// <summary>
		/// Static entry for opening an agenda: with the web interface it starts without a window
		/// and its web list is flagged for refresh; otherwise the main window opens it.
		/// </summary>
		public static void SpustPodAgendu(IDefiniceAgendy ag)
		{
			if (CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.BezimSWebovymRozhranim)
			{
				Agendy.SpustAgendu(ag, (CYVETO.WinControls.Interfaces.IFormProAgendu)null);
				if (ag is PraAgenda)
					((PraAgenda)ag).WebovaNadstavba.RefreshSeznam = true;
			}
			else
				hlavniOknoAplikace.SpustNeboPrepniNaAgendu(null, ag);
		}
		#endregion

		#region private void SpustNeboPrepniNaAgendu(string uid, object e)
		/// <summary>
		/// A uid equal to NovaAgenda shows the agenda list; any other uid is used only for that
		/// test, and e, cast to IDefiniceAgendy, is launched in this window.
		/// </summary>
		private void SpustNeboPrepniNaAgendu(string uid, object e)
		{
			WinControls.Utils.Utils.AvApplicationDoEvents();

			if (uid == AvSeznamAgend.NovaAgenda)
			{
				ZobrazSeznamAgendThis();
			}
			else
			{
				Agendy.SpustAgendu((IDefiniceAgendy)e, this);
				nastavMenuItemEnabled(mnuZavritAgendu, (Agendy.SpusteneAgendy.Count > 0));
			}
			WinControls.Utils.Utils.AvApplicationDoEvents();
		}
		#endregion

		/// <summary>
		/// Agenda list dialog kept across calls; rebuilt after an error or after
		/// VymazKesProFrmSeznamAgendThis.
		/// </summary>
		private static frmSeznamAgend frmSezAg = null;

		#region public static void ZobrazSeznamAgendThis()
		/// <summary>
		/// Zobrazí seznam agend a spustí vybranou agendu.
		/// </summary>
		public static void ZobrazSeznamAgendThis()
		{
			// MuzesSeDisposnout false lets the cached dialog be shown again. When only one agenda
			// is available it is launched without the dialog. The waiting window is hidden before
			// the dialog and its ID set to null so the finally block does not hide it twice.
			string cekaciOknoId = Prizpusobeni.CYVETOAplication.CekaciOkno.NahodOkno("Probíhá načítání seznamu agend.", false);
			try
			{
				Agendy.NactiSeznamAgend();
				if (frmSezAg == null)
				{
					frmSezAg = new frmSeznamAgend();
				}
				frmSezAg.MuzesSeDisposnout = false;
				frmSezAg.NastavSiCoPotrebujes();
				Prizpusobeni.CYVETOAplication.CekaciOkno.ShodOkno(cekaciOknoId);
				cekaciOknoId = null;
				if (frmSezAg.OnlyOneItem != null)
				{
					Agendy.SpustAgendu(frmSezAg.OnlyOneItem, HlavniOknoAplikace);
				}
				else
				{
					frmSezAg.ShowDialog();
					if (frmSezAg.SelectedItem != null)
						Agendy.SpustAgendu(frmSezAg.SelectedItem, HlavniOknoAplikace);
				}
			}
			catch (Exception ex)
			{
				// A failure discards the cached dialog so the next call builds a new one.
				frmSezAg = null;
				Prizpusobeni.CYVETOAplication.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
			finally
			{
				if (cekaciOknoId != null)
					Prizpusobeni.CYVETOAplication.CekaciOkno.ShodOkno(cekaciOknoId);
			}
		}
		#endregion

		/// <summary>
		/// Clears loaded agenda definitions and closes the cached dialog with disposal allowed;
		/// udelejLogOut calls it.
		/// </summary>
		public static void VymazKesProFrmSeznamAgendThis()
		{
			Agendy.ClearSeznamAgend();
			if (frmSezAg != null)
			{
				frmSezAg.MuzesSeDisposnout = true;
				frmSezAg.Close();
				frmSezAg = null;
			}
		}

		#region Zavri agendu
		/// <summary>
		/// Zavře všechny zatím nezavřené závislosti agendy a i agendu samotnou.
		/// </summary>
		/// <param name="idAgendy">Identifikátor agendy integrované do aplikace.</param>
		public void ZavriAgenduSeVsimVsudy(string idAgendy)
		{
			// Null or empty IDs are ignored. The agenda closes only when fully assembled and
			// zeptejSeNaUkonceniNacitani allows it; the handlers added in addToSeznam are unhooked
			// before Agendy.ZavriAgendu. Errors are reported, and the close item ends up enabled
			// only while agendas remain.
			if (idAgendy != null && idAgendy != "")
			{
				try
				{
					PraAgenda agenda = Agendy.SpusteneAgendy[idAgendy];
					if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Automat)
					{
						// For the automat, sub-agendas close first; ExistPodAgendy is asked again
						// after each close because the set changes.
						PraAgenda pod = Agendy.SpusteneAgendy[agenda.ID].ExistPodAgendy();
						while(pod != null)
						{
							ZavriAgenduSeVsimVsudy(pod.ID);
							pod = Agendy.SpusteneAgendy[agenda.ID].ExistPodAgendy();
						}
					}
					WinControls.Utils.Utils.AvApplicationDoEvents();
					if (agenda.AgendaJeHotovaSestavena && zeptejSeNaUkonceniNacitani(idAgendy))
					{
						CekaciOkno.ZmenText(@"Ukládám nastavení agendy: " + Agendy.SpusteneAgendy[idAgendy].NadpisNadAgendou);
						try
						{
							// Unsubscribing with a new delegate works because delegates for the
							// same method and target compare equal.
							agenda.ZmenaProbihaZpracovaniDatEvent -= new PraAgenda.ZmenaProbihaZpracovaniDatDelegate(agenda_ZmenaProbihaZpracovaniDatEvent);
							if (agenda.Seznam != null && agenda.Seznam is ISeznamSCudlySeVsemaVlastnostma)
								((ISeznamSCudlySeVsemaVlastnostma)agenda.Seznam).ProbihaNacitaniDatEvent -= new ProbihaNacitaniDatDelegate(MainMdiContainer_ProbihaNacitaniDatEvent);
						}
						catch (Exception exz)
						{
							if (CYVETOFramework.Enviroment.JsemNaProseku())
								CYVETOErrors.UserErrors(exz);
						}
						Agendy.ZavriAgendu(agenda, this);
						WinControls.Utils.Utils.AvApplicationDoEvents();
					}
					agenda = null;
				}
				catch (Exception ex)
				{
					CYVETOErrors.UserErrors(ex);
				}
			}
			nastavMenuItemEnabled(mnuZavritAgendu, (Agendy.SpusteneAgendy.Count > 0));
		}

		/// <summary>
		/// Removes the agenda from the list, passes its frame to KontrolaPameti, drops it from
		/// tabulkaObjektu and from both control collections, then calls the frame's RemoveFromAll;
		/// the title is reset when nothing remains selected.
		/// </summary>
		public void ZavriAgendu(string uid)
		{
			this.SpusteneAgendy.RemoveItem(uid);

			AvFramesSeznamDetail frmSD = VratFramesSeznamDetailAgendy(uid);
			KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(frmSD);
			tabulkaObjektu.Remove(uid + "SD");
			panelProAgendy.Controls.Remove(frmSD);
			this.Controls.Remove(frmSD);
			frmSD.RemoveFromAll(uid);
			if (SpusteneAgendy.SelectedItems.Length<1)
				NastavSiNadpisNadForm();
		}

		/// <summary>
		/// Closes all running agendas one at a time. i stays 0, so each pass closes whichever
		/// agenda is first; the loop ends when none remain or a close leaves the count unchanged,
		/// leaving that agenda and the rest open.
		/// </summary>
		private void ZavriAgendy()
		{	
			string cekaciOknoId = CekaciOkno.NahodOkno("Ukládám nastavení agend...");
			try
			{
				// zavírá se postupně, protože po každém zavření se pořadí spuštěných agend změní
				int pocetSpustenychVeStartu, i = 0;
				while (i < Agendy.SpusteneAgendy.Count)
				{
					pocetSpustenychVeStartu = Agendy.SpusteneAgendy.Count; 
					ZavriAgenduSeVsimVsudy(Agendy.SpusteneAgendy[i].ID);
					if  (pocetSpustenychVeStartu == Agendy.SpusteneAgendy.Count)
						break;
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
			finally
			{
				CekaciOkno.ShodOkno(cekaciOknoId);
			}
		}

		/// <summary>
		/// Walks the IDs from VratIDSerazenychAgend from last to first, unhooks handlers and closes
		/// each agenda. If a close leaves the count unchanged the window close is cancelled and the
		/// remaining agendas stay open. Only when all closed does it mark closing, save options,
		/// configuration and code-list cache, and log out.
		/// </summary>
		private void kontrolaPredClosem(object sender, System.ComponentModel.CancelEventArgs e)
		{
			WinControls.Utils.Utils.AvApplicationDoEvents();
			
			string cekaciOknoId = CekaciOkno.NahodOkno("Ukládám nastavení agend...");
			try
			{
				string[] seznamUid = SpusteneAgendy.VratIDSerazenychAgend();
				for (int i = seznamUid.Length - 1; i > -1; i--)
				{
                    // Null entries in the ID list are skipped.
                    if (seznamUid[i] == null)
                    {
                        continue;
                    }
					int pocetSpustenychVeStartu = Agendy.SpusteneAgendy.Count;
					CekaciOkno.ZmenText(@"Ukládám nastavení agendy: " + Agendy.SpusteneAgendy[seznamUid[i]].NadpisNadAgendou);
					PraAgenda agenda = Agendy.SpusteneAgendy[seznamUid[i]];
					try
					{
						agenda.ZmenaProbihaZpracovaniDatEvent -= new PraAgenda.ZmenaProbihaZpracovaniDatDelegate(agenda_ZmenaProbihaZpracovaniDatEvent);
						if (agenda.Seznam != null && agenda.Seznam is ISeznamSCudlySeVsemaVlastnostma)
							((ISeznamSCudlySeVsemaVlastnostma)agenda.Seznam).ProbihaNacitaniDatEvent -= new ProbihaNacitaniDatDelegate(MainMdiContainer_ProbihaNacitaniDatEvent);
					}
					catch (Exception exz)
					{
						if (CYVETOFramework.Enviroment.JsemNaProseku())
							CYVETOErrors.UserErrors(exz);
					}
					Agendy.ZavriAgendu(agenda, this);
					if  (pocetSpustenychVeStartu == Agendy.SpusteneAgendy.Count)
					{
						// nebylo zavřeno
						e.Cancel = true;
						break;
					}
				}

                if (!e.Cancel)
                {
                    // Marks the application as closing on the UI thread; NastavSiNadpisNadForm
                    // then adds the closing tag to the title.
                    AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(nastavVInvokeUkonc));
                    WinControls.Utils.Utils.AvApplicationDoEvents();
                    NastavSiNadpisNadForm();
                }
                WinControls.Utils.Utils.AvApplicationDoEvents();

				if (!e.Cancel)
				{
					SaveOptionToXML();
					CYVETO.CYVETOFramework.TransparentProxy.cXmlConfigClientCache.UlozNastaveni();
					UlozCacheNaDisk();
                    CYVETO.Rights.cLoginTools.Logout();
                    WinControls.Utils.Utils.AvApplicationDoEvents();
				}
			}
			catch (Exception ex)
			{
				// A transport-level error is rethrown only while closing has not been marked;
				// every other exception is swallowed so the window can still close.
				if (!CYVETOFramework.Enviroment.ZaviraniAplikaceZahajenoB && ex.Message.IndexOf("A transport-level error has occurred when sending the request to the server.") != -1)
					throw;
			}
            finally
            {
			CekaciOkno.ShodOkno(cekaciOknoId);
			}
		}

		private void nastavVInvokeUkonc()
		{
			CYVETOFramework.Enviroment.NastavZaviraniAplikaceZahajeno();
			WinControls.Utils.Utils.AvApplicationDoEvents();
		}
		#endregion
		#endregion

		#region cache a informace o programu
		/// <summary>
		/// The code-list cache is written to and read from disk only for user types other than
		/// Vyvojar.
		/// </summary>
		protected virtual void UlozCacheNaDisk()
		{
			if (CYVETO.Sys.AvTrace.UserType != CYVETO.Sys.AvTrace.UserTypeEnum.Vyvojar)
				CYVETO.WinControls.Custom.CiselnikCacheTabulky.UlozCacheNaDisk();
		}

		protected virtual void NactiCacheZDisku()
		{
			if (CYVETO.Sys.AvTrace.UserType != CYVETO.Sys.AvTrace.UserTypeEnum.Vyvojar)
				CYVETO.WinControls.Custom.CiselnikCacheTabulky.NactiCacheZDisku();
		}

		/// <summary>
		/// The waiting window is hidden before the modal dialog and again in finally, which matters
		/// when getFrmAbout throws.
		/// </summary>
		protected virtual void zobrazInformaceOProgramu(string jmenomodulu)
		{
			string formIDWorking = CekaciOkno.NahodOkno("Probíhá zjišťování informací o prostředí...");
			try
			{
				frmAbout frm = getFrmAbout(jmenomodulu);
				CekaciOkno.ShodOkno(formIDWorking);
				frm.ShowDialog(this);
				frm.OdstranSeZPameti();
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
			finally
			{
				CekaciOkno.ShodOkno(formIDWorking);
			}
		}

		/// <summary>
		/// Creates the About form; kontrolaPoSpusteniVeVlakne uses the same method for its checks.
		/// </summary>
		protected virtual frmAbout getFrmAbout(string jmenomodulu)
		{
			return new frmAbout(jmenomodulu);
		}
		#endregion

		#region detail agend
		/// <summary>
		/// Applies to every selected agenda and keeps the new state for when each agenda closes.
		/// </summary>
		private void hideOrShowDetailOfSelected(bool show)
		{
			for (int i = 0; i < SpusteneAgendy.SelectedItems.Length; i++)
				HideOrShowDetailOfAgenda(SpusteneAgendy.SelectedItems[i].ID, show, true);
		}

		/// <summary>
		/// Does nothing for an agenda with no detail; a detail not created yet still receives the
		/// request.
		/// </summary>
		public void HideOrShowDetailOfAgenda(string auid, bool show, bool priZavreniAgUlozitTentoStav)
		{
			AvFramesSeznamDetail frmSeznamD = VratFramesSeznamDetailAgendy(auid);
			if (frmSeznamD.HasDetail != AvFramesSeznamDetail.HasDetailEnum.Neni)
				frmSeznamD.DetailShow(show, priZavreniAgUlozitTentoStav);
		}

		/// <summary>
		/// Only agendas whose detail is already built are moved.
		/// </summary>
		private void UmistiDetailProVybrane(AvFramesSeznamDetail.DetailLocation kam)
		{
			string agenda_id;
			for (int i = 0; i < SpusteneAgendy.SelectedItems.Length; i++)
			{
				agenda_id = SpusteneAgendy.SelectedItems[i].ID;
				AvFramesSeznamDetail frmSeznamD = VratFramesSeznamDetailAgendy(agenda_id);
				if (frmSeznamD.HasDetail == AvFramesSeznamDetail.HasDetailEnum.Vytvoren)
					frmSeznamD.UmistiDetail(kam);
			}
			WinControls.Utils.Utils.AvApplicationDoEvents();
		}
		#endregion

		#region metody objektu

			/// <summary>
			/// Errors are reported rather than thrown, so a missing frame does not stop the caller.
			/// </summary>
			public void SaveOptionToXML(string uid)
			{
				try
				{
					AvFramesSeznamDetail frmSeznamD = this.VratFramesSeznamDetailAgendy(uid);
					frmSeznamD.SaveOptionToXML();
				}
				catch (Exception ex)
				{
					CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
				}
			}
			/// <summary>
			/// Returns quietly when no frame is registered for uid.
			/// </summary>
			public void ReadOptionFromXML(string uid)
			{
				AvFramesSeznamDetail frmSeznamD = this.VratFramesSeznamDetailAgendy(uid);
				if (frmSeznamD != null)
					frmSeznamD.ReadOptionFromXML();
			}
		#endregion

		#region Nacti z XML

		#region public void SaveOptionToXML()
		/// <summary>
		/// Stores "hidden|dock|large icons" as produced by ToString, e.g. "False|Left|True";
		/// ReadOptionFromXML lowercases before parsing, so the two formats match.
		/// </summary>
		public void SaveOptionToXML()
		{
			CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty("AvMainMdiContainer\\AgendyHideAble", SpusteneAgendy.JeSchovan + "|" 
				                                + SpusteneAgendy.Dock + "|" + SpusteneAgendy.JsouZobrazenyVelkeIkony);
		}
		#endregion
		#region public void ReadOptionFromXML()
		/// <summary>
		/// Reads settings after login: agenda list dock, icon size and hidden state, waiting window
		/// display, agenda start time display, whether user settings are saved, the gradient base
		/// color, column alignment and the background.
		/// </summary>
		public void ReadOptionFromXML()
		{
            string[] vybranaVlastnost;
            string cestaXML = "AvMainMdiContainer\\";
            // The default means a visible list docked left with large icons.
            string per = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(cestaXML + "AgendyHideAble", "false|left|true").ToLower();

            vybranaVlastnost = per.Split('|');
            // The dock is not restored in the Mobil display type.
            if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.CYVETOZobrazeni != Prizpusobeni.CYVETOAplication.CYVETOTypZobrazeni.Mobil)
            {
                if (vybranaVlastnost.Length > 1)
                {
                    switch (vybranaVlastnost[1])
                    {
                        case "right":
                            SpusteneAgendy.Dock = System.Windows.Forms.DockStyle.Right;
                            break;
                        case "top":
                            SpusteneAgendy.Dock = System.Windows.Forms.DockStyle.Top;
                            break;
                        case "bottom":
                            SpusteneAgendy.Dock = System.Windows.Forms.DockStyle.Bottom;
                            break;
                        default:
                            SpusteneAgendy.Dock = System.Windows.Forms.DockStyle.Left;
                            break;
                    }
                }
            }
            // Only an explicit "false" selects small icons; a missing part means large icons.
            if (vybranaVlastnost.Length > 2 && vybranaVlastnost[2] == "false")
                SpusteneAgendy.JsouZobrazenyVelkeIkony = false;
            else
                SpusteneAgendy.JsouZobrazenyVelkeIkony = true;
            if (vybranaVlastnost.Length > 0 && vybranaVlastnost[0] == "true")
            {
                SpusteneAgendy.JeSchovan = true;
                SpusteneAgendy.SkryjSe();
            }
            else
            {
                SpusteneAgendy.JeSchovan = false;
                SpusteneAgendy.ZobrazSe();
            }
            //cekaciOkna
            if (CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty("ApplicationSettings\\ShowFrmWorking", "false").ToString().ToLower() == "true")
                CekaciOkno.ZobrazovatFrmWorking = true;
            else
                CekaciOkno.ZobrazovatFrmWorking = false;

            // Agenda start times are shown only for the Vyvojar type or users with the change
            // right, and only when the setting is "true".
            if ((CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Vyvojar ||
                CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessExecute("cParametrLanbeVan_ZobrazCasSpusteniAgendy_change") ) &&
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty("ApplicationSettings\\ZobrazovatCasSpusteniAgendy", "false").ToString().ToLower() == "true")
                Agendy.ZobrazovatCasSpusteniAgendy = true;
            else
                Agendy.ZobrazovatCasSpusteniAgendy = false;

            // Saving user settings stays on unless the setting is explicitly "false".
            if (CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty("ApplicationSettings\\UkladatUzivNastaveni", "true").ToString().ToLower() == "false")
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.UkladatUzivatelskeNastaveni = false;
            else
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.UkladatUzivatelskeNastaveni = true;
				
            //xpStyle
            string[] xpStyleGradientColorArray = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty("AvMainMdiContainer\\XPStyleGradientColor", "").Split('|');
            bool setDefault = true;
            Color xpStyleActColor = CYVETO.WinControls.Basic.AvStyle.GradientBaseColor;
            // Needs exactly three parts "R|G|B", e.g. "40|90|160"; anything else, or a parse
            // error, restores GradientDefaultColor.
            if (xpStyleGradientColorArray.Length == 3)
            {
                try
                {
                    CYVETO.WinControls.Basic.AvStyle.GradientBaseColor = Color.FromArgb(Convert.ToInt32(xpStyleGradientColorArray[0]),
                        Convert.ToInt32(xpStyleGradientColorArray[1]),
                        Convert.ToInt32(xpStyleGradientColorArray[2]));
                    setDefault = false;
                }
                catch
                {
                    // chyba - použije se výchozí barva
                }
            }	
            if (setDefault)
                CYVETO.WinControls.Basic.AvStyle.GradientBaseColor = CYVETO.WinControls.Basic.AvStyle.GradientDefaultColor;

            // The window repaints only when the gradient actually changed, compared as ARGB
            // values.
            if (xpStyleActColor.ToArgb() != CYVETO.WinControls.Basic.AvStyle.GradientBaseColor.ToArgb())
            {
                WinControls.Utils.Utils.AvApplicationDoEvents();
                this.Refresh();
            }

            // Column alignment is read only when running with a database.
            if (!CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze)
                nastavZarovnani();
			
            nastavPozadi();
            WinControls.Utils.Utils.AvApplicationDoEvents();
        }
		#endregion

		#endregion

		#region zmena velikosti
		/// <summary>
		/// Records the window rectangle in Enviroment and refits the clock and side-by-side frames.
		/// </summary>
		private void MainMdiContainer_Resize(object sender, System.EventArgs e)
		{
			CYVETO.CYVETOFramework.Enviroment.MainMdiContainerSize = new System.Drawing.Rectangle(this.Location, this.Size);		
			nastavVelikostAPoziciHodin();
			nastavVelikostViceAgend();
		}
		#endregion

		#region práce s menu open windows
		/// <summary>
		/// The item's UID is an index into openWindows from the last rebuild; the array is released
		/// after activation and refilled when the menu opens again.
		/// </summary>
		private void mnuOkno_Select(object sender, System.EventArgs e)
		{
			AvMenuItem item1 = (AvMenuItem)sender;
			openWindows[Convert.ToInt32(item1.UID)].Activate();
			openWindows = null;
		}
		#endregion

		#region práce s pozadím
		/// <summary>
		/// Parses "show|path|position|color|clock|semi-transparent" and passes it to
		/// NastavObrazekDoPozadi; missing parts keep their defaults. The default
		/// "false||center|neni|false|false" means no image, no clock and the fallback color, since
		/// "neni" maps to an empty color.
		/// </summary>
		private void nastavPozadi()
		{
			try
			{
				string[] info = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty("AvMainMdiContainer\\BackgroundImage", "false||center|neni|false|false").Split('|');
				bool hodiny = false;
				if (info.Length > 4)
				{
					if (info[4].ToLower() == "true")
						hodiny = true;
				}
				bool poloPruhledne = false;
				if (info.Length > 5)
				{
					if (info[5].ToLower() == "true")
						poloPruhledne = true;
				}
				bool zobraz = false;
				if (info.Length > 0)
				{
					if (info[0].ToLower() == "true")
						zobraz = true;
				}
				string barvaPozadi = "";
				if (info.Length > 3 &&
					info[3].ToLower() != "neni")
					barvaPozadi = info[3];
				string cesta ="";
				if (info.Length>1)
					cesta = info[1];
				string pozice ="";
				if (info.Length>2)
					pozice = info[2];
				NastavObrazekDoPozadi(zobraz, hodiny, poloPruhledne, cesta, pozice, barvaPozadi);
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
		}
		#endregion

		#region zarovnani v seznamech
		/// <summary>
		/// Sets grid alignment from "text|numbers|dates"; each part accepts Center, Left or Right,
		/// case-sensitively, and other values keep the defaults Left, Right, Right. If reading
		/// fails zarMem stays empty and every default applies.
		/// </summary>
		private void nastavZarovnani()
		{
			string[] zarMem = new string[0];

			try
			{
				zarMem = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty("AvSeznamColumnsSettings\\ColumnsAligment", "Left|Right|Right").Split('|');
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
			}

			CYVETO.WinControls.Basic.AvGrid.ZarovnaniTextu = HorizontalAlignment.Left;
			if (zarMem.Length > 0)
			{
				if (zarMem[0] == "Center")
					CYVETO.WinControls.Basic.AvGrid.ZarovnaniTextu = HorizontalAlignment.Center;
				if (zarMem[0] == "Right")
					CYVETO.WinControls.Basic.AvGrid.ZarovnaniTextu = HorizontalAlignment.Right;
			}
			CYVETO.WinControls.Basic.AvGrid.ZarovnaniCisel = HorizontalAlignment.Right;
			if (zarMem.Length > 1)
			{
				if (zarMem[1] == "Center")
					CYVETO.WinControls.Basic.AvGrid.ZarovnaniCisel = HorizontalAlignment.Center;
				if (zarMem[1] == "Left")
					CYVETO.WinControls.Basic.AvGrid.ZarovnaniCisel = HorizontalAlignment.Left;
			}
			CYVETO.WinControls.Basic.AvGrid.ZarovnaniDatumu = HorizontalAlignment.Right;
			if (zarMem.Length > 2)
			{
				if (zarMem[2] == "Center")
					CYVETO.WinControls.Basic.AvGrid.ZarovnaniDatumu = HorizontalAlignment.Center;
				if (zarMem[2] == "Left")
					CYVETO.WinControls.Basic.AvGrid.ZarovnaniDatumu = HorizontalAlignment.Left;
			}
		}
		#endregion

		#region smazani docasnych souboru
		/// <summary>
		/// Smaže dočasné soubory sestav starší než dva dny.
		/// </summary>
		protected virtual void SmazTempAdresare()
		{
            System.DateTime dtNow = System.DateTime.Now;
			string adrTempProSestavy = CYVETO.WinControls.Report.Utility.GetTempPathProSestavy();
			// Does nothing when the report temp folder does not exist.
			if (System.IO.Directory.Exists(adrTempProSestavy))
			{
				string[] files = System.IO.Directory.GetFiles(adrTempProSestavy);
				System.IO.FileInfo info;
			    foreach (string file in files)
				{
					info = new System.IO.FileInfo(file);
					// A file is deleted once 48 hours have passed since its creation: one created
					// 50 hours ago goes, one created 47 hours ago stays. Files that cannot be
					// deleted are skipped.
					if (info.CreationTime.AddDays(2.0) < dtNow)
					{
						try
						{
							System.IO.File.Delete(file);
						}
						catch
						{}
					}
				}
			}
		}
		#endregion

		#region akce po loadu
		/// <summary>
		/// Akce spouštěné po přihlášení uživatele.
		/// </summary>
		protected virtual void SpustAutomatickeAkce(bool load_poprve)
		{
			// On the first login the refresh handlers are subscribed once and old report temp
			// files are deleted. On later logins vratNoveZpravy is removed first, so after it is
			// added again below exactly one subscription remains.
			if (load_poprve)
			{
                try
                {
                    if (CYVETOFramework.Enviroment.LogujOdhlasovani)
                        System.IO.File.AppendAllText(System.IO.Path.Combine(System.IO.Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"),
                            string.Format("SpustAutomatickeAkce load_poprve now: {0} | sessionid: {1} | MachineName: {2} | UserName: {3} | GetAppPath: {4} | CurrentDirectory: {5}\r\n",
                            DateTime.Now, Session.Current.ID.IsNull ? "null" : Session.Current.ID.ToString(), System.Environment.MachineName, System.Environment.UserName,
                            Enviroment.GetAppPath(), System.Environment.CurrentDirectory));
                }
                catch
                { }
				this.ClientRefreshEvent += new EventHandler(this.ActiveUserRevival);
				this.ClientRefreshEvent += new EventHandler(this.UlozNastaveniPrubezne);
				// Inside this branch loadBeziPoprve is also true, since the caller passes that
				// field and clears it only afterwards.
				if (this.loadBeziPoprve)
					this.ClientRefreshEvent += new EventHandler(this.RefreshUcetniObdobiStatusBar);
				SmazTempAdresare();
			}
			else
			{
				this.ClientRefreshEvent -= new EventHandler(this.vratNoveZpravy);
			}

			try
			{
                // Messages are checked once now with true; only if that succeeds is the periodic
                // check subscribed.
                CYVETO.Servis.IZServe.NoveZpravy(true);
				this.ClientRefreshEvent += new EventHandler(this.vratNoveZpravy);
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
		}
		#endregion

		#region nastavDatum
		/// <summary>
		/// Runs only with a database: fixes client and server cultures to 1029, takes the client
		/// decimal separator from MathEx, then derives the server's short date pattern and decimal
		/// separator from three strings the server returns. A missing stored procedure, SQL error
		/// 2812, gets its own warning; other errors are reported.
		/// </summary>
		private void nastavDatum()
		{
			CYVETO.Sys.AvTrace.WriteToTrace("Begin nastavovani_formatu_datumu", null, Session.Current.ID.ToString());
			// nastavení formátu datumu
			if (!CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze)
			{
				try
				{
					CYVETO.CYVETOFramework.Enviroment.ClientCultureFormat = new System.Globalization.CultureInfo(1029,false);
                    CYVETO.CYVETOFramework.Enviroment.ClientCultureFormat.NumberFormat.NumberDecimalSeparator = CYVETO.CYVETOFramework.MathEx.GetOddelovacDesMist();
                    CYVETO.CYVETOFramework.Enviroment.ClientCultureFormat.NumberFormat.PercentDecimalSeparator = CYVETO.CYVETOFramework.Enviroment.ClientCultureFormat.NumberFormat.NumberDecimalSeparator;
					CYVETO.CYVETOFramework.Enviroment.ServerCultureFormat = new System.Globalization.CultureInfo(1029,false);


					CYVETO.CYVETOFramework.Enviroment.DateTimeFormat.DateSeparator = ".";
					CYVETO.CYVETOFramework.Enviroment.DateTimeFormat.ShortDatePattern = "d.M.yyyy";

					CYVETO.Sys.AvTrace.WriteToTrace("Begin nacteni_a_replace_GetTableStringFromSrv", null, Session.Current.ID.ToString());
					string[] tmpNow = CYVETO.CYVETOFramework.cBaseDataCommunication.VratDatumNaSQLServeruVeStringu(CYVETO.CYVETOFramework.Session.Current.ID);
					CYVETO.Sys.AvTrace.WriteToTrace("End nacteni_a_replace_GetTableStringFromSrv", null, Session.Current.ID.ToString());
					// Each part keeps its long form only if tmpNow[1] contains the matching
					// literal: yyyy with "2003", MM with "01", dd with "07"; otherwise yy, M or d.
					string rokazesdveru = "yyyy";
					if (tmpNow[1].IndexOf("2003") == -1)
						rokazesdveru = "yy";
					string mesicazesdveru = "MM";
					if (tmpNow[1].IndexOf("01") == -1)
						mesicazesdveru = "M";
					string denazesdveru = "dd";
					if (tmpNow[1].IndexOf("07") == -1)
						denazesdveru = "d";

					// vyhleda oddelovac datumu
					string oddDatumu = "";
					// The separator is the character just before "12" in tmpNow[0], or, when "12"
					// is not found after the first position, the one before "31".
					if (tmpNow[0].IndexOf("12") > 0)
						oddDatumu = tmpNow[0][tmpNow[0].IndexOf("12") - 1].ToString();
					else
						oddDatumu = tmpNow[0][tmpNow[0].IndexOf("31") - 1].ToString();
					string retezecDatuOdCli = "dd.MM.yyyy";
					// "03" after index 5 puts the year last, with day first when "31" starts the
					// string; "03" at index 3 to 5 gives "-1", unconvertible; otherwise the year
					// is first, with day second when "31" is at index 3 or 5. Example: separator
					// ".", parts dd, MM, yyyy and "31" at 0 give dd.MM.yyyy.
					if (tmpNow[0].IndexOf("03") > 5)
					{
						if (tmpNow[0].IndexOf("31") == 0)
							retezecDatuOdCli = denazesdveru + oddDatumu + mesicazesdveru + oddDatumu + rokazesdveru;
						else
							retezecDatuOdCli = mesicazesdveru + oddDatumu + denazesdveru + oddDatumu + rokazesdveru;
					}
					else
					{
						if (tmpNow[0].IndexOf("03") > 2)
							retezecDatuOdCli = "-1";
						else
						{
							if (tmpNow[0].IndexOf("31") == 3 || tmpNow[0].IndexOf("31") == 5)
								retezecDatuOdCli = rokazesdveru + oddDatumu + denazesdveru + oddDatumu + mesicazesdveru;
							else
								retezecDatuOdCli = rokazesdveru + oddDatumu + mesicazesdveru + oddDatumu + denazesdveru;
						}
					}
					// An unconvertible format keeps the d.M.yyyy pattern with "." and warns the
					// user.
					if (retezecDatuOdCli != "-1")
					{
						CYVETO.CYVETOFramework.Enviroment.DateTimeFormat.DateSeparator = oddDatumu;  
						CYVETO.CYVETOFramework.Enviroment.DateTimeFormat.ShortDatePattern = retezecDatuOdCli;
					}
					else
						CYVETO.WinControls.Basic.AvMessageBox.Show("SQL Server má nastaven formát datumu, který není možno konvertovat.\n\rSystém může pokračovat nekorektně.\n\r\n\rInformujte správce systému.\n\r\n\rProblém lze odstranit nastavením jiného formátu datumu na serveru nebo clientu (nejlépe na stejný),\n\rpopřípadě natavením načítání dat na DataSet.",
							"Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// vyhleda formát oddelovače desetinného místa
					CYVETO.CYVETOFramework.Enviroment.ServerCultureFormat.NumberFormat.NumberDecimalSeparator = tmpNow[2][tmpNow[2].IndexOf("92") + 2].ToString();
                    // The server decimal separator set above is the character two positions after
                    // "92" in tmpNow[2]; the percent separator copies it.
                    CYVETO.CYVETOFramework.Enviroment.ServerCultureFormat.NumberFormat.PercentDecimalSeparator = CYVETO.CYVETOFramework.Enviroment.ServerCultureFormat.NumberFormat.NumberDecimalSeparator;
				}
				catch (System.Data.SqlClient.SqlException ex)
				{
					if (ex.Number == 2812)
						CYVETO.WinControls.Basic.AvMessageBox.Show("Při optimalizaci nastavení formátu datumu a čísel došlo k chybě :\n\rnenalezena SQL procedura 'dsp_ZjistiNastaveniDatumuACisla_select'\n\r\n\rSystém může pokračovat nekorektně.\n\r\n\rInformujte správce systému.\n\r\n\rProblém lze odstranit nastavením jiného formátu datumu na serveru nebo clientu (nejlépe na stejný),\n\rpopřípadě natavením načítání dat na DataSet.",
							"Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					else
						CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, (DBString)"");
				}
				catch (Exception ex)
				{
					CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
				}
				// Set even after an error, so the derivation is not retried on later logins.
				datumPanna = false;
				CYVETO.Sys.AvTrace.WriteToTrace("End nastavovani_formatu_datumu", null, Session.Current.ID.ToString());
			}
		}
		#endregion

		#region stavovy radek a kontroly ve vlakne
		/// <summary>
		/// Runs on the UI thread: shows the login name with the employee name and, with a database,
		/// the version from adm_Objects_version (empty when no row), the database alias and the
		/// accounting year. Without a database it shows the product version and no connection.
		/// </summary>
		private void invokeNastavimeStatusBarVeVlakne()
		{
			if (nastavovatStatusBar)
			{
				StatusBar1.Panels[1].Text = "Verze programu: " + System.Windows.Forms.Application.ProductVersion.ToString();
				StatusBar1.Panels[0].Text = "Uživatel: " + Session.Current.LoginName.ToString() + " (" + Session.Current.JmenoZamestnance.ToString() + ")";
				StatusBar1.Panels[2].Text = "žádné SQL připojení";
				if (!CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze)
				{
					System.Collections.Hashtable param2 = new System.Collections.Hashtable();
					param2.Add("name",		"LanbeVan");
					param2.Add("type_object",	"Aplikace");
					System.Data.DataTable dataTable = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL((string)null, "adm_Objects_version", Session.Current.ID, (string)null, param2, false);
					string vykl = "";
					if (dataTable.Rows.Count != 0)
						vykl = dataTable.Rows[0]["version"].ToString();
					StatusBar1.Panels[1].Text = "Verze: " + vykl;
					if (!Session.Current.DbAlias.IsNull)
						StatusBar1.Panels[2].Text = Session.Current.DbAlias.ToString();
					else
						StatusBar1.Panels[2].Text = "neznámé SQL připojení";
					RefreshUcetniRokStatusBar();
				}
			}
		}
		
		/// <summary>
		/// Thread body started from MainMdiContainer_Load; a thread abort is handed to
		/// SharedFramework.ResetAbort so the thread ends without propagating it.
		/// </summary>
		private void nastavimeStatusBarVeVlakne()
		{
            try
            {
                this.AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(this.invokeNastavimeStatusBarVeVlakne));
            }
            catch (System.Threading.ThreadAbortException)
            {
                CYVETO.Sys.SharedFramework.ResetAbort();
            }
		}

		/// <summary>
		/// Thread body started after login for the Uzivatel type: in client-server mode a full
		/// check (state 3) with hard version checking, otherwise database diagnostics (2); locally
		/// a version check (1). The state shows in the title and is reset to 0 in finally unless
		/// closing has started.
		/// </summary>
		private void kontrolaPoSpusteniVeVlakne()
		{
            string wfId = null;
            frmAbout frmAb = null;
            try
            {
                // wfId records the session; the message path below acts only while the session ID
                // still equals it, so the result of a check is not shown after a new login.
                wfId = CYVETO.CYVETOFramework.Session.Current.ID.ToString();

                if (wfId.ToLower() == CYVETO.CYVETOFramework.Session.Current.ID.ToString().ToLower())
                {
                    frmAb = this.getFrmAbout("");
                    if (CYVETO.CYVETOFramework.Enviroment.BezimClientServer)
                    {
                        if (CYVETO.Sys.AvTrace.VersionHardCheck)
                        {
                            probihaKontrolaVerziADBDiag = 3;
                            NastavSiNadpisNadForm();
                            frmAb.KontrolaPoSpusteni();
                        }
                        else
                        {
                            probihaKontrolaVerziADBDiag = 2;
                            NastavSiNadpisNadForm();
                            frmAb.ZkontrolujDBDiag();
                        }
                    }
                    else
                    {
                        probihaKontrolaVerziADBDiag = 1;
                        NastavSiNadpisNadForm();
                        frmAb.ZkontrolujVerze();
                    }
                }
            }
            catch (CYVETOFramework.Exceptions.OnlyMessageBoxException except)
            {
                if (!CYVETO.CYVETOFramework.Enviroment.ZaviraniAplikaceZahajenoB)
                {
                    if (!CYVETO.CYVETOFramework.Session.Current.ID.IsNull)
                    {
                        if (wfId.ToLower() == CYVETO.CYVETOFramework.Session.Current.ID.ToString().ToLower())
                        {
                            // Waiting windows are hidden while the info box and the About dialog
                            // are shown, then restored.
                            System.Collections.Hashtable zmenDis = WinControls.Custom.CekaciOkno.HideAllWorkingWindow();
                            try
                            {
                                probihaKontrolaVerziADBDiag = 0;
                                NastavSiNadpisNadForm();
                                CYVETO.CYVETOFramework.InfoWindow.UserInfo(except.Message, "\n\r Podrobné informace naleznete v okně O aplikaci.", CYVETO.CYVETOFramework.Session.Current.ID, true);
                                if (frmAb != null)
                                {
                                    frmAb.TopMost = true;
                                    frmAb.ShowDialog();
                                }
                            }
                            catch (System.Exception exKrit)
                            {
                                CYVETOErrors.UserErrors(exKrit);
                            }
                            WinControls.Custom.CekaciOkno.ShowAllWorkingWindow(zmenDis);
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                CYVETO.Sys.SharedFramework.ResetAbort();
            }
            catch (System.Exception exz)
            {
                if (!CYVETO.CYVETOFramework.Enviroment.ZaviraniAplikaceZahajenoB)
                    CYVETOErrors.UserErrors(exz, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
            finally
            {
                if (!CYVETO.CYVETOFramework.Enviroment.ZaviraniAplikaceZahajenoB)
                {
                    if (probihaKontrolaVerziADBDiag > 0)
                    {
                        probihaKontrolaVerziADBDiag = 0;
                        NastavSiNadpisNadForm();
                    }
                }
            }
		}
		#endregion
		
		#region prihlaseni

		/// <summary>
		/// Načte všechny informace formuláře podle informací z ověřeného loginu.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args.</param>
		private void MainMdiContainer_Load(object sender, System.EventArgs e)
		{
            // Also used by the login item and SpusteneAgendy_OnOtevriSeznamAgend. Logs in and
            // updates menus; on success restores the accounting year, starts the status and check
            // threads, loads agendas, options and caches, fixes date formats once, raises
            // UserLogin, starts refresh actions and opens start-up agendas.
            DBGuid puvodniSessionId = Session.Current.ID;
            CekaciOkno.ZobrazovatFrmWorking = true;
            string formIDWorking;
            formIDWorking = CekaciOkno.NahodOkno("Probíhá přihlášení...");
            if (guidProFrmWorkingKonstruktor != null && guidProFrmWorkingKonstruktor != "")
                MainMdiContainer.HideFrmWorkingForLogin(guidProFrmWorkingKonstruktor);
            try
            {
                // Automatic login is requested when the sender is this form (the Load event or a
                // call passing this) or for an automat with AutomatickyZalogovat; && binds before
                // ||. The variable then holds the login result.
                bool prihlasitSeAutomatickyMemTest = this.GetType() == sender.GetType() || CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Automat && (CYVETO.Sys.AvTrace.Automat.AutomatickyZalogovat);
                prihlasitSeAutomatickyMemTest = cLoginTools.Login(prihlasitSeAutomatickyMemTest);
                nastavMenuItemEnabled(mnuLogin, !prihlasitSeAutomatickyMemTest);
                nastavMenuItemEnabled(mnuLogout, prihlasitSeAutomatickyMemTest);
                nastavMenuItemEnabled(mnuZmenaHesla, prihlasitSeAutomatickyMemTest);
                nastavMenuItemEnabled(mnuOProgramu, prihlasitSeAutomatickyMemTest);
                nastavMenuItemEnabled(mnuUserClipboard, prihlasitSeAutomatickyMemTest);
                nastavMenuItemEnabled(mnuOtevritAgendu, prihlasitSeAutomatickyMemTest);
                // mnuSestavy may be null here; the wrapper ignores it.
                nastavMenuItemEnabled(mnuSestavy, prihlasitSeAutomatickyMemTest);
                CYVETO.CYVETOFramework.Enviroment.MainMdiContainerSize = new System.Drawing.Rectangle(this.Location, this.Size);

                if (prihlasitSeAutomatickyMemTest)
                {
                    try
                    {
                        try
                        {
                            if (CYVETOFramework.Enviroment.LogujOdhlasovani)
                                System.IO.File.AppendAllText(System.IO.Path.Combine(System.IO.Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"),
                                    string.Format("MainMdiContainer_Load now: {0} | sessionid: {1} | old sessionid: {2} | MachineName: {3} | UserName: {4} | GetAppPath: {5} | CurrentDirectory: {6}\r\n",
                                    DateTime.Now, Session.Current.ID.IsNull ? "null" : Session.Current.ID.ToString(), puvodniSessionId.IsNull ? "null" : puvodniSessionId.ToString(),
                                        System.Environment.MachineName, System.Environment.UserName,
                                        Enviroment.GetAppPath(), System.Environment.CurrentDirectory));
                        }
                        catch
                        { }
                        // Remembers the year the session opened with before any switch.
                        puvodniUcetniRok_id = Session.Current.CUcetniRok_id.ToString();
                        // nastaví se uložený účetní rok z posledního přihlášení
                        bool nactenoDonactAktUcRokStav = false;
                        string ucetniRok = CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(@"ApplicationSettings\UcetniRok", "nic");
                        // With no saved year and PoPrihlaseniPrepnoutDoAktualUcRoku set, the first
                        // year with state A other than the current one is chosen and also becomes
                        // puvodniUcetniRok_id.
                        if ((ucetniRok == "nic" || string.IsNullOrEmpty(ucetniRok)) && CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.PoPrihlaseniPrepnoutDoAktualUcRoku)
                        {
                            System.Data.DataTable dtUcetniRok = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("cUcetniRok",
                                CYVETO.CYVETOFramework.Session.Current.ID, " upper(UR.stav) = 'A' and lower(cast(UR.id as varchar(36))) != '" + puvodniUcetniRok_id.ToLower() + "'", (System.Collections.Hashtable)null);
                            if (dtUcetniRok != null && dtUcetniRok.Rows.Count > 0)
                            {
                                ucetniRok = dtUcetniRok.Rows[0]["id"].ToString();
                                nactenoDonactAktUcRokStav = true;
                                puvodniUcetniRok_id = ucetniRok;
                            }
                        }
                        Guid ucetniRokGuid;
                        // A saved value is used only if it parses as a GUID and, unless just
                        // chosen above, still exists in cUcetniRok; a failed switch is reported
                        // and login continues.
                        if (ucetniRok != "nic" && !string.IsNullOrEmpty(ucetniRok) && Guid.TryParse(ucetniRok, out ucetniRokGuid))
                        {
                            if (nactenoDonactAktUcRokStav ||
                                    CYVETO.CYVETOFramework.cBaseDataCommunication.VratPocetRadkuZSQL("cUcetniRok",
                                    CYVETO.CYVETOFramework.Session.Current.ID, " lower(cast(UR.id as varchar(36))) = '" + ucetniRokGuid.ToString("D") + "'", (System.Collections.Hashtable)null)
                                    > 0)
                            {
                                try
                                {
                                    PrepniNaUcetniRok(ucetniRok, false);
                                }
                                catch (Exception ex)
                                {
                                    CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                                }
                            }
                        }

                        // Start-up checks run only for the Uzivatel type with a database; the
                        // status bar thread always starts.
                        if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Uzivatel && !Enviroment.BezimBezDatabaze)
                        {
                            System.Threading.Thread t2 = new System.Threading.Thread(new System.Threading.ThreadStart(this.kontrolaPoSpusteniVeVlakne));
                            t2.Start();
                        }

                        System.Threading.Thread t3 = new System.Threading.Thread(new System.Threading.ThreadStart(this.nastavimeStatusBarVeVlakne));
                        t3.Start();

                        // Agenda definitions are loaded before start-up agendas are opened below.
                        Agendy.NactiSeznamAgend();
					
                        ReadOptionFromXML();
                        // načte cache číselníků ze souboru
                        NactiCacheZDisku();
                    
                        // ReadOptionFromXML already applied JeSchovan; the menu check is then
                        // synced to it.
                        if ( SpusteneAgendy.JeSchovan )
                            SpusteneAgendy.SkryjSe();
                        nastavMenuItemChecked( mnuSchovavatSezSpustAgend, SpusteneAgendy.JeSchovan);
                    
                        if (datumPanna)
                            nastavDatum();
                    
                        // Errors from UserLogin subscribers are reported and do not stop login.
                        try
                        {
                            if (this.UserLogin != null)
                                this.UserLogin();
                        }
                        catch (Exception logInEventException)
                        {
                            CYVETOErrors.UserErrors(logInEventException);
                        }
                        // Becomes -1 when no start-up list is configured, otherwise the number of
                        // allowed agendas attempted. Example: "A|B" with B denied gives 1; if
                        // every ID is denied it stays 0 and the agenda list is offered below.
                        int pocetAgendKTestu = 0;

                        WinControls.Utils.Utils.AvApplicationDoEvents();
                        string seznAg = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(@"SeznamAgend\StartUp", "");

                        // Hidden before start-up agendas open; the returned null makes the finally
                        // call a no-op.
                        formIDWorking = MainMdiContainer.HideFrmWorkingForLogin(formIDWorking);

                        SpustAutomatickeAkce(loadBeziPoprve);
                        if (seznAg.Length == 0)
                        {
                            pocetAgendKTestu = -1;
                            if (CYVETO.Sys.AvTrace.UserType != CYVETO.Sys.AvTrace.UserTypeEnum.Automat)
                                mnuOtevritAgendu_Click(null, null);
                        }
                        else
                        {
                            // IDs are separated by "|"; each failure shows a message and the
                            // remaining IDs are still tried.
                            foreach (string idAgendy in seznAg.Split('|'))
                            {
                                if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessDeny(idAgendy))
                                    continue;
                                try
                                {
                                    pocetAgendKTestu++;
                                    SpustNeboPrepniNaAgendu(idAgendy, AvSeznamDefinovanychAgend.VratDefiniciAgendy(idAgendy));
                                    WinControls.Utils.Utils.AvApplicationDoEvents();
                                }
                                catch (Exception exAg)
                                {
                                    AvMessageBox.Show("Při pokusu o otevření agendy ze záložky po spuštění došlo k chybě.\r\n" + exAg.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                        // Texts are loaded only on the first successful login.
                        if (loadBeziPoprve)
                            StartUpUtils.NactiTextyXML();
                        loadBeziPoprve = false;
                        // The automat takes over instead of offering the agenda list.
                        if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Automat)
                            nastartujAutomatickeSpousteniAgend();
                        else
                        {
                            if (pocetAgendKTestu == 0)
                                mnuOtevritAgendu_Click(null, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An InvisibleException with an empty message propagates out of Load; any
                        // other error is reported.
                        if (ex is CYVETOFramework.Exceptions.InvisibleException && ex.Message == "")
                            throw ex;
                        else
                            CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                formIDWorking = MainMdiContainer.HideFrmWorkingForLogin(formIDWorking);
            }
		}
        /// <summary>
        /// Skryje čekací okno zobrazené při přihlašování.
        /// </summary>
        /// <param name="guidProFrmWorkingPriPrihlaseni">Identifikátor čekacího okna.</param>
        /// <returns>Vrací null.</returns>
        public static string HideFrmWorkingForLogin(string guidProFrmWorkingPriPrihlaseni)
        {
            try
            {
                if (guidProFrmWorkingPriPrihlaseni != null)
                {

                    // ShodOkno runs with ZobrazovatFrmWorking forced on, then the previous value
                    // is restored. If hiding throws, the error is reported and the ID is returned
                    // unchanged.
                    bool zobrazovatFrmWork = WinControls.Custom.CekaciOkno.ZobrazovatFrmWorking;
                    WinControls.Custom.CekaciOkno.ZobrazovatFrmWorking = true;
                    WinControls.Custom.CekaciOkno.ShodOkno(guidProFrmWorkingPriPrihlaseni);
                    WinControls.Custom.CekaciOkno.ZobrazovatFrmWorking = zobrazovatFrmWork;
                }
                guidProFrmWorkingPriPrihlaseni = null;
            }
            catch (System.Exception ex)
            {
                CYVETOErrors.UserErrors(ex);
            }
            return guidProFrmWorkingPriPrihlaseni;
        }
		/// <summary>
		/// Zjistí nové zprávy pro uživatele.
		/// </summary>
		/// <param name="o">Sender.</param>
		/// <param name="e">Event args.</param>
        private void vratNoveZpravy(object o, System.EventArgs e)
        {
            if (!CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze)
            {
                try
                {
                    CYVETO.Servis.IZServe.NoveZpravy(false);
                }
                catch (System.Exception ex)
                {
                    // After a failure the handler unsubscribes itself, so messages are not polled
                    // again until the next login adds it back.
                    this.ClientRefreshEvent -= new System.EventHandler(vratNoveZpravy);
                    CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                }
            }
        }
		#endregion
		
		#region public event LoginLogoutDelegate UserLogin, UserLogout

		public delegate void LoginLogoutDelegate();

		/// <summary>
		/// UserLogin is raised from MainMdiContainer_Load after login; UserLogout from
		/// OdhlasSeOdkudMuzes during logout.
		/// </summary>
		public event LoginLogoutDelegate UserLogin, UserLogout;

		protected virtual void OdhlasSeOdkudMuzes()
		{
			if(this.UserLogout != null)
				this.UserLogout();
		}


		#endregion

		#region LoginLogoutDelegate

		private void MainMdiContainer_Logout(object sender, System.EventArgs e)
		{
			udelejLogOut();
		}

		/// <summary>
		/// Disables the top menus and closes all agendas. Only if none remain does it save options,
		/// raise UserLogout, clear caches, log out and reset status bar, style, background, agenda
		/// list and cached settings; otherwise the session stays logged in. Waiting windows are
		/// closed and the top menus re-enabled in finally.
		/// </summary>
		protected void udelejLogOut()
		{
			string formIDWorking = CekaciOkno.NahodOkno("Probíhá odhlášení...");
			try
			{
				nastavMenuItemEnabled(mnuSoubor, false);
				nastavMenuItemEnabled(mnuVzhled, false);
				nastavMenuItemEnabled(mnuOkno, false);
				nastavMenuItemEnabled(mnuNapoveda, false);
				// ZavriAgendy may leave agendas open when one refuses to close; the count check
				// that follows decides whether logout proceeds.
				ZavriAgendy();
				if (Agendy.SpusteneAgendy.Count == 0)
				{
					try
					{
						SaveOptionToXML();
						CYVETO.CYVETOFramework.TransparentProxy.cXmlConfigClientCache.UlozNastaveni();
					}
					catch (Exception ex)
					{
						CYVETOErrors.UserErrors(ex);
					}

					try
					{
						OdhlasSeOdkudMuzes();
						CYVETO.WinControls.Custom.CiselnikCacheTabulky.SmazCache();
                        WinControls.Basic.usrClipBoard.FlushCache();
					}
					catch (Exception ex)
					{
						CYVETOErrors.UserErrors(ex);
					}
                    try
                    {
                        cLoginTools.Logout();
                    }
                    catch (Exception ex)
                    {
                        CYVETOErrors.UserErrors(ex);
                    }

					nastavMenuItemEnabled(mnuLogin, true);
					nastavMenuItemEnabled(mnuLogout, false);
					nastavMenuItemEnabled(mnuZmenaHesla, false);
					nastavMenuItemEnabled(mnuOtevritAgendu, false);
					nastavMenuItemEnabled(mnuSestavy, false);
					StatusBar1.Panels[0].Text = "Uživatel: Nepřihlášen";
					// While logged out Panels[1] shows the machine name and the product version.
					StatusBar1.Panels[1].Text = "PC name: " + System.Environment.MachineName + ", verze LanbeVan: " + System.Windows.Forms.Application.ProductVersion.ToString();
					StatusBar1.Panels[2].Text = "";
					RefreshUcetniRokStatusBar();
                    WinControls.Agendy.AvDefinicePopiskuKModulumAgendam.OdeberVsechnyPopisky();


                    CYVETO.WinControls.Basic.AvStyle.GradientBaseColor = CYVETO.WinControls.Basic.AvStyle.GradientDefaultColor;
					NastavObrazekDoPozadi(false, false, false, null, null, null);
					// The agenda list returns to its default state so the next login starts from
					// it.
					SpusteneAgendy.NastavDefault();
					VymazKesProFrmSeznamAgendThis();
					CYVETO.WinControls.Agendy.AvSeznamDefinovanychAgend.VymazCacheProVsechnyImageListy();
                    CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.VymazCacheNastaveniUzivatele();
                    CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SledovatZmenyVUserConfig = false;
                    CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.VymazSledovaneZmeny();
				}

				nastavMenuItemEnabled(mnuZavritAgendu, (Agendy.SpusteneAgendy.Count > 0));
			    WinControls.Utils.Utils.AvApplicationDoEvents();
                CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.UzivatelOdhlasen();
				this.Refresh();
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
			finally
			{
				CYVETO.WinControls.Custom.CekaciOkno.ShodOknoZaKazdouCenu();
				
				nastavMenuItemEnabled(mnuSoubor, true);
				nastavMenuItemEnabled(mnuVzhled, true);
				nastavMenuItemEnabled(mnuOkno, true);
				nastavMenuItemEnabled(mnuNapoveda, true);
			}
		}


		#endregion

		#region automat
		/// <summary>
		/// Opens a protocol file, then for PocetCyklu cycles opens each test agenda, checks it
		/// became the first selected one and exercises it by automat type, closing all agendas
		/// after each cycle, until the cycles or DobaBehuAutomatu run out. Then it restarts the
		/// process if restarts remain or shows a summary.
		/// </summary>
		private void nastartujAutomatickeSpousteniAgend()
		{
			int cisloProtokolu = 0;
			DateTime casSpusteni = Enviroment.ServerInfo.Now;
			System.IO.StreamWriter protokol = null;
			// Uses the first of automat0.txt to automat99.txt, in the current directory, that
			// File.CreateText can create.
			while (cisloProtokolu < 100)
			{
				try
				{
					protokol = System.IO.File.CreateText(string.Format("automat{0}.txt", cisloProtokolu));
				}
				catch
				{
					cisloProtokolu++;
					continue;
				}
				break;
			}
			protokol.WriteLine("********************* protokol automatu *********************");
			protokol.WriteLine(" cas spusteni: " + casSpusteni.ToString());
			protokol.WriteLine();
			agendyKTestu = CYVETO.Sys.AvTrace.Automat.Agendy;
			int pocetCyklu = CYVETO.Sys.AvTrace.Automat.PocetCyklu;
			protokol.WriteLine(" PocetCyklu: " + pocetCyklu.ToString());
			// Prodleva is configured in seconds, e.g. 3 becomes 3000 ms for Thread.Sleep.
			int prodleva = CYVETO.Sys.AvTrace.Automat.Prodleva * 1000;
			protokol.WriteLine(" Prodleva: " + prodleva.ToString());
			int maxPocetAgend = CYVETO.Sys.AvTrace.Automat.MaxPocetAgend;
			protokol.WriteLine(" MaxPocetAgend: " + maxPocetAgend.ToString());
			// Values below 1 mean defaults: 99 agendas open at once and 3600 seconds of running
			// time.
			if (maxPocetAgend < 1)
				maxPocetAgend = 99;
			int dobaBehu = CYVETO.Sys.AvTrace.Automat.DobaBehuAutomatu;
			protokol.WriteLine(" DobaBehuAutomatu: " + dobaBehu.ToString());
			if (dobaBehu < 1)
				dobaBehu = 3600;
			int poradiAgendy = 0;
			DateTime zacatek = DateTime.Now;
			TimeSpan uplynulo;

			for (int cyklus = 0; cyklus < pocetCyklu; cyklus++)
			{
				// Memory is logged after a forced collection at the start of every cycle.
				protokol.WriteLine(" pamet: " + GC.GetTotalMemory(true).ToString("N0"));
				WinControls.Utils.Utils.AvApplicationDoEvents();
				prubehAutomatuProNadpisHLOkna = "c: " + (cyklus + 1).ToString() + "/" + pocetCyklu.ToString();
				NastavSiNadpisNadForm();
				try
				{
					foreach (string idAgendy in agendyKTestu)
					{
						// When the limit is reached all agendas are closed and the automat waits
						// before opening the next.
						if (Agendy.SpusteneAgendy.Count >= maxPocetAgend)
						{
							ZavriAgendy();
							System.Threading.Thread.Sleep(prodleva);
						}
						AvSeznamAgend.Item definice = (AvSeznamAgend.Item)AvSeznamDefinovanychAgend.VratDefiniciAgendy(idAgendy);
						try
						{
							DateTime casAkce = DateTime.Now;
							Agendy.SpustAgendu(definice, this);
							CYVETO.Sys.AvTrace.WriteToAutomatLog(idAgendy, "spusteni", casAkce);
						}
						catch (Exception exSpust)
						{
							protokol.WriteLine();
							protokol.WriteLine(" Nepodarilo se spustit : " + idAgendy + " !!! ");
							protokol.WriteLine(exSpust.ToString());
							CYVETO.Sys.AvTrace.WriteToAutomatLog(idAgendy, "Chyba:" + exSpust.ToString());
						}
						WinControls.Utils.Utils.AvApplicationDoEvents();
						System.Threading.Thread.Sleep(prodleva);
						// After the pause the launched agenda must be the first selected one;
						// otherwise the miss is logged and that agenda is not exercised.
						if (SpusteneAgendy.SelectedItems.Length == 0 || SpusteneAgendy.SelectedItems[0].ID != idAgendy)
						{
							protokol.WriteLine(" V seznamu spustenych nenalezeno id= " + idAgendy + " !!! ");
							CYVETO.Sys.AvTrace.WriteToAutomatLog(idAgendy, "Chyba:V seznamu spustenych nenalezeno");
						}
						else
						{
							PraAgenda agenda = Agendy.SpusteneAgendy[SpusteneAgendy.SelectedItems[0].ID];
							protokol.WriteLine();
							protokol.WriteLine(" cas: " + DateTime.Now.ToString());
							protokol.Write(" Spustena agenda: " + agenda.NadpisNadAgendou);
							// poradiAgendy counts across cycles, so the first number can exceed
							// agendyKTestu.Length.
							protokol.WriteLine(" (" + (poradiAgendy++).ToString() + "/" + agendyKTestu.Length.ToString() + ")");
							SwitchTo(agenda.ID);
							switch (CYVETO.Sys.AvTrace.Automat.TypAutomatu)
							{
								// Low-level types need IAutomatAgendaLowLevel. With a grid list,
								// LowLevelNajednou runs all repeats now, while LowLevelPostupne
								// only registers the automat for the rounds after the agenda loop;
								// without a grid list the low-level method is called once with
								// nulls.
								case CYVETO.Sys.AvTrace.AutomatProperties.TypAutomatuEnum.LowLevelNajednou:
								case CYVETO.Sys.AvTrace.AutomatProperties.TypAutomatuEnum.LowLevelPostupne:
									if (agenda is CYVETO.WinControls.Interfaces.IAutomatAgendaLowLevel)
									{
										protokol.WriteLine(" Spustena agenda: " + agenda.NadpisNadAgendou + " implementuje IAutomatAgendaLowLevel, " + CYVETO.Sys.AvTrace.Automat.TypAutomatu.ToString());
										if (agenda.Seznam != null && agenda.Seznam is ISeznamSCudlySeVsemaVlastnostma)
										{
											complexLowLevelAutomat automat = new complexLowLevelAutomat(agenda);
											if (CYVETO.Sys.AvTrace.Automat.TypAutomatu == CYVETO.Sys.AvTrace.AutomatProperties.TypAutomatuEnum.LowLevelPostupne)
											{
												if (seznamCLLAProA == null)
													seznamCLLAProA = new System.Collections.Hashtable();
												automat.PripravNaPostupneSpousteniPo1(seznamCLLAProA);
											}
											else
												automat.SpustMetoduAutomatuNajednouVeSmycce(zacatek, dobaBehu);
										}
										else
										{
											protokol.WriteLine(" Spustena agenda: " + agenda.NadpisNadAgendou + " neobsahuje seznam typu ISeznamSCudlySeVsemaVlastnostma...");
											((CYVETO.WinControls.Interfaces.IAutomatAgendaLowLevel)agenda).SpustLowLevelAutomat(null, null);
										}
										System.Threading.Thread.Sleep(prodleva);
									}
									break;
								// Other types call SpustAutomat when implemented, then click the
								// EDIT menu item PocetOpravVAgende times, each on a randomly
								// selected row.
								default:
									DateTime casEditu = DateTime.Now;
									AvItem polozkaEdit = null;
									if (agenda is CYVETO.WinControls.Interfaces.IAutomatAgenda)
									{
										protokol.WriteLine(" Spustena agenda: " + agenda.NadpisNadAgendou + " implementuje IAutomatAgenda");
										try
										{
											((CYVETO.WinControls.Interfaces.IAutomatAgenda)agenda).SpustAutomat();
										}
										catch (Exception exAutomat)
										{
											CYVETOErrors.UserErrors(exAutomat, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, agenda);
										}
										System.Threading.Thread.Sleep(prodleva);
									}
									try
									{
										if (agenda.AvMenu != null)
											polozkaEdit = agenda.AvMenu.UIDToItem("EDIT") as AvItem;
									}
									catch (Exception exMenu)
									{
										if (exMenu.Message == "Menu neobsahuje polozku EDIT")
											protokol.WriteLine(" Spustena agenda: " + agenda.NadpisNadAgendou + " neobsahuje menu ag.AvMenu.UIDToItem(EDIT)");
										else
											protokol.WriteLine(" Spustena agenda: " + agenda.NadpisNadAgendou + " chyba: " + exMenu.Message.ToString() + ", zdroj: " + exMenu.Source + ", StackTrace: " + exMenu.StackTrace);
									}
									if (polozkaEdit != null)
									{
										try
										{
											if (polozkaEdit.Parent != null && polozkaEdit.MenuItemType == MenuItemType.Edit)
											{
												for (int oprava = 0; oprava < CYVETO.Sys.AvTrace.Automat.PocetOpravVAgende; oprava++)
												{
													selectRandomRow(agenda);
													polozkaEdit.Automat = true;
													polozkaEdit.AvItem_OnItemClick(polozkaEdit.ID);
													protokol.WriteLine(" Spustena agenda: " + agenda.NadpisNadAgendou + ", akce EDIT");
												}
											}
											else
												protokol.WriteLine(" Spustena agenda: " + agenda.NadpisNadAgendou + " neobsahuje původní itemEdit (EDIT)");
										}
										catch (Exception exEdit)
										{
											protokol.WriteLine(" Spustena agenda: " + agenda.NadpisNadAgendou + " (akce EDIT) chyba: " + exEdit.Message.ToString() + ", zdroj: " + exEdit.Source + ", StackTrace: " + exEdit.StackTrace);
										}
									}
									else
										protokol.WriteLine(" Spustena agenda: " + agenda.NadpisNadAgendou + " obsahuje menuitem ag.AvMenu.UIDToItem(EDIT) spatneho typu");
									CYVETO.Sys.AvTrace.WriteToAutomatLog(idAgendy, "editAkce", casEditu);
									break;
							}
							protokol.Flush();
							uplynulo = DateTime.Now - zacatek;
							// Elapsed seconds are built from Seconds, Minutes and Hours, e.g. 1 h
							// 2 min 3 s gives 3723; exceeding dobaBehu ends the agenda loop for
							// this cycle.
							if (uplynulo.Seconds + uplynulo.Minutes * 60 + uplynulo.Hours * 3600 > dobaBehu)
								break;
						}
					}
					WinControls.Utils.Utils.AvApplicationDoEvents();
					// Gradual mode: each round gives every registered automat one row, and round
					// zbyva == 1 is the last, in which each automat releases its table and agenda.
					if (CYVETO.Sys.AvTrace.Automat.TypAutomatu == CYVETO.Sys.AvTrace.AutomatProperties.TypAutomatuEnum.LowLevelPostupne && seznamCLLAProA != null && seznamCLLAProA.Count > 0)
					{
						for (int zbyva = CYVETO.Sys.AvTrace.Automat.PocetOpravVAgende; zbyva > 0; zbyva--)
						{
							try
							{
								foreach (object polozka in seznamCLLAProA.Values)
								{
									complexLowLevelAutomat automat = (complexLowLevelAutomat)polozka;
									try
									{
										automat.Spust1xPostupneMetoduAutomatu(zbyva == 1);
									}
									catch (Exception exPostupne)
									{
										CYVETOErrors.UserErrors(exPostupne, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, automat.Agenda);
									}
									uplynulo = DateTime.Now - zacatek;
									if (uplynulo.Seconds + uplynulo.Minutes * 60 + uplynulo.Hours * 3600 > dobaBehu)
										break;
								}
							}
							catch (Exception exSeznam)
							{
								CYVETOErrors.UserErrors(exSeznam, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
							}
						}
					}
					WinControls.Utils.Utils.AvApplicationDoEvents();
					System.Threading.Thread.Sleep(prodleva);
				}
				catch (Exception exCyklus)
				{
					CYVETOErrors.UserErrors(exCyklus, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
				}
				// Agendas are closed after every cycle, including one that failed.
				ZavriAgendy();
				uplynulo = DateTime.Now - zacatek;
				if (uplynulo.Seconds + uplynulo.Minutes * 60 + uplynulo.Hours * 3600 > dobaBehu)
					break;
			}
			if (seznamCLLAProA != null)
			{
				seznamCLLAProA.Clear();
				seznamCLLAProA = null;
			}
			protokol.WriteLine(" cas dokonceni: " + Enviroment.ServerInfo.Now.ToString());
			protokol.WriteLine(" delka testu: " + (Enviroment.ServerInfo.Now - casSpusteni).ToString());
			protokol.WriteLine(" pamet: " + GC.GetTotalMemory(true).ToString("N0"));
			CYVETO.Sys.AvTrace.CloseAutomatLog();
			protokol.Close();
			// Restarts while the configured count exceeds the current restart number: with 3
			// configured, NTaRestartApp 1 restarts; at 3 the summary is shown.
			if (CYVETO.Sys.AvTrace.Automat.PocetRestartAppPoDokonceni - NTaRestartApp > 0)
				restartujApp();
			else
			{
				string zprava = "Testovací scénář byl dokončen.";
				zprava += "\r\n\r\nZačátek testu: " + casSpusteni.ToString();
				zprava += "\r\nKonec testu: " + Enviroment.ServerInfo.Now.ToString();
				zprava += "\r\nDélka testu: " + (Enviroment.ServerInfo.Now - casSpusteni).ToString();
				zprava += "\r\nPočet cyklů automatu: " + pocetCyklu.ToString();
				zprava += "\r\nPočet oprav v agendě: " + CYVETO.Sys.AvTrace.Automat.PocetOpravVAgende.ToString();
				zprava += "\r\nProdleva [s]: " + prodleva.ToString();
				zprava += "\r\nPočet restartů aplikace: " + NTaRestartApp.ToString() + "/" + CYVETO.Sys.AvTrace.Automat.PocetRestartAppPoDokonceni.ToString();
				zprava += "\r\nInstance aplikace: " + NTaSpustenaInstanceApp.ToString() + "/" + CYVETO.Sys.AvTrace.Automat.PocetInstanciApp.ToString();
				MessageBox.Show(zprava, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Waits 2 s, starts a thread that launches a new process, waits 0.5 s and closes this
		/// window, then throws InvisibleException to unwind the caller. If starting the thread
		/// fails it retries recursively; pocPokRest, shared with spustRestartApp, caps the attempts
		/// at 10.
		/// </summary>
		private void restartujApp()
		{
			if (pocPokRest < 10)
			{
				pocPokRest++;
				bool vlaknoSpusteno = false;
				try
				{
					System.Threading.Thread.Sleep(2000);
					System.Threading.Thread vlakno = new System.Threading.Thread(new System.Threading.ThreadStart(spustRestartApp));
					vlakno.Start();
					vlaknoSpusteno = true;
					WinControls.Utils.Utils.AvApplicationDoEvents();
					System.Threading.Thread.Sleep(500);
					this.Close();
				}
				catch (Exception ex)
				{
					AvMessageBox.Show("Při restartu aplikace došlo k chybě:n\r\n\r" + ex.Message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					if (vlaknoSpusteno)
					{
						WinControls.Utils.Utils.AvApplicationDoEvents();
						System.Threading.Thread.Sleep(500);
						this.Close();
					}
					else
						restartujApp();
				}
				throw new CYVETOFramework.Exceptions.InvisibleException("ukoncitAplikaciPriRestartu");
			}
		}

		/// <summary>
		/// Starts this executable hidden with arguments such as " nTaInstance:1 nTaRestartApp:2"
		/// for instance 1 after restart 1, then calls CloseMainWindow and Close, which releases
		/// only this Process object. A failure shows a message and retries while the shared counter
		/// is below 10.
		/// </summary>
		private void spustRestartApp()
		{
			if (pocPokRest < 10)
			{
				pocPokRest++;
				try
				{
					WinControls.Utils.Utils.AvApplicationDoEvents();
					System.Diagnostics.Process proces = new System.Diagnostics.Process();
					proces.StartInfo.FileName = Application.ExecutablePath;
					proces.StartInfo.Arguments = " nTaInstance:" + NTaSpustenaInstanceApp.ToString() + " nTaRestartApp:" + (NTaRestartApp + 1).ToString();
					proces.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
					proces.Start();
					proces.CloseMainWindow();
					proces.Close();
					WinControls.Utils.Utils.AvApplicationDoEvents();
				}
				catch (System.Threading.ThreadAbortException)
				{
					CYVETO.Sys.SharedFramework.ResetAbort();
				}
				catch (Exception ex)
				{
					AvMessageBox.Show("Při spouštění restartované aplikace došlo k chybě:n\r\n\r" + ex.Message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					spustRestartApp();
				}
			}
		}

		/// <summary>
		/// Selects one row of a grid list using Random.Next(0, pocetRadku - 1), whose upper bound
		/// is exclusive: with 5 rows the index is 0 to 3, with 1 row it is 0.
		/// </summary>
		private static bool selectRandomRow(PraAgenda ag)
		{
			bool vysledek = false;
			if (ag.Seznam is ISeznamSCudlySeVsemaVlastnostma)
			{
				ISeznamSCudlySeVsemaVlastnostma seznam = (ISeznamSCudlySeVsemaVlastnostma)ag.Seznam;
				int pocetRadku = seznam.GetDataTable().Rows.Count;
				if (pocetRadku > 0)
				{
					Random nahoda = new Random();
					int radek = nahoda.Next(0, pocetRadku - 1);
					seznam.SelectRows(new int[] {radek});
				}
			}
			return vysledek;
		}

		/// <summary>
		/// Drives IAutomatAgendaLowLevel.SpustLowLevelAutomat over the rows of one agenda's grid,
		/// either all repeats in one call (SpustMetoduAutomatuNajednouVeSmycce) or one row per call
		/// (Spust1xPostupneMetoduAutomatu). The table and ID column are read once, and the agenda
		/// and table references are dropped when the run ends.
		/// </summary>
		internal class complexLowLevelAutomat
		{
			private int prodleva;
			private System.Collections.Hashtable seznamCLLAProA;
			private string idO = null;
			private PraAgenda agenda = null;
			private string iDIdentifier = null;
			private System.Data.DataTable tableOfSeznam = null;
			private int indexOfRow = 0;

			public complexLowLevelAutomat(PraAgenda agenda)
			{
				prodleva = CYVETO.Sys.AvTrace.Automat.Prodleva * 1000;
				this.agenda = agenda;
				// IdO is a new GUID string, giving each instance its own key in the shared table.
				idO = Guid.NewGuid().ToString();
			}

			public string IdO
			{
				get { return idO; }
			}

			public PraAgenda Agenda
			{
				get { return agenda; }
			}

			/// <summary>
			/// Registers under IdO; Hashtable.Add throws if the same instance is registered twice.
			/// </summary>
			public void PripravNaPostupneSpousteniPo1(System.Collections.Hashtable sezCLLAProA)
			{
				sezCLLAProA.Add(idO, this);
				seznamCLLAProA = sezCLLAProA;
				WinControls.Utils.Utils.AvApplicationDoEvents();
			}

			private void dokonciHromadneSpousteni()
			{
				tableOfSeznam = null;
				agenda = null;
			}

			public void SpustMetoduAutomatuNajednouVeSmycce(DateTime startTime, int dobaBehuAutomatu)
			{
				ziskejTablu();
				spustMetoduVeSmycce(startTime, dobaBehuAutomatu);
			}

			public void Spust1xPostupneMetoduAutomatu(bool posledni)
			{
				ziskejTablu();
				spust1xMetodu(posledni);
			}

			/// <summary>
			/// iDIdentifier is made non-null before reading, so the read happens at most once; if
			/// it throws, tableOfSeznam stays null and later calls take the no-data path.
			/// </summary>
			private void ziskejTablu()
			{
				try
				{
					if (iDIdentifier == null)
					{
						iDIdentifier = "kuk";
						ISeznamSCudlySeVsemaVlastnostma seznam = (ISeznamSCudlySeVsemaVlastnostma)agenda.Seznam;
						iDIdentifier = seznam.IDIdentifier;
						tableOfSeznam = seznam.GetDataTable();
					}
				}
				catch (Exception ex)
				{
					tableOfSeznam = null;
					CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, agenda);
				}
			}

			/// <summary>
			/// Processes one row per call and wraps around: with three rows successive calls use 0,
			/// 1, 2, 0. With no table or no rows the method is called with nulls once, on the first
			/// call only.
			/// </summary>
			private void spust1xMetodu(bool posledni)
			{
				try
				{
					if (tableOfSeznam != null && tableOfSeznam.Rows.Count > 0)
					{
						try
						{
							System.Data.DataRow radek = tableOfSeznam.Rows[indexOfRow];
							((CYVETO.WinControls.Interfaces.IAutomatAgendaLowLevel)agenda).SpustLowLevelAutomat(radek[iDIdentifier].ToString(), radek);
						}
						catch (Exception exRadek)
						{
							CYVETOErrors.UserErrors(exRadek, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, agenda);
						}
						indexOfRow++;
						if (indexOfRow >= tableOfSeznam.Rows.Count)
							indexOfRow = 0;
					}
					else
					{
						if (indexOfRow == 0)
						{
							try
							{
								((CYVETO.WinControls.Interfaces.IAutomatAgendaLowLevel)agenda).SpustLowLevelAutomat(null, null);
							}
							catch (Exception exBezDat)
							{
								CYVETOErrors.UserErrors(exBezDat, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, agenda);
							}
							indexOfRow++;
						}
					}
				}
				catch (Exception ex)
				{
					CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, agenda);
				}
				finally
				{
					// On the last round the references are released even when this call failed.
					if (posledni)
						dokonciHromadneSpousteni();
				}
			}

			/// <summary>
			/// Calls the automat row by row, repeating the table until PocetOpravVAgende calls are
			/// made. doPrestavky starts at 0, so it pauses prodleva before the first row and again
			/// every 1001 rows. The elapsed-time check only leaves the foreach; the while loop ends
			/// when zbyvaOprav reaches zero.
			/// </summary>
			private void spustMetoduVeSmycce(DateTime startTime, int dobaBehuAutomatu)
			{
				try
				{
					if (tableOfSeznam != null && tableOfSeznam.Rows.Count > 0)
					{
						int doPrestavky = 0;
						int zbyvaOprav = CYVETO.Sys.AvTrace.Automat.PocetOpravVAgende;
						TimeSpan uplynulo;
						while (zbyvaOprav > 0)
						{
							foreach (System.Data.DataRow radek in tableOfSeznam.Rows)
							{
								if (doPrestavky < 1)
								{
									doPrestavky = 1000;
									WinControls.Utils.Utils.AvApplicationDoEvents();
									System.Threading.Thread.Sleep(prodleva);
									WinControls.Utils.Utils.AvApplicationDoEvents();
								}
								else
									doPrestavky--;
								try
								{
									((CYVETO.WinControls.Interfaces.IAutomatAgendaLowLevel)agenda).SpustLowLevelAutomat(radek[iDIdentifier].ToString(), radek);
								}
								catch (Exception exRadek)
								{
									CYVETOErrors.UserErrors(exRadek, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, agenda);
								}
								zbyvaOprav--;
								if (zbyvaOprav < 1)
									break;
								uplynulo = DateTime.Now - startTime;
								if (uplynulo.Seconds + uplynulo.Minutes * 60 + uplynulo.Hours * 3600 > dobaBehuAutomatu)
									break;
							}
						}
					}
					else
					{
						try
						{
							((CYVETO.WinControls.Interfaces.IAutomatAgendaLowLevel)agenda).SpustLowLevelAutomat(null, null);
						}
						catch (Exception exBezDat)
						{
							CYVETOErrors.UserErrors(exBezDat, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, agenda);
						}
					}
				}
				catch (Exception ex)
				{
					CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, agenda);
				}
				finally
				{
					// References are always released after the run.
					dokonciHromadneSpousteni();
				}
			}
		}
		#endregion
		
		#region ClientRefreshEvent

		/// <summary>
		/// Raised on every timer tick; SpustAutomatickeAkce subscribes the refresh handlers.
		/// </summary>
		public event EventHandler ClientRefreshEvent;	
		/// <summary>
		/// Logs the tick when LogujOdhlasovani is set, then raises ClientRefreshEvent if anything
		/// subscribed; when JsemNaProseku is true the version panel first shows the tick time
		/// before the version. Subscriber exceptions are logged and reported and do not stop the
		/// timer.
		/// </summary>
		private void timerProClientRefreshEvent_Tick(object sender, System.EventArgs e)
		{
			bool probehloClientRefreshEvent = false;
            try
            {
                if (CYVETO.CYVETOFramework.Enviroment.LogujOdhlasovani)
                    System.IO.File.AppendAllText(System.IO.Path.Combine(System.IO.Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"),
                        string.Format("timerProClientRefreshEvent_Tick now: {0} | sessionid: {1} | this.ClientRefreshEvent != null: {2} | MachineName: {3} | UserName: {4} | GetAppPath: {5} | CurrentDirectory: {6}\r\n",
                        DateTime.Now, Session.Current.ID.IsNull ? "null" : Session.Current.ID.ToString(), ClientRefreshEvent != null, System.Environment.MachineName, System.Environment.UserName,
                        Enviroment.GetAppPath(), System.Environment.CurrentDirectory));
            }
            catch
            { }
            try
            {
                if (this.ClientRefreshEvent != null)
                {
                    if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                    {
                        this.StatusBar1.Panels[1].Text = string.Format("{1} {0}", System.Windows.Forms.Application.ProductVersion.ToString(),
                            System.DateTime.Now.ToShortTimeString());
                    }
                    probehloClientRefreshEvent = true;
                    this.ClientRefreshEvent(this, null);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    if (CYVETO.CYVETOFramework.Enviroment.LogujOdhlasovani)
                        System.IO.File.AppendAllText(System.IO.Path.Combine(System.IO.Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"),
                            string.Format("ERROR timerProClientRefreshEvent_Tick now: {0} | sessionid: {1} | this.ClientRefreshEvent != null: {2} | pokus o ClientRefreshEvent: {3} | MachineName: {4} | UserName: {5} | GetAppPath: {6} | CurrentDirectory: {7}\r\n",
                            DateTime.Now, Session.Current.ID.IsNull ? "null" : Session.Current.ID.ToString(), this.ClientRefreshEvent != null,
                            probehloClientRefreshEvent, System.Environment.MachineName, System.Environment.UserName,
                            Enviroment.GetAppPath(), System.Environment.CurrentDirectory));
                }
                catch
                { }
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
       }
		#endregion

		#region public virtual void PrizpusobVzhledLokalu()
		///<summary>
		/// Skryje celé menu a přizpůsobí stavový řádek lokální verzi aplikace.
		///</summary>
		public virtual void SkryjCeleMenu()
		{
			// Hides the menu strip and leaves only pnlOstatni and pnlWorkingText on the status
			// bar; nastavovatStatusBar false keeps the status thread from overwriting them.
			hlavniMenuProApp.Visible = false;
			this.StatusBar1.Panels.Clear();
			pnlOstatni.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.pnlOstatni.Text = "Lokální verze aplikace";
			this.StatusBar1.Panels.Add(pnlOstatni);
			this.StatusBar1.Panels.Add(pnlWorkingText);
			nastavovatStatusBar = false;
		}
		///<summary>
		/// Přizpůsobí zobrazení pro použití lokální verze aplikace.
		///</summary>
		public virtual void PrizpusobVzhledLokalu()
		{

			// Removes login and agenda items from their parent menus and hides the separator and
			// the appearance menu; the status bar is reduced as in SkryjCeleMenu.
			this.vyhodMenu(this.mnuOtevritAgendu);
			this.vyhodMenu(this.mnuZavritAgendu);
			this.vyhodMenu(this.mnuSestavy);
			this.vyhodMenu(this.mnuLogin);
			this.vyhodMenu(this.mnuLogout);
			this.vyhodMenu(this.mnuZmenaHesla);
			if (this.mnuOddel1 != null)
				this.mnuOddel1.Visible = false;
			if (this.mnuVzhled != null)
				this.mnuVzhled.Visible = false;


			this.StatusBar1.Panels.Clear();
			pnlOstatni.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.pnlOstatni.Text = "Lokální verze aplikace";
			this.StatusBar1.Panels.Add(pnlOstatni);
			this.StatusBar1.Panels.Add(pnlWorkingText);
			nastavovatStatusBar = false;
		}

		/// <summary>
		/// Only items whose owner is an AvMenuItem are removed; null items and items with other
		/// owners are left as they are.
		/// </summary>
		private void vyhodMenu(CYVETO.WinControls.Basic.AvMenuItem item)
		{
			if (item != null)
				if (item.OwnerItem != null)
					if (item.OwnerItem is AvMenuItem)
						((AvMenuItem)item.OwnerItem).MenuItems.Remove(item);
		}
		#endregion

		#region stavovy radek
		public void SetStatusBarText(string _key, string _text)
		{
		}
		#endregion

	}
}
