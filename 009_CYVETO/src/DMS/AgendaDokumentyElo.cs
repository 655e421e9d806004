/*
 * Presents the documents attached to one main object as an agenda: a tree list of documents linked
 * by parent id with status icons, a document menu, and a detail panel with a history tab. The
 * constructor that takes the full flag set first checks the load right for the document type. Each
 * constructor except the one taking an IDefiniceAgendy then stores the main container, record and
 * entity through setProperty and builds a data source. Every constructor ends in init, which
 * builds and requeries the tree, creates the menu and wires the tree's SynchronizeEvent to it. The
 * Param* methods turn the stored main objects or the current tree row into form parameters through
 * EloUtilsServer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.DMS
{
    public class AgendaDokumentyElo : PraAgenda
    {
        /// <summary>
        /// Prefix of the right identifiers: the full constructor appends the document type and
        /// "_load" to it, and SestavDetail uses it alone as the history object table.
        /// </summary>
        public const string GuidProPravocDokumentDMS = "cDokumentDMS";
        public const string cDokumentDMS_SmazVazbuNaDMS = "_SmazVazbuNaDMS";
        public const string cDokumentDMS_MailBox = "_MailBox";
        public const string cDokumentDMS_Printer = "_Printer";

        /// <summary>
        /// Main objects whose documents the agenda shows, set by setProperty; ParamProPridani and
        /// ParamProEdit pass them by ref, so those calls can replace them.
        /// </summary>
        internal PrimaryDocContainer agendaPrimaryContainer;
        internal cDokumentDMS agendaPrimaryRecord;
        internal IObjectDMS agendaPrimaryEntity;

        public delegate bool PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoElaDelegate(
            PraAgenda agendaHlavnihoObjektu, IObjectDMS hlavniObjekt, cDokumentDMS cdoc);
        /// <summary>
        /// Delegat pro metodu zpracovávající parametry volané po podepsání a orazítkování
        /// </summary>
        public PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoElaDelegate PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla
        {
            // The delegate is kept on the menu, not here, so this needs AvMenu to be the
            // MenuDokumentyElo that init creates; before init has set the menu, access fails.
            get { return ((MenuDokumentyElo)AvMenu).PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla; }
            set { ((MenuDokumentyElo)AvMenu).PoPodepsaniOrazitkovaniZarazeniDoElVypAZacheckinDoEla = value; }
        }

        public delegate bool ShowRegisteredDocumentsListDelegate();

        /// <summary>
        /// Copies every row that has an electronic dispatch id into a five-column table and shows
        /// it for confirmation. Returns true only when the user answers Yes and the optional
        /// method, if given, also returns true. Example: two rows with dispatch ids, one with no
        /// cDokumentDMS_id and elektronickyPodpis true; the dialog lists both, Yes with a null
        /// method gives true. If no row has a dispatch id, a message is shown and false is
        /// returned.
        /// </summary>
        public static bool ShowRegisteredDocumentsList(DataTable dt, ShowRegisteredDocumentsListDelegate method)
        {
            bool retval = false;

            DataTable detail = null;
            DataRow drDetail = null;

            bool mainDocumentSigned = false;

            foreach (DataRow dr in dt.Rows)
            {
                // Rows without a dispatch id are skipped entirely and never reach the dialog.
                if (dr["cSsElektronickaVypravnaDokumentDMS_id"] != DBNull.Value)
                {
                    // The flag is set by any single row that is a main document (no parent id) and
                    // signed.
                    if (dr["cDokumentDMS_id"] == DBNull.Value && dr["elektronickyPodpis"] != DBNull.Value && (bool)dr["elektronickyPodpis"])
                        mainDocumentSigned = true;
                    // The table is created lazily, so it stays null when no row qualifies; the
                    // check below treats that the same as an empty table.
                    if (detail == null)
                    {
                        detail = new DataTable();
                        detail.Columns.Add("Název");
                        detail.Columns.Add("Č. j. MF");
                        detail.Columns.Add("Datum", typeof(DateTime));
                        detail.Columns.Add("Elektronický podpis", typeof(bool));
                        detail.Columns.Add("Časové razítko", typeof(bool));
                    }
                    drDetail = detail.NewRow();
                    drDetail["Název"] = dr["jmeno"];
                    drDetail["Č. j. MF"] = dr["cislo"];
                    drDetail["Datum"] = dr["cas"];
                    drDetail["Elektronický podpis"] = dr["elektronickyPodpis"];
                    drDetail["Časové razítko"] = dr["casoveRazitko"];
                    detail.Rows.Add(drDetail);
                }
            }

            if (detail != null && detail.Rows.Count > 0)
            {
                // Qualifying rows without a signed main document still end in a refusal message
                // and false, even though the table was filled.
                if (mainDocumentSigned)
                {
                    // Button2 (No) is the default, so pressing Enter declines and keeps the result
                    // false.
                    if (DialogResult.Yes == AvMessageBoxDetail.Show("Písemnost obsahuje tyto dokumenty zařazené do elektronické výpravny, " +
                        "přejete si písemnost do elektronické výpravny odeslat?", "Info", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2,
                        true, detail, "Dokumenty zařazené do elektronické výpravny:", false))
                    {
                        retval = true;
                        // Without a callback, the confirmation alone yields true; with one, the
                        // callback's return value decides.
                        if (method != null)
                            retval = method();
                    }
                }
                else
                    AvMessageBox.Show("Hlavní dokument písemnosti není elektronicky podepsán a zařazen do elektronické výpravny, " +
                        "písemnost nelze elektronicky vypravit datovou zprávou.");
            }
            else
                AvMessageBox.Show("Písemnost neobsahuje žádné dokumenty zařazené do elektronické výpravny," +
                        " písemnost nelze elektronicky vypravit datovou zprávou.");

            return retval;
        }

        private bool zobrazitMenuOdeslatPisemnostDoElVypravny = false;

        public bool ZobrazitMenuOdeslatPisemnostDoElVypravny
        {
            get { return this.zobrazitMenuOdeslatPisemnostDoElVypravny; }
        }

        /// <summary>
        /// Overload resolution picks the constructor taking spProGrid, so "cDokumentyProvazane"
        /// becomes the stored procedure name and this path runs no rights check.
        /// </summary>
        public AgendaDokumentyElo(PraAgenda nadAgenda, string popisDoNadpisu, PrimaryDocContainer primaryContainer, cDokumentDMS primaryRecord, IObjectDMS agendaPrimaryEntity)
            : this(nadAgenda, popisDoNadpisu, primaryContainer, primaryRecord, agendaPrimaryEntity, "cDokumentyProvazane")
        { }

        /// <summary>
        /// Chains to the full constructor with every flag false; a null zdroj there falls back to
        /// the "cDokumentDMS_Grid" source.
        /// </summary>
        public AgendaDokumentyElo(PraAgenda nadAgenda, string popisDoNadpisu, PrimaryDocContainer primaryContainer, cDokumentDMS primaryRecord, IObjectDMS agendaPrimaryEntity, DataProSeznam zdroj)
            : this(nadAgenda, popisDoNadpisu, primaryContainer, primaryRecord, agendaPrimaryEntity, zdroj, false, false, false, false) { }

        /// <summary>
        /// True when the data source was built with an empty Guid id because no main record or
        /// entity was supplied.
        /// </summary>
        internal bool mamDefaultniZdroj = false;
        /// <summary>
        /// Set to true by the constructors that take a parent agenda; it stays false only for the
        /// IDefiniceAgendy constructor.
        /// </summary>
        public readonly bool jsemPodAgenda = false;

        public bool addFromMailVisible = false;
        public bool addFromPrinterVisible = true;

        public AgendaDokumentyElo(PraAgenda nadAgenda, string popisDoNadpisu, PrimaryDocContainer primaryContainer, cDokumentDMS primaryRecord, IObjectDMS agendaPrimaryEntity, DataProSeznam zdroj, bool readOnly, bool polozkyPodepsatOrazitkovat,
            bool polozkaVypravit, bool kontrolovatPristup, bool zobrazitMenuOdeslatPisemnostDoElVypravny)
            : base(nadAgenda, "DokumentDMS" + popisDoNadpisu, "DokumentDMS")
        {
            // kontrola práv
            string GuidProPravocDokumentTyp = "";
            // The container's DocumentType takes precedence over the record's type; with neither,
            // the checked right is just "_load". For example, a document type "Spis" gives
            // "cDokumentDMSSpis_load".
            if (primaryContainer != null)
                GuidProPravocDokumentTyp = GuidProPravocDokumentDMS + primaryContainer.DocumentType;
            else if (primaryRecord != null)
                GuidProPravocDokumentTyp = GuidProPravocDokumentDMS + BaseDocContainer.AbbrevAsDocumentType(primaryRecord.Typ.ToString());

            // The check runs before setProperty, so a denied user gets AccessDeniedException
            // before any field is set.
            if (!Session.Current.Rights.IsAccessExecute(GuidProPravocDokumentTyp + "_load"))
                throw new AccessDeniedException("Přístup k funkci odmítnut.");
            // Must run before the zdroj branch below, which reads agendaPrimaryRecord.
            setProperty(popisDoNadpisu, primaryContainer, primaryRecord, agendaPrimaryEntity);
            jsemPodAgenda = true;

            // pokud není jinak stanoven zdroj dat, nastavím ho tak, aby se načítaly jen dokumenty hlavního objektu
            if (zdroj == null)
            {
                zdroj = new DataProSeznam("cDokumentDMS_Grid", Session.Current.ID);
                if (agendaPrimaryRecord != null)
                {
                    // Filters the grid to the documents of the main record.
                    zdroj.ID = agendaPrimaryRecord.ID;
                }
                else
                {
                    zdroj.ID = Guid.Empty.ToString();
                    // nastaveno, že se jedná o default stav - objekt spravující agendu si data načtena nevyžádal... na základě toho pak
                    // rozhodne, zda je nutné najít a pozicovat v agendě konkrétní řádek
                    mamDefaultniZdroj = true;
                }
            }
            // Runs last, once the data source is settled, because init requeries it immediately.
            init(zdroj, readOnly, polozkyPodepsatOrazitkovat, polozkaVypravit, kontrolovatPristup, zobrazitMenuOdeslatPisemnostDoElVypravny);
        }

        public AgendaDokumentyElo(PraAgenda nadAgenda, string popisDoNadpisu, PrimaryDocContainer primaryContainer, cDokumentDMS primaryRecord, IObjectDMS agendaPrimaryEntity, DataProSeznam zdroj, bool readOnly, bool polozkyPodepsatOrazitkovat,
            bool polozkaVypravit, bool kontrolovatPristup)
            : this(nadAgenda, popisDoNadpisu, primaryContainer, primaryRecord, agendaPrimaryEntity, zdroj, readOnly, polozkyPodepsatOrazitkovat,
            polozkaVypravit, kontrolovatPristup, false) { }

        /// <summary>
        /// Filters by the entity's ID and passes its SQLObjectName as the "objectName" parameter;
        /// every menu flag is false and no right is checked.
        /// </summary>
        public AgendaDokumentyElo(PraAgenda nadAgenda, string popisDoNadpisu, PrimaryDocContainer primaryContainer, cDokumentDMS primaryRecord, IObjectDMS agendaPrimaryEntity, string spProGrid)
            : base(nadAgenda, "DokumentDMS" + popisDoNadpisu, "DokumentDMS")
        {
            setProperty(popisDoNadpisu, primaryContainer, primaryRecord, agendaPrimaryEntity);
            jsemPodAgenda = true;

            DataProSeznam zdroj = new DataProSeznam(spProGrid, Session.Current.ID);
            // Only the entity is used for filtering here; the container and record are merely
            // stored.
            if (agendaPrimaryEntity != null)
            {
                zdroj.ID = agendaPrimaryEntity.ID;
                zdroj.AdditionalParms.Add("objectName", agendaPrimaryEntity.SQLObjectName);
            }
            else
            {
                zdroj.ID = Guid.Empty.ToString();
                // nastaveno, že se jedná o default stav - objekt spravující agendu si nevyžádal načtení dat, tj.
                // nejsou data ve filtru...na základě toho v agendě rozhodnu, zda potřebuji v seznamu najít a nastavit 
                // řádek, na který se vyžádalo přepnutí - to jsem při tomto stavu samozřejmě nepožadoval, v seznamu ošetřeno, že se nic nehledá,
                // ale agendu stejně nutno pozicovat na první řádek - aby byla sychronizována s řádkem v gridu ve filtru
                mamDefaultniZdroj = true;
            }

            init(zdroj, false, false, false, false, false);
        }

        /// <summary>
        /// Used when the agenda is opened from its definition: there are no main objects, the grid
        /// source keeps its default ID, and jsemPodAgenda stays false.
        /// </summary>
        public AgendaDokumentyElo(IDefiniceAgendy agenda)
            : base(agenda)
        {
            // načtu záznamy z tabulky pro agendu
            init(new DataProSeznam("cDokumentDMS_Grid", Session.Current.ID), false, false, false, false, false);
        }

        private void setProperty(string popisDoNadpisu, PrimaryDocContainer primaryContainer, cDokumentDMS primaryRecord, IObjectDMS agendaPrimaryEntity)
        {
            // IDs are compared only when both container and record are given; the container is
            // cast to EloDocumentContainer, so any other container type throws
            // InvalidCastException.
            if (primaryContainer != null && primaryRecord != null)
            {
                if (!primaryRecord.DmsID.Equals(((EloDocumentContainer)primaryContainer).ID))
                {
                    throw new ArgumentException("Neodpovídá ID na primaryContainer a primaryRecord");
                }
            }

            this.agendaPrimaryContainer = primaryContainer;
            this.agendaPrimaryRecord = primaryRecord;
            this.agendaPrimaryEntity = agendaPrimaryEntity;

            // The newline splits the label over two lines, while the heading stays on one.
            Label = "Dokumenty k\n" + popisDoNadpisu;
            NadpisNadAgendou = "Dokumenty k " + popisDoNadpisu;
        }
        
        // nastaví vlastnosti seznamu
        private void init(DataProSeznam zdroj, bool readOnly, bool polozkyPodepsatOrazitkovat, bool polozkaVypravit, bool kontrolovatPristup, bool zobrazitMenuOdeslatPisemnostDoElVypravny)
        {
            Sys.AvTrace.WriteToTrace("Begin AgendaDokumentyElo", this, Session.Current.ID.ToString());
            AvTreeViewSCudly seznam = new AvTreeViewSCudly();
            // Each row points to its parent through cDokumentDMS_ID, which builds the tree;
            // "jmeno" supplies the node text.
            seznam.IDParentIdentifier = "cDokumentDMS_ID";
            seznam.IDText = "jmeno";
            // The images are indexed by insertion order, and the row's imgIndex column picks one
            // by position, 0 (blank) to 8. Reordering these lines changes which icon every status
            // shows.
            seznam.AddImage("\\Images\\univerzalni\\blank.ico");
            seznam.AddImage("\\Images\\univerzalni\\sign.ico");
            seznam.AddImage("\\Images\\univerzalni\\signTimeStamp.ico");
            seznam.AddImage("\\Images\\univerzalni\\elVypravna.ico");
            seznam.AddImage("\\Images\\univerzalni\\elVypravnaPodpis.ico");
            seznam.AddImage("\\Images\\univerzalni\\elVypravenyMail.ico");
            seznam.AddImage("\\Images\\univerzalni\\elVypravenyMailDoruceny.ico");
            seznam.AddImage("\\Images\\univerzalni\\elDorucenka.ico");
            seznam.AddImage("\\Images\\univerzalni\\elNedorucenka.ico");
            seznam.ImageIndexField = "imgIndex";
            seznam.SelectedImageIndexField = "imgIndex";
            seznam.ObjektProLoad = zdroj;
            // The list is attached to the agenda before Requery, so the agenda and the loaded data
            // stay in step.
            Seznam = seznam;
            seznam.Requery();
            MenuDokumentyElo menuDokumentyElo = new MenuDokumentyElo(this, readOnly, polozkyPodepsatOrazitkovat, polozkaVypravit, kontrolovatPristup, zobrazitMenuOdeslatPisemnostDoElVypravny);
            AvMenu = menuDokumentyElo;
            // Keeps the menu in step with the current tree row, so the availability of its items
            // follows the selection.
            seznam.SynchronizeEvent += new SynchronizeDelegate(menuDokumentyElo.Synchronize);
            Sys.AvTrace.WriteToTrace("End AgendaDokumentyElo", this, Session.Current.ID.ToString());
        }

        /// <summary>
        /// Sestaví detail agendy
        /// </summary>
        public override System.Windows.Forms.Control SestavDetail()
        {
            // zde inicializuji zobrazení detailu
            AvDetailTabProAgendu dp = new AvDetailTabProAgendu((AvFormBasedOnUserControl)new frmDokumentyDetail());

            // v seznamu si nastavím, že ho chci synchronizovat detailu (v agendě s tím dále nic neudělám)
            ((CYVETO.Prizpusobeni.IDataGridProAgendu)Seznam).ObjektProSynchronizaci = dp;

            // do detailu vložím i okno s historickými záznamy
            frmHistorieDoDetailu historie = new frmHistorieDoDetailu();
            // History is looked up through the "cHistoryShow" source under the document object
            // table name.
            historie.ObjectTable = GuidProPravocDokumentDMS;
            historie.SQLObjectName = "cHistoryShow";

            // abych si zobrazil správně hlavičky
            historie.GridHistorie.ColumnMapping(new string[] { "poradoveCisloZmeny", "property", "staraHodnota", "novaHodnota", "interniCas", "login" },
                new string[] { "Poř. č. změny", "Vlastnost", "Původní hodnota", "Nová hodnota", "Systémové datum", "Uživatel" });
            // Applied after ColumnMapping so the column adjustments work on the renamed headers.
            historie.GridHistorie.UpravSloupce();

            dp.AddFormAsTabPage(historie, "Historie");

            return dp;
        }

        /// <summary>
        /// Zajistí tvorbu parametrů pro přidávání dokumentu
        /// </summary>
        public EloDocFrmParametr ParamProPridani()
        {
            // By ref lets the server helper fill in or replace the stored main objects, and later
            // calls reuse what it returns.
            return EloUtilsServer.ParamProPridani(ref agendaPrimaryRecord, ref agendaPrimaryContainer, ref agendaPrimaryEntity, Session.Current.ID);
        }
        /// <summary>
        /// Zajistí tvorbu parametrů pro přidávání další verze/přílohy k dokumentů
        /// </summary>
        public EloDocFrmParametr ParamProPridaniPrilohy()
        {
            EloDocFrmParametr retval = null;
            ISeznamSCudly seznam = (ISeznamSCudly)Seznam;
            // Returns null when no row is selected, so callers must handle null.
            if (seznam.CurrentDataRow != null)
                retval = EloUtilsServer.ParamProPridaniPrilohy((seznam.CurrentDataRow["id"]).ToString(), Session.Current.ID);

            return retval;
        }

        /// <summary>
        /// Zajistí tvorbu parametrů pro editaci dokumentu
        /// </summary>
        public EloDocFrmParametr ParamProEdit()
        {
            EloDocFrmParametr retval = null;
            ISeznamSCudly seznam = (ISeznamSCudly)Seznam;
            if (seznam.CurrentDataRow != null)
                retval = EloUtilsServer.ParamProEdit((seznam.CurrentDataRow["id"]).ToString(), ref agendaPrimaryRecord,
                    ref agendaPrimaryContainer, Session.Current.ID);

            return retval;
        }

        public override void PoPrepnutiDoAgendy()
        {
            // Does nothing until the agenda is fully assembled.
            if (AgendaJeHotovaSestavena)
            {
                // Applies only to an editable menu that shows the dispatch item and only when the
                // main entity is a cPisemnost; other entities are never reloaded.
                if (!((MenuDokumentyElo)AvMenu).ReadOnly && ((MenuDokumentyElo)AvMenu).ZobrazitMenuVypravit && agendaPrimaryEntity is CYVETO.LanbeVan.SpisovaSluzba.cPisemnost)
                {
                    // Reloads the entity from the server so the check below sees current data; the
                    // fresh object replaces the stored one that the Param* methods use.
                    agendaPrimaryEntity = (CYVETO.LanbeVan.SpisovaSluzba.cPisemnost)agendaPrimaryEntity.ClientLoad(agendaPrimaryEntity.ID);
                    // When MamAktDispProElVypravnu is true, the menu turns read-only and the list
                    // reloads; after that the read-only test above fails, so later switches skip
                    // the reload.
                    if (((CYVETO.LanbeVan.SpisovaSluzba.cPisemnost)agendaPrimaryEntity).MamAktDispProElVypravnu())
                    {
                        ((MenuDokumentyElo)AvMenu).ReadOnly = true;
                        ((ISeznamSCudly)Seznam).RefreshDataset();
                    }
                }
            }
        }
    }
}
