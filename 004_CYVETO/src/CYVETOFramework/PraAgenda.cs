using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Agendy;
using CYVETO.XAMLControls.Agendy;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.Prizpusobeni;
using System.Web.Services;
using System.Web;
using System.Reflection;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Zakladni obecná agenda. Od ní se dědí agendy
	/// </summary>
	public abstract class PraAgenda:MarshalByRefObject, IDefiniceAgendy, IOptionToXML,
        IKontrolaPameti, IOdstranSiObjekty, IDisposable
	{

		/// <summary>
		/// Pokud si někdo nadefinuje v konstruktoru nějakou hashTable, tak tam bude ta hashtable.
		/// (Může se hodit.)
		/// </summary>
		protected Hashtable hashTableZKonstruktoru = null;
		/// <summary>
		/// Nadpis již můžu nadefinovat v contsruktrou a ne až přiřazením konkretní třídy. 
		/// (přiřazením konkretní třídy může vyskočit chyba. ;-))
		/// </summary>
		protected string nadpisZKonstruktoru = null;

		protected CYVETO.WinControls.Agendy.DataProSeznam oProNacteniDat = null;

        /// <summary>
        /// This is the key of the agenda's entry in the KontrolaPameti table. It is new for every
        /// instance.
        /// </summary>
        private string guid = Guid.NewGuid().ToString(); //uzivatelem nebudou pouzivane identifikace podle Hashe, plati vždy jen v držené paměti čili pokaždé jinak.
        private string guidProFrmWorking = null;
        private bool agendaJeHotovaSestavena = false;

        private ZmenaProbihaZpracovaniDatDelegate zmenaProbihaZpracovaniDat;
        public delegate void ZmenaProbihaZpracovaniDatDelegate(string agenda_id,
		    bool probiha, string text, bool lzeUkoncitAgendu, bool zvyraznit);

        private DefiniceParametruProAgendu parametryProAgendu = null;

		private string idForXML = null;  // Prefix pro ukládání do XML
		private string id = null;
		private string label = null;
		private string picture = null;
		private string assemblyName = null;
		private string className = null;
		private PraAgenda nadAgenda = null;
		private string description = null;
		// Parameters
		private ParametryProAgendu parms = null;
		private string primaryTablePrefix = null;


		private bool zvyraznitTextAOstatni = true;
		private bool poZavreniOdstranitZPameti = true;
        /// <summary>
        /// Aby se náhodou nevolalo OdstranSiObjekty více krát (po opětovném otevření a zavření agendy)
        /// </summary>
        private bool odstranSiObjektyVolano = false;

        #region Delegate pro spuštění akcí po zpracování dat (není nutný)

		private bool lzePriZpracDatUkoncitAgendu = false;
		private bool probihaZpracovaniDat = false;
		/// <summary>
		/// The default operation value is "OLD".
		/// </summary>
		private string m_operace = "OLD";
		private string m_CYVETOHelpFile = null;
		private string textProbihaZpracovaniDat = null;
        private string primaryTableName = null;
		private bool jeSpustenaModalne = false;

        /// <summary>
        /// Pomocný delegát pro volání metody bez parametrů
        /// </summary>
		private delegate void pomEmptyDelegate();

		#endregion

		
		/// <summary>
		/// Objekty pro zobrazení potřebných dat (enum) a zadávání dat (detail)
		/// </summary>
		
		private object seznam = null;
		private Control detail = null;
		private AvSeznamMenu avMenu=null;
		private WebAkce webovaNadstavba = null;

		/// <summary>
		/// Zda přiřazovat události menu
		/// </summary>
		public bool PrirazovatUdalostMenu = true;

		/// <summary>
		/// Nadpis z nadřízené agendy
		/// </summary>
		private string nadpisNadAgendou;

		/// <summary>
		/// Tyto texty se zobrazí ve status baru
		/// </summary>
		private string[] statusBarText = null;

		/// <summary>
		/// StatusBar s danými texty
		/// </summary>
		private StatusBar statusBar = null;

		/// <summary>
		/// Kontroly na kterych je zavisla existence tohoto agendye.
		/// </summary>
		private Control[] dcontrols = null;

		/// <summary>
		/// Všechny agendy, které jsou pod touto agendou.
		/// </summary>
		private PraAgenda[] podAgendy = null;

		#region Delegáty a události

        private EventHandler afterLoadEvent;
		/// <summary>
		/// Událost, která se vyvolá po načtení dat do agendy.
		/// Pozor. U načítání dat ve vlákně není durčitě načteno ještě NIC !!!!
		/// </summary>
		public event EventHandler AfterLoadEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { afterLoadEvent += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { afterLoadEvent -= value; }
		}

        private System.ComponentModel.CancelEventHandler beforeCloseEvent;
		/// <summary>
        /// Událost, která se při ukončení dodleguje.
        /// A podle toho zda je CANCEL to true nebo false se může program ukončit
        /// nebo ne.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler BeforeCloseEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { beforeCloseEvent += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { beforeCloseEvent -= value; }
		}
		#endregion

		/// <summary>
		/// Odstraní agendu z tabulky kontroly paměti.
		/// </summary>
		public void Dispose()
		{
			KontrolaPameti.OdmazniObjektZTabulky(guid);
		}

		/// <summary>
		/// This makes sure the KontrolaPameti entry is removed even if Dispose is never called from
		/// code. Dispose can therefore run twice, the second time on the finalizer thread.
		/// </summary>
		~PraAgenda()
		{
			Dispose();
		}

		#region O PREVODECH
		public virtual string VratPopisProAnalytiky() 
		{
			return null;
		}

		/// <summary>
		/// Zda lze agendu spustit.
		/// </summary>
		protected virtual bool LzeSpustitAgendu()
		{
			return true;
		}

		public virtual object SestavDetailX()
		{
			return null;
		}

		public virtual Control SestavDetail()
		{
			Control control = null;
			object detailX = SestavDetailX();
			// Any result from SestavDetailX that is not a Control gives null here.
			if (detailX is Control) control = (Control)detailX;
			return control;
		}

		public DefiniceParametruProAgendu ParametryProAgendu
		{
			get { return parametryProAgendu; }
		}

		public void ParametryProAgendu_set_nepouzivatChceToPredelatDoKonstruktoru(DefiniceParametruProAgendu parametryProAgendu)
		{
			this.parametryProAgendu = parametryProAgendu;
		}

        public PraAgenda(IDefiniceAgendy agenda)
            : this(agenda, null)
        {
        }

        /// <summary>
        /// Label is assigned before registration, so the KontrolaPameti entry carries it.
        /// Session.Current must be available when this runs.
        /// </summary>
        public PraAgenda(IDefiniceAgendy agenda, DefiniceParametruProAgendu parametryProAgendu)
        {
			CYVETO.Sys.AvTrace.WriteToTrace("Konstruktor", this, Session.Current.ID.ToString());
			ID = agenda.ID;
			IDForXML = agenda.ID;
			// Ruzna jmena na jednom miste
			Label = agenda.Label;
			// Stejny jako u agendy
			Description = agenda.Description;
			Picture = agenda.Picture;
			AssemblyName = agenda.AssemblyName;
			ClassName = agenda.ClassName;
            this.parametryProAgendu = parametryProAgendu;

			KontrolaPameti.ZapisObjektDoTabulky(this.guid, "Agenda "+label);
            CYVETO.Servis.cUserActivity.ZalogujAkci(Session.Current.ID, "OPEN", ID, null);

		}
		/// <summary>
		/// The parent passes itself as the definition, so label, description, picture, assembly and
		/// class come from the parent. ID and IDForXML are replaced only afterwards, so the OPEN
		/// activity logged by the base constructor carries the parent's ID.
		/// </summary>
		public PraAgenda(PraAgenda nadAgenda, string IDAgendy, string idForXML) : this((IDefiniceAgendy)nadAgenda)
		{
			ID = IDAgendy;
			this.nadAgenda = nadAgenda;
			IDForXML = idForXML;
		}
		/// <summary>
		/// AgendaTreeBase merges addp into the load parameters.
		/// </summary>
		public PraAgenda(PraAgenda nadAgenda, Hashtable addp, string IDAgendy, string idForXML, string nadpisNadAgendou) : this(nadAgenda, IDAgendy, idForXML)
		{
			// Obsah dráhy
			hashTableZKonstruktoru = addp;

			// Nadpis přebrat od agendy
			nadpisZKonstruktoru = nadpisNadAgendou;
		}
		#endregion

		#region GuidProFrmWorking

		/// <summary>
		/// Nese identifikátor formu pro zpracování dat.
		/// Využivá se u některých agend, jelikož netuším, kdy se bude agenda volan znovu a kdy to bude ukončeno
		/// Nepovbaznuji, že toto je asi nachcalý řešrení
		/// </summary>
		public string GuidProFrmWorking
		{
		    get { return guidProFrmWorking; }
		    set { guidProFrmWorking = value; }
		}


        /// <summary>
        /// Highlighting is on by default.
        /// </summary>
        public void NahodProbihaZpracovaniDat(string text, bool lzeUkoncitAgendu)
        {
            NahodProbihaZpracovaniDat(text, lzeUkoncitAgendu, true);
        }
        
        public bool AgendaJeHotovaSestavena { get { return agendaJeHotovaSestavena; } set { agendaJeHotovaSestavena = value; } }

		/// <summary>
		/// This does nothing once OdstranSiObjekty has run. Null or empty text is replaced by the
		/// default text. Exceptions, including those thrown by handlers, are reported and not
		/// rethrown.
		/// </summary>
		public void NahodProbihaZpracovaniDat(string text, bool lzeUkoncitAgendu, bool zvyraznitTextAOstatni)
		{
			if (!odstranSiObjektyVolano)
			{
				try 
				{
					lzePriZpracDatUkoncitAgendu = lzeUkoncitAgendu;
					probihaZpracovaniDat = true;
					textProbihaZpracovaniDat = text;
					this.zvyraznitTextAOstatni = zvyraznitTextAOstatni;

					if (textProbihaZpracovaniDat == null || textProbihaZpracovaniDat == "")
						textProbihaZpracovaniDat = "probíhá zpracování dat";
			    
					if (zmenaProbihaZpracovaniDat != null) zmenaProbihaZpracovaniDat(id, probihaZpracovaniDat, textProbihaZpracovaniDat, lzePriZpracDatUkoncitAgendu, this.zvyraznitTextAOstatni);
				}
				catch (Exception exc)
				{
					CYVETOError.UserErrors(exc);
				}
			}
		}

        /// <summary>
        /// Vyvola posle prepnuti do agendy pri prepinani mezi agendami pres jakyikoliv mechanizmus
        /// </summary>
        public virtual void PoPrepnutiDoAgendy()
        { 
        }

        public bool PoZavreniOdstranitZPameti
		{
			get { return poZavreniOdstranitZPameti; }
			set { poZavreniOdstranitZPameti = value; }
		}

        /// <summary>
        /// Aby se náhodou nevolalo OdstranSiObjekty více krát (po opětovném otevření a zavření agendy)
        /// </summary>
        public bool OdstranSiObjektyVolano
        {
            get { return odstranSiObjektyVolano; }
            set { odstranSiObjektyVolano = value; }
        }

		/// <summary>
		/// Různé nepotřené věci vyhod z paměti
		/// </summary>
		public virtual void OdstranSiObjekty()
		{
			// The flag is set first and regardless of PoZavreniOdstranitZPameti. From here on,
			// every method guarded by this flag does nothing.
			odstranSiObjektyVolano = true;
            CYVETO.Servis.cUserActivity.ZalogujAkci(Session.Current.ID, "CLOSE", ID, null);

			try
			{
				// When false, list, detail, menu and dependencies stay referenced and nothing is
				// unhooked.
				if (poZavreniOdstranitZPameti)	// Když se nemá vyhodit z paměti, nebudu se namáhat s těmi propojeními.
				{
					if (seznam is Control)
						// Všechny Eventy nahrané ve Seznamu.
						KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl((Control)seznam);

					// Všechny Eventy nahrané ve Formu.
					if (detail != null) KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(detail);

					//Agenda
					seznam = null;
					detail = null;
					parms = null;
					statusBar = null;

					if (dcontrols != null)
					{
						clearDependency();
						dcontrols = null;
					}

					podAgendy = null;

					webovaNadstavba = null;
				
					if (avMenu != null)
					{
						// The menu's back reference to the agenda is cleared before the menu
						// releases its own objects.
						avMenu.Agenda = null;
						if (avMenu is IOdstranSiObjekty)
							((IOdstranSiObjekty)AvMenu).OdstranSiObjekty();
						avMenu.RemoveItems();
						avMenu = null;
					}
			
				}
			}
			catch (Exception exc)
			{
				// Failures go to UserErrorsDeveloperOnly and are not rethrown, so closing
				// continues.
				CYVETOError.UserErrorsDeveloperOnly(exc);
			}
		}

		/// <summary>
		/// Odstraní indikátor zpracování dat.
		/// </summary>
		public void ShodProbihaZpracovaniDat()
		{
			if (!odstranSiObjektyVolano)
			{
				try 
				{			
					// The idle state always allows closing. Handlers receive a null text, and the
					// highlight flag keeps its value from the last NahodProbihaZpracovaniDat.
					lzePriZpracDatUkoncitAgendu = true;
					probihaZpracovaniDat = false;
					textProbihaZpracovaniDat = null;
				    if (zmenaProbihaZpracovaniDat != null) zmenaProbihaZpracovaniDat(id, probihaZpracovaniDat, textProbihaZpracovaniDat, 
						lzePriZpracDatUkoncitAgendu, zvyraznitTextAOstatni);
				}
				catch (Exception exc)
				{
					CYVETOError.UserErrors(exc);
				}
			}

		}

		/// <summary>
		/// Lze při probíhání zpracování dat ukončit agendu?
		/// </summary>
		public bool LzePriZpracDatUkoncitAgendu
		{
			get { return lzePriZpracDatUkoncitAgendu; }
			set { lzePriZpracDatUkoncitAgendu = value; }
		}

		/// <summary>
		/// Zda probíhá zpracování dat
		/// </summary>
		public bool ProbihaZpracovaniDat
		{
			get { return probihaZpracovaniDat; }
			set { probihaZpracovaniDat = value; }
		}

		/// <summary>
		/// Operace prováděná v agendě
		/// </summary>
		public string Operace
		{
			get { return m_operace; }
			set { m_operace = value; }
		}


		/// <summary>
		/// Soubor s nápovědou
		/// </summary>
		public string CYVETOHelpFile
		{
			get { return m_CYVETOHelpFile; }
			set { m_CYVETOHelpFile = value; }
		}

		/// <summary>
		/// Text, který se má nastavit jako náhradní v informační liště.
		/// popis činnosti, kterou agenda v tuto chvíli provádí
		/// </summary>
		public string TextProbihaZpracovaniDat
		{
			get { return textProbihaZpracovaniDat; }
			set 
			{	
				if (!odstranSiObjektyVolano)
				{
					try
					{
						// Null, empty and unchanged values are ignored, so this setter cannot
						// clear the text. The event fires even when no processing is running.
						if (value != null && value != "" && textProbihaZpracovaniDat != value)
						{
							textProbihaZpracovaniDat = value;
							if (zmenaProbihaZpracovaniDat != null) zmenaProbihaZpracovaniDat(id, probihaZpracovaniDat, textProbihaZpracovaniDat, 
								lzePriZpracDatUkoncitAgendu, zvyraznitTextAOstatni);
						}
					}
					catch (Exception exc)
					{
						CYVETOError.UserErrors(exc);
					}
				}
			}
		}

		/// <summary>
		/// Událost zda se změnil stav v proběhnutí zpracování dat.
		/// </summary>
		public event ZmenaProbihaZpracovaniDatDelegate ZmenaProbihaZpracovaniDatEvent
		{
			// Synchronized add and remove lock on this instance. Raising the event takes no lock.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { zmenaProbihaZpracovaniDat += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { zmenaProbihaZpracovaniDat -=value; }
		}

		#endregion

        /// <summary>
        /// Jméno html help file pro tuto agendu a její objekty. Agenda může přepsat tuto propertu a vrátit právě html help
        /// file pro tu agendu.
        /// </summary>
        public virtual string HelpFileName
        {
            get { return "ovladani aplikace.chm"; }
        }

        /// <summary>
        /// Jméno html kýče pro help file pro tuto agendu a její objekty. Agenda může přepsat tuto propertu a vrátit právě html kýč
        /// v html help file pro tu agendu.
        /// </summary>
        public virtual string HelpContextKey
        {
            get { return "okna agend.htm"; }
        }

		#region Datové členy
		#region Datové včetně property

		//
		// ID + Nemenici se datova cast
		// IDForXML nesmí obsazovat stejné hodnoty v rámci agendy
		public string IDForXML
		{
			get { return idForXML; }
			set {idForXML = value;}
		}
		public string ID
		{
			get { return id; }
			set {id = value;}
		}
		public string Label
		{
			get { return label; }
			set {label = value;}
		}
		public string Picture
		{
			get { return picture; }
			set {picture = value;}
		}
		public string AssemblyName
		{
			get { return assemblyName; }
			set {assemblyName = value;}
		}
		public string ClassName
		{
			get { return className; }
			set { className = value; }
		}
		public PraAgenda NadAgenda
		{
			get { return nadAgenda; }
		}

		public string IDNadrizenaAgenda
		{
			get 
			{ 
				string nadAgendaID = null;
				if (this.nadAgenda != null)
					nadAgendaID = this.nadAgenda.ID;
				
				return nadAgendaID;
			}
			// Assignments are discarded; the value always comes from NadAgenda.
			set {}
		}

        /// <summary>
        /// Agenda může být vázaná na XML k nadřízené agendě. Metoda slouží pro aktualizaci seznamu v nadřízené agendě.
        /// </summary>
		public void RefreshNadrizenaAgenda()
		{
			if (nadAgenda != null)
			{
				// This reads the parent's list field directly and does nothing unless that list
				// implements ISeznamSCudly.
				ISeznamSCudly seznam = nadAgenda.seznam as ISeznamSCudly;
				if (seznam != null)
					seznam.RefreshDataset();
			}
		}
		public string Description
		{
			get {return description;}
			set {description = value;}
		}
		public ParametryProAgendu Parms
		{
			get {return parms;}
			set {parms = value;}
		}
		public string PrimaryTableName
		{
			get { return primaryTableName; }
			set { primaryTableName = value; }
		}
		public string PrimaryTablePrefix
		{
			get {return primaryTablePrefix;}
			set {primaryTablePrefix = value;}
		}
		public object Seznam
		{
			get {return seznam;}
			set {seznam = value;}
		}
		public Control Detail
		{
			get {return detail;}
			set {detail = value;}
		}
		public AvSeznamMenu AvMenu
		{
			get {return avMenu;}
			set {avMenu = value;}
		}
		public string NadpisNadAgendou
		{
			get {return nadpisNadAgendou;}
			set {nadpisNadAgendou = value;}
		}
		#endregion

		/// <summary>
		/// Naplní interní informační text.
		/// </summary>
		/// <param name="texty"></param>
		public void InitializeInfoBar(string[] texty)
		{
			// The texts are read only when ConnectionForStatusBar is assigned, so this must be
			// called before that.
			statusBarText = texty;
		}

		public virtual bool JeSpustenaModalne
		{
			get { return jeSpustenaModalne; }
			set { jeSpustenaModalne = value; }
		}

		/// <summary>
		/// Převezme nastavení ve statusBaru.
		/// </summary>
		/// <param name="index">Index sloupce</param>
		/// <param name="newText">Text, co se má nastavit</param>
		public void SetInfoBarText(int index, string newText)
		{
            try
            {
                // A null bar or an index outside Panels ends up in the catch below.
                statusBar.Panels[index].Text = newText;
            }
            catch (Exception e)
            {
                // This inner try makes a failure while building or reporting the message also get
                // reported; it never escapes the method.
                try
                {
                    string message = "Nepodařilo se nastavit text v informačním panelu agendy: " + e.Message;

                    message += ", statusBar = " + (statusBar != null ? statusBar.ToString() : "null");
                    message += ", index = " + index;
                    message += ", newText = " + (newText != null ? "'" + newText + "'" : "null");

                    OnlyInformationException exception = new OnlyInformationException(message);
                    exception.HlavniChyba = e;

                    CYVETOError.UserErrors(exception);
                }
                catch (Exception exc)
                {
                    CYVETOError.UserErrors(exc);
                }
            }
		}

		/// <summary>
		/// Ve vlastní informační liště komunikuje s právě nahozeným StatusBarem. A Ukládá připojené StatusBary.
		/// <remarks>
		/// Po připojení se StatusBar ihned nahodí. Pokud se najednou nemusejí zobrazit texty, či neexistují (byla spouštěna agenda s nedefinovným
		/// atributem ConnectionWithStatusBar) je lišta vypnuta.
		/// </remarks>
		/// </summary>
		public StatusBar ConnectionForStatusBar
		{
			get { return statusBar; }
			set 
			{ 
				statusBar = value;
				// The value must not be null. If the bar has no handle yet, no panels are built
				// here. When called from another thread, Invoke runs the setup on the bar's UI
				// thread.
				if (statusBar.IsHandleCreated)
				{
                    if (statusBar.InvokeRequired)
                        statusBar.Invoke(new pomEmptyDelegate(nahodStatusBar));
                    else
					    nahodStatusBar();
				}
			}
		}

		private void nahodStatusBar()
		{
			// The bar is hidden when no texts were given. Panels are appended to any the bar
			// already has, so the indexes below match only on an empty bar. Panel 0 springs to
			// fill the free width and the others fit their text: for {"A","B","C"}, panel 0
			// stretches and panels 1 and 2 are as wide as their text.
			statusBar.Visible = (statusBarText != null);
			if (statusBarText != null)
			{
				for (int i=0; i<statusBarText.Length; i++)
				{
					statusBar.Panels.Add(statusBarText[i]);
					if (i == 0) 
						statusBar.Panels[i].AutoSize = StatusBarPanelAutoSize.Spring;
					else 
						statusBar.Panels[i].AutoSize = StatusBarPanelAutoSize.Contents;
				}
			}
		}


		/// <summary>
		/// Vrací všechny závislé kontroly
		/// </summary>
		/// <returns></returns>
		public Control[] GetDependency()
		{
			// This may return null, and a non-null array may still hold null slots.
			clearDependency();
			return dcontrols;
		}

		/// <summary>
		/// Zkontroluje zda existuje záhislá kontrola a pokud ano, vrací ji.
		/// </summary>
		/// <returns></returns>

		public Control ExistDependency()
		{
			Control control = null;
			clearDependency();
			if (dcontrols != null)
			{
				// The last visible control is returned, not the first.
				for (int i=0; i<dcontrols.Length; i++)
				{
					if (dcontrols[i] != null && dcontrols[i].Visible) control = dcontrols[i];
				}
			}
			return control;
		}

		/// <summary>
		/// Odstraní všechny neexistující kontroly.
		/// </summary>
		private void clearDependency()
		{
			if (dcontrols != null)
			{
				// Vymýcení nenulových
				for (int i = 0; i<dcontrols.Length; i++)
				{
					// A control with no TopLevelControl no longer sits inside a top-level form and
					// is dropped.
					if (dcontrols[i] != null)
						if (dcontrols[i].TopLevelControl == null)
						{
							dcontrols[i] = null;
						}
				}

				// Zjištění zda nezník celé pole ninic
				bool clear = true;
				foreach (Control c in dcontrols)
				{
					if (c != null)
					{
						clear = false;
						break;
					}
				}
				// Slots are not compacted. The array is nulled only when every slot is null, so
				// callers test for null rather than Length. For example, {a, null} stays length 2,
				// while {null, null} becomes null.
				if (clear) dcontrols = null;
			}
		}

		/// <summary>
		/// Přidání závislé kontroly
		/// </summary>
		/// <param name="control"></param>
		public void AddDependency(Control control)
		{
			clearDependency();
			// Ignored after OdstranSiObjekty. Each call copies into an array one longer, keeping
			// null slots and duplicates. For example, {a, null} plus c gives {a, null, c}.
			if (!odstranSiObjektyVolano)
			{
				Control[] tempDcontrols;

				if (dcontrols == null) 
					tempDcontrols = new Control[1];
				else
				{
					tempDcontrols = new Control[dcontrols.Length + 1];
					dcontrols.CopyTo(tempDcontrols, 0);
				}
			
				tempDcontrols[tempDcontrols.Length - 1] = control;
				dcontrols = tempDcontrols;
			}
		}

		/// <summary>
		/// Smazání závislé kontroly
		/// </summary>
		/// <param name="control"></param>
		public void RemoveDependency(Control control)
		{
			if (dcontrols != null)
			{
				for (int i = 0; i<dcontrols.Length; i++)
				{
					// Comparison is by reference, and every occurrence of the control is cleared.
					if (dcontrols[i] == control) dcontrols[i] = null;
				}
			}
			clearDependency();
		}

		/// <summary>
		/// Přidání nějaké podřízené agendy.
		/// </summary>
		/// <param name="podAgenda"></param>
		public void AddPodAgendu(PraAgenda podAgenda)
		{
			// Growth is the same as in AddDependency, but null slots are never cleaned up, so the
			// array only grows.
			if (!odstranSiObjektyVolano)
			{
				PraAgenda[] pomPodAgendy;

				// Vytvoření nového holder pole
				if (podAgendy == null) 
					pomPodAgendy = new PraAgenda[1];
				else
				{
					pomPodAgendy = new PraAgenda[podAgendy.Length + 1];
					podAgendy.CopyTo(pomPodAgendy, 0);
				}
			
				pomPodAgendy[pomPodAgendy.Length - 1] = podAgenda;
				podAgendy = pomPodAgendy;
			}
		}

		/// <summary>
		/// Získání podřízených agend.
		/// </summary>
		/// <returns></returns>
		public PraAgenda[] GetPodAgendy()
		{
			return podAgendy;
		}

		/// <summary>
		/// Odstranění nějaké podřízené agendy
		/// </summary>
		/// <param name="podAgenda"></param>
		public void RemovePodAgendu(PraAgenda podAgenda)
		{
			if (podAgendy != null)
			{
				for (int i = 0; i<podAgendy.Length; i++)
				{
					if (podAgendy[i] != null)
						if (podAgendy[i].ID == podAgenda.ID)
						{
							podAgendy[i] = null;
						}
				}
			}
		}

		/// <summary>
		/// Zkontroluje existenci nějaké pod agendy. Vrací poslední nalezenou. (Neanalyzuje jednotlivé podřízené agendy).
		/// </summary>
		/// <returns></returns>
		public PraAgenda ExistPodAgendy()
		{
			PraAgenda agenda = null;
			if (podAgendy != null)
			{
				for (int i = 0; i<podAgendy.Length; i++)
				{
					// The last non-null entry is returned.
					if (podAgendy[i] != null) agenda = podAgendy[i];
				}

			}
			return agenda;
		}

		/// <summary>
		/// Do XML, podle vlastních nastavení, zapíšu nastavené grafické dataNAST
		/// </summary>
		public void SaveOptionToXML()
		{
			try
			{
				// This method does not check the flag, but OdstranSiObjekty nulls list, detail and
				// menu. Settings must therefore be saved before OdstranSiObjekty runs, or nothing
				// is written.
				if (Seznam != null)
					if (Seznam is IOptionToXML)
						((IOptionToXML)Seznam).SaveOptionToXML();

				if (Detail != null)
				{
					// A detail implementing both interfaces is saved twice, once without idForXML
					// and once with it.
					if (Detail is IOptionToXML) ((IOptionToXML)Detail).SaveOptionToXML();
					if (Detail is IOptionToXMLParam) ((IOptionToXMLParam)Detail).SaveOptionToXML(idForXML);
				}

				if (AvMenu != null)
					AvMenu.SaveOptionToXML();
			}
			catch (Exception exc)
			{
				CYVETOError.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
			}
		}

		/// <summary>
		/// Z XML, podle vlastních nastavení, přečtu nastavené grafické dataNAST
		/// </summary>
		public void ReadOptionFromXML()
		{
			if (!odstranSiObjektyVolano)
			{
				try
				{
					if (Seznam != null)
						if (Seznam is IOptionToXML)
						{
							// A sub-agenda prefixes its list's keys with the parent's ID. The same
							// list under different parents then keeps separate settings. The
							// prefix has to be set before ReadOptionFromXML is called.
							if (NadAgenda != null && Seznam is ISeznamSCudlySeVsemaVlastnostma)
								((ISeznamSCudlySeVsemaVlastnostma)Seznam).PrefixForGuidForXML = IDNadrizenaAgenda;

							((IOptionToXML)Seznam).ReadOptionFromXML();
						}

					if (Detail != null)
					{
						if (Detail is IOptionToXML)
							((IOptionToXML)Detail).ReadOptionFromXML();
						if (Detail is IOptionToXMLParam) ((IOptionToXMLParam)Detail).ReadOptionFromXML(idForXML);
					}

					if (AvMenu != null)
						AvMenu.ReadOptionFromXML();
				}
				catch (Exception exc)
				{
					CYVETOError.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
				}
			}
		}

		/// <summary>
		/// Spustí kontroly před ukončením agendy (událost BeforeCloseEvent).
		/// </summary>
		/// <returns>true = lze odstranit</returns>
		public bool SpustKontrolyPredUkoncenim()
		{
			bool vratit = true;

			if (!odstranSiObjektyVolano)
			{
				try
				{
					System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
				    // All handlers share one args object, so a later handler can reset a Cancel
				    // set by an earlier one.
				    if (beforeCloseEvent != null) beforeCloseEvent(this, e);

					if (e.Cancel)
						vratit = false;
				}
				catch (Exception exc)
				{
					// On an exception, or after OdstranSiObjekty, the result stays true and
					// closing is allowed.
					CYVETOError.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
				}
			}


			return vratit;
		}

		/// <summary>
		/// Slouží k vyvolání události po načtení všech dat do agendy. (Ale při načtení ve vlákni se event podívá že danná agenda není načtena atd.
		/// </summary>
		public virtual void ZavolejAfterLoadEvent()
		{
		    // Handlers receive null EventArgs.
		    if (!odstranSiObjektyVolano) if (afterLoadEvent != null) afterLoadEvent(this, null);
		}

        /// <summary>
        /// Dynamické předání proměnných při načítání do agendy.
        /// </summary>
        protected virtual Hashtable GetAdditionalParams()
        {
            return null;
        }
        /// <summary>
        /// Událost, která se volá, těsně přentím requery.
        /// Zde je možnost něco pofixlovat.
        /// </summary>
        protected virtual void BeforeDataRequery()
        {
        }

        /// <summary>
        /// Do Historie se natahují některá pole, která nemají být zaměnovaná z jinou hodnotou. Například SQLObjectName domén nebo objektů se náhodně generují a v historii by mě mohly
        /// vzniknout různé záznamy pro tu samou doménu. Tato property umožní toto zaměnit. 
        /// </summary>
        public virtual string SQLObjectNameProHistorii
        {
            get
            {
                return null;
            }
        }

        public virtual string ProceduraProNacteni
        {
            get { return null; }
        }

        /// <summary>
        /// Pomocí SO načtu potřebná data.
        /// </summary>
        protected virtual DataProSeznam GetOProNacteniDat()
        {
            // A non-empty ProceduraProNacteni creates a new loader on every call. Otherwise the
            // current field is returned, possibly null.
            string procedura = ProceduraProNacteni;
            if (!String.IsNullOrEmpty(procedura))
                oProNacteniDat = new DataProSeznam(procedura, Session.Current.ID);
            return oProNacteniDat;
        }

        /// <summary>
        /// Získání standardního menu
        /// </summary>
        protected virtual CYVETOObecneMenu GetMenu()
        {
            CYVETOObecneMenu menu = new CYVETOObecneMenu(this, GetTypeOfEditForm(), GetBusinessObject());
            menu.AutomatickyVyplnPolozky();
            return menu;
        }

        /// <summary>
        /// Implikace třídy pro editaci
        /// </summary>
        /// <returns></returns>
        public virtual Type GetTypeOfEditForm()
        {
            return null;
        }

        /// <summary>
        /// Implikace pro editaci údajů
        /// </summary>
        /// <returns></returns>
        public virtual IDetailForm GetEditForm()
        {
            // Null when GetTypeOfEditForm returns null.
            IDetailForm edtForm = null;

            Type edtType = GetTypeOfEditForm();
            if (edtType != null)
                edtForm = AvItem.VytvorFormZTypu(this, edtType);

            return edtForm;
        }

        /// <summary>
        /// Podkládaný objekt do editační třídy.
        /// </summary>
        /// <returns></returns>
        public virtual SmallBaseObject GetBusinessObject()
        {
            return null;
        }

        public WebAkce WebovaNadstavba 
        {
            get 
            {
                // The object is created on first access. After OdstranSiObjekty nulls it, the next
                // access creates a fresh one.
                if (webovaNadstavba == null)
                    webovaNadstavba = new WebAkce();
                return webovaNadstavba;
            }
            set
            {
                webovaNadstavba = value;
            }
        }
		#endregion
	}
}
