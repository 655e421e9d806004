using System;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
    /// <summary>
    /// Třída AgParametryModulu.
    /// </summary>
    public class AgParametryModulu : PraAgenda
    {
        private Type typeOknoSParametryWin;       

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="Agenda"></param>
        public AgParametryModulu(IDefiniceAgendy Agenda)
            : base(Agenda)
        {
            // The menu is wired before init runs, so clicks reach OnMenuAction from the start.
            AvMenu = new MenuAgParametry(this);
            AvMenu.OnClick += this.OnMenuAction;
            NadpisNadAgendou = Agenda.Label;
        }

        /// <summary>
        /// Okno se základními nastaveními a parametry modulu.
        /// </summary>
        protected AvFormBasedOnUserControl OknoSParametry
        {
            // Seznam must hold an AvFormBasedOnUserControl, or this cast throws.
            get { return (AvFormBasedOnUserControl)Seznam; }
            // Every form assigned here becomes read-only; editing goes only through the clone
            // opened from the menu.
            set
            {
                Seznam = value;
                ((AvFormBasedOnUserControl)Seznam).SetReadOnly();
            }
        }

        /// <summary>
        /// Inicializace okna s parametry
        /// </summary>
        protected virtual void init()
        {
            // pokud nesjíždím webovým rozhraním inicializuji okno se základními nastaveními a parametry modulu
            if (!HlavniTrida.Instance.BezimSWebovymRozhranim && typeOknoSParametryWin != null)
            {
                // Runs only when TypeOknoSParametryWin was set before init is called; otherwise
                // Seznam stays unset and the "OPRAV" action would fail on the cast.
                OknoSParametry = (AvFormBasedOnUserControl)AvFormBasedOnUserControl.VytvorFormZTypu(this, typeOknoSParametryWin);
                OknoSParametry.NadpisNadForm = this.Label;
                ((IDetailForm)OknoSParametry).Nacti(null, null);
            }
        }

        /// <summary>
        /// Typ okna nastavení parametrů
        /// </summary>
        protected Type TypeOknoSParametryWin
        {
            get { return typeOknoSParametryWin; }
            set { typeOknoSParametryWin = value; }
        }

        /// <summary>
        /// Wusr control okna nastavení parametrů
        /// </summary>
        protected string OknoSParametryWeb
        {
            // On the web the settings window is given by name, taken from the web layer's list
            // control.
            get { return WebovaNadstavba.WusrControlProSeznam; }
        }

        /// <summary>
        /// Po kliknutí na menu
        /// </summary>
        /// <param name="uid"></param>
        public void OnMenuAction(string uid)
        {
            // pokud běžím webem, vždy se otevře dialog Upravit díky tomu, že přidám slovo web 
            if (HlavniTrida.Instance.BezimSWebovymRozhranim)
                uid += "_WEB";

            // On the web interface the "_WEB" suffix routes every uid, so only "OPRAV_WEB" can
            // match there and the WinForms branch never runs; unknown uids fall through and do
            // nothing.
            switch (uid)
            {
                // zobrazení oken pro práci s parametry v režimu bez editace webem
                case "OPRAV_WEB":
                    WebovaNadstavba.WusrControlProAkci = OknoSParametryWeb;
                    break;
                // zobrazení oken pro práci s parametry v režimu bez editace winformsy
                case "OPRAV":
                    // Edit rights are checked only when the runtime type is exactly the named
                    // AgendaParametryOP class; every other subclass opens the editor without this
                    // check.
                    if (!Session.Current.Rights.IsAccessExecute("cOPParametry_Edit") &&
                        this.GetType().ToString().Equals("CYVETO.LanbeVan.ObchodniPripad.AgendaParametryOP"))
                        throw new AccessDeniedException("Přístup k funkci odmítnut.");

                    AvFormBasedOnUserControl frmPuvodni = (AvFormBasedOnUserControl)Seznam;
                    // Editing happens on a clone, so the read-only original shown in the agenda is
                    // never edited directly.
                    AvFormBasedOnUserControl frmClone = (AvFormBasedOnUserControl)frmPuvodni.Clone();
                    ((IDetailForm)frmClone).Nacti(null, null);

                    // After the modal dialog closes, the original is reloaded and repainted so it
                    // shows whatever the clone saved.
                    frmClone.ShowAsDialog();
                    ((IDetailForm)frmPuvodni).Nacti(null, null);
                    ((System.Windows.Forms.Control)Seznam).Refresh();

                    break;
            } 
        }
    }    
}
