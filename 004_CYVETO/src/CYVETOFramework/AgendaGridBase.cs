using System;
using System.Collections;
using System.Collections.Generic;

using CYVETO.WinControls;
using CYVETO.Sys;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Agendy;
using AvSeznamMenu = CYVETO.CYVETOFramework.AvSeznamMenu;
using CYVETO.WinControls.Interfaces;
using CYVETO.Prizpusobeni;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// V rozpracovane agende provadi nadefinovani gridProZobrazeniDat a sestaveni menu (AvMenu)
    /// </summary>
    public class AgendaGridBase : PraAgenda
    {
        protected ISeznamSCudlySeVsemaVlastnostma gridProZobrazeniDat;

        protected Dictionary<String, String> ColumnMapping = null;

        /// <summary>
        /// V konstruktoru se objekt automaticky inicializuje
        /// </summary>
        /// <param name="agenda"></param>
        public AgendaGridBase(IDefiniceAgendy agenda)
            : base(agenda)
        {
            // Initialisation runs only when the agenda may start; otherwise the grid, menu and
            // mapping stay unset.
            if (LzeSpustitAgendu())
            {
                definiceAgendyProInit_ctor = agenda;
                // A derived class that returns false here must call InicializujAgenduRucne itself,
                // or the agenda never loads.
                if (InicializovatAgenduUzVKonstruktoru)
                    InicializujAgenduRucne();
            }
        }

        /// <summary>
        /// V konstruktoru se objekt automaticky inicializuje
        /// </summary>
        /// <param name="nadAgenda"></param>
        /// <param name="addp"></param>
        /// <param name="IDAgendy"></param>
        /// <param name="idForXML"></param>
        /// <param name="nadpisNadAgendou"></param>
        public AgendaGridBase(
            PraAgenda nadAgenda,
            Hashtable addp,
            String IDAgendy,
            String idForXML,
            String nadpisNadAgendou)
            : base(
                nadAgenda,
                addp,
                IDAgendy,
                idForXML,
                nadpisNadAgendou)

        {
            if (LzeSpustitAgendu())
            {
                definiceAgendyProInit_ctor = nadAgenda;
                if (InicializovatAgenduUzVKonstruktoru)
                    InicializujAgenduRucne();
            }

            // Set after initialisation, so this label is what stays, not the one read during
            // initialisation.
            this.Label = nadpisNadAgendou;
        }

        /// <summary>
        /// Určuje, zda se podedící třída na konci konstruktoru base objektu sama incializuje
        /// </summary>
        public virtual bool InicializovatAgenduUzVKonstruktoru
        {
            get { return true; }
        }


        /// <summary>
        /// Zahajuje provedení inicializace objektu AgendaGridBase
        /// </summary>
        public void InicializujAgenduRucne()
        {
            // The stored definition is read once and then cleared, so a second call passes null to
            // initializeAll.
            this.initializeAll(definiceAgendyProInit_ctor);
            definiceAgendyProInit_ctor = null;
        }

        /// <summary>
        /// Pokud je třeba a podědící třída chce, je možné objekt načíst ručně - v tu chvíli
        /// je třeba nastavit InicializovatAgenduUzVKonstruktoru = false.
        /// A poté jen zahájit provedení inicializace.
        /// Pokud ji od base třídy nikdy nezahájím, nikdy se nenačte!!!
        /// </summary>
        private IDefiniceAgendy definiceAgendyProInit_ctor = null;

        public override void ZavolejAfterLoadEvent()
        {
            base.ZavolejAfterLoadEvent();
            this.zavolejPoSestaveniANacteniAgendy();
        }

        // poSestaveniANacteniAgendy se vola az pri druhem prechodu
        private int finishedChecksum = -2;

        #region private a protected

        /// <summary>
        /// Tady se nastavuje to, co je uplne nutne k dobremu zakladnimu chodu.
        /// </summary>
        private void initializeAll(IDefiniceAgendy agenda)
        {
            oProNacteniDat = this.GetOProNacteniDat();

            #region AdditionalParams

            Hashtable additionalParms = this.GetAdditionalParams();

            // Constructor parameters are merged into the agenda's own ones; a key present in both
            // makes Hashtable.Add throw.
            if (additionalParms != null && this.hashTableZKonstruktoru != null)
            {
                foreach (DictionaryEntry de in hashTableZKonstruktoru)
                    additionalParms.Add(de.Key, de.Value);
            }

            // With no agenda parameters, the constructor table itself is used, not a copy.
            if (additionalParms == null && this.hashTableZKonstruktoru != null)
                additionalParms = this.hashTableZKonstruktoru;

            if (additionalParms != null)
                this.oProNacteniDat.AdditionalParms = additionalParms;

            #endregion

            // gridProZobrazeniDat
            this.gridProZobrazeniDat = (ISeznamSCudlySeVsemaVlastnostma)GetDataGridProAgendu();
            ((ISeznamProMenu)this.gridProZobrazeniDat).ObjektProLoad = this.oProNacteniDat;

            // Grid mapping column UI -> DB
            this.ColumnMapping = GetColumnMapping();
            // Keys are UI column names and values are DB column names; both arrays are copied from
            // the same dictionary, so entry i of each belongs to the same pair.
            if (this.ColumnMapping != null && this.ColumnMapping.Count > 0)
            {
                string[] uiColumns = new string[this.ColumnMapping.Count];
                string[] dbColumns = new string[this.ColumnMapping.Count];
                this.ColumnMapping.Keys.CopyTo(uiColumns, 0);
                this.ColumnMapping.Values.CopyTo(dbColumns, 0);

                this.gridProZobrazeniDat.ColumnMapping(uiColumns, dbColumns);
            }
            // Grid rows color styles
            this.gridProZobrazeniDat.ColorStyles = this.GetRowsColorStyles();
            this.SetFilterTypeMapping();

            this.SetSQLColumnMapping();

            this.Seznam = this.gridProZobrazeniDat;
            this.AfterInitGridProZobrazeniDat();
            // This handler unhooks itself on the first end of loading, so it fires the completion
            // step only once.
            this.gridProZobrazeniDat.ProbihaNacitaniDatEvent += new ProbihaNacitaniDatDelegate(gridProZobrazeniDat_ProbihaNacitaniDatEvent);

            // nadpis
            this.NadpisNadAgendou = agenda.Label;
            // A non-empty title passed to the constructor wins over the definition's label.
            if (!String.IsNullOrEmpty(nadpisZKonstruktoru))
                this.NadpisNadAgendou = nadpisZKonstruktoru;

            // pridani menu pro klik DataGridu
            this.AvMenu = this.GetMenu();

            // Set after GetMenu, because MenuForDoubleClick reads AvMenu.
            this.gridProZobrazeniDat.ItemForDoubleClick = this.MenuForDoubleClick;

            this.BeforeDataRequery();
            // The count select first runs in the background with the 1000 argument, so that fast
            // rendering does not collide with the thread while waiting for the first select.
            if (this.SelectCountBeforeSelect)
            {
                this.gridProZobrazeniDat.RequeryVeVlakne(1000); // abych si neprekazil vlakno pri rychlem renderovani a cekani na selectfirst
            }
            else
            {
                ((IDataGridProAgendu)this.gridProZobrazeniDat).RequeryVeVlakne();
            }

            // The menu must be a CYVETOObecneMenu; any other menu type makes this cast throw.
            this.gridProZobrazeniDat.SynchronizeEvent += new SynchronizeDelegate(((CYVETO.XAMLControls.Agendy.CYVETOObecneMenu)(object)this.AvMenu).Synchronize);
            this.gridProZobrazeniDat.SynchronizeEvent += new SynchronizeDelegate(gridProZobrazeniDat_SynchronizeEvent);
        }

        public override void OdstranSiObjekty()
        {
            base.OdstranSiObjekty();
            this.gridProZobrazeniDat.ProbihaNacitaniDatEvent -= new ProbihaNacitaniDatDelegate(gridProZobrazeniDat_ProbihaNacitaniDatEvent);
        }

        void gridProZobrazeniDat_ProbihaNacitaniDatEvent(string uid, bool probihaNacitaniDat, string text)
        {
            try
            {
                // Only the end-of-loading signal counts; start signals are ignored.
                if (!probihaNacitaniDat)
                {
                    this.gridProZobrazeniDat.ProbihaNacitaniDatEvent -= new ProbihaNacitaniDatDelegate(gridProZobrazeniDat_ProbihaNacitaniDatEvent);
                    this.zavolejPoSestaveniANacteniAgendy();
                }
            }
            catch (Exception ex)
            {
                // Errors from the completion step are shown to the user and not rethrown to the
                // grid.
                CYVETOError.UserErrors(ex);
            }
        }

        private void zavolejPoSestaveniANacteniAgendy()
        {
            this.finishedChecksum++;
            if (this.finishedChecksum == 0)
                this.poSestaveniANacteniAgendy();
        }

        /// <summary>
        /// Executes after the agenda has been built and its data loaded
        /// </summary>
        protected virtual void poSestaveniANacteniAgendy() { }
        void gridProZobrazeniDat_SynchronizeEvent(  String UID, System.Data.DataRow dr)
        {
            this.SynchronizeNonCommonItems(UID, dr);
        }

        protected virtual void SynchronizeNonCommonItems(String UID, System.Data.DataRow dr)
        {
        }

        protected virtual bool SelectCountBeforeSelect
        {
            get { return true; }
        }

        /// <summary>
        /// A menu item flagged for double-click wins at once; otherwise the first item with ID
        /// "EDIT" is used; null when neither exists or there is no menu.
        /// </summary>
        protected virtual AvSeznamMenu.Item MenuForDoubleClick
        {
            get
            {
                AvSeznamMenu.Item ret = null;
                if (this.AvMenu != null)
                {
                    foreach (AvSeznamMenu.Item item in this.AvMenu.Items)
                    {
                        if (item.ItemForDoubleClick)
                        {
                            ret = item;
                            break;
                        }
                        else if (ret == null && item.ID == "EDIT")
                        {
                            ret = item;
                        }
                    }
                }
                return ret;
            }
        }

        #endregion
        #region HistorieChanges

        /// <summary>
        /// provizorní metoda
        /// </summary>
        [Obsolete("Metoda se bude přesouvat do menu, neměl by se volat z agendy")]
        public virtual void AfterInitGridProZobrazeniDat()
        {

        }

        public ISeznamSCudlySeVsemaVlastnostma GridProZobrazeniDat
        {
            get { return this.gridProZobrazeniDat; }
        }

        protected virtual IDataGridProAgendu GetDataGridProAgendu()
        {
            return CYVETOAplication.DataGridProAgendu.GetDataGridProAgendu(this);
        }

        /// <summary>
        /// Provede mapovani UI sloupcu na sloupce v zaznamovych mnozinach
        /// </summary>
        protected virtual Dictionary<String, String> GetColumnMapping()
        {
            return null;
        }

        protected virtual void SetFilterTypeMapping()
        {

        }

        [Obsolete]
        public void SetFilterTypeMappingGrid(String _nazevSloupecku, Object _object)
        {
            this.gridProZobrazeniDat.SetFilterTypeMapping(_nazevSloupecku, _object);
        }

        /// <summary>
        /// Nastavi typ filtru pro sloupec gridu
        /// </summary>
        /// <param name="_nazevSloupecku"></param>
        /// <param name="_type"></param>
        [Obsolete("Event s nazvem SetFilterTypeMappingEvent bude nahrazen Controlem AvDataGridFilterMap")]
        public void SetFilterTypeMappingGrid(String _nazevSloupecku, Type _type)
        {
            this.gridProZobrazeniDat.SetFilterTypeMapping(_nazevSloupecku, _type);
        }

        protected virtual void SetSQLColumnMapping()
        {

        }

        [Obsolete("Event s nazvem SetSQLColumnMapping bude nahrazen Controlem AvDataGridSQLMap")]
        public void SetSQLColumnMappingGrid(String _nazevSloupecku, String _nazevProSQL)
        {
            this.gridProZobrazeniDat.SetSQLColumnMapping(_nazevSloupecku, _nazevProSQL);
        }

        protected virtual ZaltevexGridStyle[] GetRowsColorStyles()
        {
            return null;
        }
        #endregion
    }
}
