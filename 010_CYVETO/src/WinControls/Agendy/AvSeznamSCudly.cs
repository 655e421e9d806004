/*
 * Shows a list of records in a read-only grid (AvROGrid1) with a filter tab strip above it. The
 * records come from an IDataSource and can be loaded on the calling thread or on a background
 * thread. The public Requery, RequeryVeVlakne, RequeryBezCount and RefreshDataset entry points run
 * through requeryThread, requeryMaxCountThread or requeryBezCountThread. Those build
 * ObjektProLoad.Where from the stored implicit selection or from the filter form, fetch the table
 * through GetTable and bind it to the grid. A threaded load parks its result in tableProVlakno and
 * returns to the UI thread through BeginInvoke into refreshniVInvoke, while guidForThread marks
 * results from older runs as stale. The shared flags veVlakne, probihaNacitaniDat,
 * odstranSiObjektyVolano and puvPermanentConnProVlakno tie these paths together, and the control
 * also offers expand and collapse through a Visible column, column caption editing, row
 * synchronization and saved grid settings.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using CYVETO.Sys;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Utils;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using InvokeDelegates = CYVETO.WinControls.Utils.InvokeDelegates;


namespace CYVETO.WinControls.Agendy
{
    /// <summary>
    /// Prvek avSeznamSCudly je ovládací prvek, který umožňuje prohlížet a provádět základní operace se seznamem záznamů.
    /// </summary>
    public class AvSeznamSCudly : 
        AvUserControl,
        CYVETO.CYVETOFramework.IOptionToXML, 
        CYVETO.CYVETOFramework.IKontrolaPameti, 
        IDisposable, 
        CYVETO.CYVETOFramework.IOdstranSiObjekty,
        CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostmaWin,
        CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma,
        CYVETO.WinControls.Interfaces.ISeznamSCudly,
        CYVETO.WinControls.Interfaces.ISeznamProMenu,
        CYVETO.Prizpusobeni.IDataGridProAgendu,
        CYVETO.WinControls.Interfaces.IControl,
        CYVETO.WinControls.Interfaces.ICount
    {
        #region PUBLIC

        /// <summary>
        /// GUID pro prvek AvSeznamSCudly, pod kterým je prvek ukládán do tabulky v paměti.
        /// </summary>
        private string guid = Guid.NewGuid().ToString();

        /// <summary>
        /// Reprezentuje definici filtru, která je použita pro tvorbu filtru.
        /// </summary>
        private cDefiniceFiltru definice = new cDefiniceFiltru();

        /// <summary>
        /// Definice filtru seznamu.
        /// </summary>
        public cDefiniceFiltru Definice
        {
            // NastavFilter, VratFilterProPodSeznam and both implicit-selection loaders pass the
            // backing field by ref to NaplnDefiniciFiltru and to the filter form. The object
            // returned here can therefore be refilled or replaced by those calls.
            get { return definice; }
            set { definice = value; }
        }

        /// <summary>
        /// Značí, že proběhl Requery.
        /// </summary>
        private bool uzProbehlRequery = false;

        /// <summary>
        /// Značí, že již proběhl Requery.
        /// </summary>
        public bool UzProbehlRequery
        {
            // requeryThread sets the flag after binding data. RequeryVeVlakne also sets it right
            // after starting the worker thread, so in the threaded case true does not yet mean the
            // rows have arrived.
            get { return uzProbehlRequery; }
        }

        /// <summary>
        /// Značí, že je seznam upraven pro rozbalování a sbalování položek.
        /// </summary>
        protected bool SeznamSCudlyProRozpad = false;

        /// <summary>
        /// Sloupec podle kterého se určují podřízené položky při rozbalování. 
        /// </summary>
        protected string sloupecProPodrizeneRozbalovani =  "cisloUctu"; 

        /// <summary>
        /// Rozbalené položky zálohované před načtením dat.
        /// </summary>
        protected Hashtable roRozbalenePolozky;

        /// <summary>
        /// Holds the key-column value of the row that was current before a reload, or an empty
        /// string when no row was current. provedZalohuRozbalenychPolozek writes it, and Requery
        /// and RefreshDataset reselect that row by it after the expansion state is restored.
        /// </summary>
        private string lastValueOfSloupecProPodrizeneRozbalovani;

        /// <summary>
        /// Vrátí where aktuálního filtru.
        /// </summary>
        /// <returns>Where filtru.</returns>
        public string VratFilterWhere()
        {
            // Asks the filter tab strip for its where text instead of reading ObjektProLoad.Where,
            // so the result can differ from the condition the source actually loads with.
            return avFilterTabPage1.VratFilterWhere(); 
        }

        /// <summary>
        /// Uvolnění prostředků, ukončení vláken a odebrání prvku z tabulky v paměti.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Any running load thread is aborted first, which also asks the server to end this
            // session's select process. Only then does teardown continue, so the thread cannot
            // post a grid refresh into a control that is being disposed.
            zlikvidujThreadRequery(true);
		
            try
            {
                // Removes the entry that myInitComp wrote under the per-instance guid. A failure
                // is reported through UserErrors and not rethrown, so disposal of the components
                // and the base class still runs.
                CYVETO.CYVETOFramework.KontrolaPameti.OdmazniObjektZTabulky(guid);
            }
            catch(Exception exc)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
			
            // Components are released only on an explicit Dispose call, following the standard
            // disposing pattern.
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The grid that holds the data; most public members of this control simply forward to it.
        /// OdstranSiObjekty sets it to null, so the forwarding members cannot be used after that.
        /// </summary>
        public AvROGrid AvROGrid1;
        /// <summary>
        /// Key passed by GetTable to IDataSource.LoadTable; when it is null, the parameterless
        /// LoadTable is used instead.
        /// </summary>
        private string loadkeyvalue = null;

        /// <summary>
        /// Filter tab strip docked above the grid. myInitComp gives it a back reference to this
        /// control, OdstranSiObjekty clears that reference, and nastavProbihaNacitaniDat disables
        /// the strip while data is loading.
        /// </summary>
        private AvFilterTabPage avFilterTabPage1;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="container"></param>
        public AvSeznamSCudly(System.ComponentModel.IContainer container)
        {
            // Trace lines are written only in a client session; the same check brackets
            // initialization in all three constructors.
            if(CYVETO.CYVETOFramework.Session.IsClient)
                CYVETO.Sys.AvTrace.WriteToTrace("Seznam s cudly, Begin initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            // InitializeComponent must run before myInitComp, because myInitComp touches
            // avFilterTabPage1 and reads GuidForXML.
            InitializeComponent();
            // Registering with the container lets the container dispose this control together with
            // its other components.
            container.Add(this);
            myInitComp();
            if(CYVETO.CYVETOFramework.Session.IsClient)
                CYVETO.Sys.AvTrace.WriteToTrace("Seznam s cudly, End initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
        }

        /// <summary>
        /// Label of the owning agenda. Only the PraAgenda constructor fills it; with the other
        /// constructors it stays an empty string.
        /// </summary>
        private string nazevNadrizAgendy = "";

        /// <summary>
        /// Identifikátor, pod kterým jsou ukládány popisky sloupců.        
        /// </summary>
        public string GuidProText
        {
            get { return AvROGrid1.GuidProText; }
            set
            {
                // The caption key is one of the conditions for showing the caption button, so its
                // state is recomputed on every change.
                AvROGrid1.GuidProText = value;
                nastavBtnPopiskySloupcuEnabled(); 
            }
        }

        /// <summary>
        /// Název agendy pod kterou se seznam vkládá.     
        /// </summary>
        public string NazevNadrizAgendy
        {
            get
            {
                return nazevNadrizAgendy;
            }
        }

        /// <summary>
        /// Konstruktor pro seznam v agendách.
        /// </summary>
        /// <param name="ag">Označuje 'nadřazenou' agendu.</param>
        public AvSeznamSCudly(CYVETO.CYVETOFramework.PraAgenda ag)
        {
            // Synchronization stays suppressed until FirstSynchronize clears this flag, so the
            // first loads do not push a row to the linked object or to SynchronizeEvent
            // subscribers.
            nevyvolavejSynchroEventy = true; 

            // The agenda's table name and prefix are later handed to the filter form and to
            // VratSqlWhereSimplDetailHist, which use them for history-based conditions.
            primaryTableName = ag.PrimaryTableName;
            primaryTablePrefix = ag.PrimaryTablePrefix;
            if (CYVETO.CYVETOFramework.Session.IsClient)
                CYVETO.Sys.AvTrace.WriteToTrace("Seznam s cudly, Begin initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            InitializeComponent();
            AvROGrid1.LockChanges = true;
            nazevNadrizAgendy = ag.Label;
            // The agenda ID becomes the key for stored column captions, and the setter also
            // refreshes the caption button state.
            GuidProText = ag.ID;
            myInitComp();
            if (CYVETO.CYVETOFramework.Session.IsClient)
                CYVETO.Sys.AvTrace.WriteToTrace("Seznam s cudly, End initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
        }
        /// <summary>
        /// Default konstruktor pro seznam s cudly.
        /// </summary>
        public AvSeznamSCudly()
        {
            if(CYVETO.CYVETOFramework.Session.IsClient)
                CYVETO.Sys.AvTrace.WriteToTrace("Seznam s cudly, Begin initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            // The default constructor neither registers with a container nor takes agenda data, so
            // the table name, prefix and caption key stay unset until the matching properties are
            // assigned.
            InitializeComponent();
            myInitComp();
            if (CYVETO.CYVETOFramework.Session.IsClient)
                CYVETO.Sys.AvTrace.WriteToTrace("Seznam s cudly, End initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
        }

        /// <summary>
        /// True once the control has a parent form or its handle is created, and false again after
        /// the handle is destroyed. nactiTabluVeVlakne uses it to decide whether to call
        /// BeginInvoke at once or leave the refresh to AvSeznamSCudly_HandleCreated.
        /// </summary>
        private bool hasHandle = false;

        /// <summary>
        /// Doplňující inicializace po InitializeComponent.
        /// </summary>
        private void myInitComp()
        {
            // With a parent form already present, the handle is taken as usable. Otherwise
            // HandleCreated is hooked to set hasHandle and to post any refresh deferred by a
            // background load.
            if(this.ParentForm != null)
                hasHandle = true;
            else
                this.HandleCreated += new EventHandler(AvSeznamSCudly_HandleCreated);
            // HandleDestroyed clears hasHandle, so a background load that finishes afterwards
            // defers its refresh instead of calling BeginInvoke.
            this.HandleDestroyed += new EventHandler(AvTreeViewSCudly_HandleDestroyed);	
            avFilterTabPage1.SeznamSCudly = this;
            // Registers this instance in the in-memory object table under guid. ObjektProLoad is
            // not yet set in any constructor here, so the description carries the key as it stands
            // now; the ObjektProLoad setter later refreshes it through ObnovPopisVTabulce.
            CYVETO.CYVETOFramework.KontrolaPameti.ZapisObjektDoTabulky(guid, "SeznamSCudly " + GuidForXML);
        }

        /// <summary>
        /// Inicializace komponent, které jsou použité pro prvek AvSeznamSCudly.
        /// </summary>
        private void InitializeComponent()
        {
            this.AvROGrid1 = new CYVETO.WinControls.Custom.AvROGrid();
            this.avFilterTabPage1 = new AvFilterTabPage();
            this.btnPopiskySloupcu = new CYVETO.WinControls.Basic.AvButton();
            this.SuspendLayout();
            // 
            // AvROGrid1
            // 
            this.AvROGrid1.CurrentRowNumber = -1; //neznama do nacteni 
            this.AvROGrid1.Dock = System.Windows.Forms.DockStyle.Fill; 
            this.AvROGrid1.CheckBoxColumns = null;
            this.AvROGrid1.IDIdentifier = null;
            this.AvROGrid1.Location = new System.Drawing.Point(0, 24);
            this.AvROGrid1.Name = "AvROGrid1";
            this.AvROGrid1.Size = new System.Drawing.Size(370, 264);
            this.AvROGrid1.TabIndex = 2;
            this.AvROGrid1.SelectionChange += new CYVETO.WinControls.Custom.AvROGrid.EventHandlerA(this.AvROGrid1_SelectionChange);
            this.AvROGrid1.RowChange += new CYVETO.WinControls.Custom.AvROGrid.EventHandlerUID(this.OnSynchronize);
            this.AvROGrid1.DoubleClick += new EventHandler(AvROGrid1_DoubleClick);
            // 
            // avFilterTabPage1
            // 
            this.avFilterTabPage1.Dock = System.Windows.Forms.DockStyle.Top;
            this.avFilterTabPage1.Name = "avFilterTabPage1";
            this.avFilterTabPage1.SeznamSCudly = null;
            this.avFilterTabPage1.Size = new System.Drawing.Size(370, 24);
            this.avFilterTabPage1.TabIndex = 0;

            // 
            // btnPopiskySloupcu
            // 
            this.btnPopiskySloupcu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPopiskySloupcu.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPopiskySloupcu.Location = new System.Drawing.Point(149, 0);
            this.btnPopiskySloupcu.Name = "btnPopiskySloupcu";
            this.btnPopiskySloupcu.Size = new System.Drawing.Size(112, 24);
            this.btnPopiskySloupcu.TabIndex = 3;
            this.btnPopiskySloupcu.Text = "Popisky sloupců";
            this.btnPopiskySloupcu.Visible = false;
            this.btnPopiskySloupcu.Enabled = false; 
            this.btnPopiskySloupcu.Click += new System.EventHandler(this.btnPopiskySloupcu_Click);
            // 
            // AvSeznamSCudly
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[]
                                       {
                                           this.btnPopiskySloupcu,
                                           this.AvROGrid1,
                                           this.avFilterTabPage1
                                       });
            this.Name = "AvSeznamSCudly";
            this.Size = new System.Drawing.Size(370, 288);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Button that opens the caption dialog. After construction,
        /// nastavBtnPopiskySloupcuEnabledVeVlakne sets its Enabled and Visible state, and
        /// FilterTabPageVisible shifts its position.
        /// </summary>
        Basic.AvButton btnPopiskySloupcu;

        /// <summary>
        /// Zafixuje sloupec v gridu.
        /// </summary>
        public void FixColumn(string column, FixedStyle fstyle)
        {
            AvROGrid1.FixColumn(column, fstyle);
        }

        /// <summary>
        /// Zafixuje sloupce v gridu.
        /// </summary>
        public void FixColumns(string[] columns, FixedStyle[] fstyles)
        {
            AvROGrid1.FixColumns(columns, fstyles);
        }

        /// <summary>
        /// The getter returns an empty string once the grid has been released by OdstranSiObjekty.
        /// The setter writes both the grid caption and the base Text, and it needs the grid to
        /// exist.
        /// </summary>
        public override string Text
        {
            get
            {
                string text = "";
                if (AvROGrid1 != null)
                    text = AvROGrid1.Text;
                return text;
            }
            set
            {
                AvROGrid1.Text = value;
                base.Text = value;
            }
        }

        /// <summary>
        /// Declared with new, so it hides Control.Focus instead of overriding it. Calls made
        /// through a Control reference reach the base method and focus the user control itself, not
        /// the grid.
        /// </summary>
        public new void Focus()
        {
            AvROGrid1.Focus();
            // ActiveControl is set as well, so the container treats the grid as its focused child.
            this.ActiveControl = AvROGrid1; 
        }

        public void ZrusZebru()
        {
            if (AvROGrid1 != null)
                AvROGrid1.ZrusZebru();
        }

        /// <summary>
        /// -1 means no current row: InitializeComponent starts the grid with it, and
        /// refreshDatasetThread and RefreshRow test for it after reselecting rows.
        /// </summary>
        public int CurrentRowNumber
        {
            get { return AvROGrid1.CurrentRowNumber; }
            set { AvROGrid1.CurrentRowNumber = value; }
        }

        public DataRow CurrentDataRow
        {
            get { return AvROGrid1.CurrentDataRow; }
        }

        /// <summary>
        /// Both the tab property used by the expand and collapse helpers and the Count property
        /// read the table through this method.
        /// </summary>
        public DataTable GetDataTable()
        {
            return AvROGrid1.GetDataTable();
        }

        public void UnselectRow(int rowHandle)
        {
            AvROGrid1.UnselectRow(rowHandle);
        }

        /// <summary>
        /// Returns the position of the selected row or -1. refreshDatasetThread and RefreshRow rely
        /// on the -1 result to choose fallback rows.
        /// </summary>
        public int SelectRows(string sColumn, string sValue)
        {
            return AvROGrid1.SelectRows(sColumn, sValue);
        }

        public void SelectRows(string sColumn, string[] sValues)
        {
            AvROGrid1.SelectRows(sColumn, sValues);
        }

        public void SelectRows(int[] radky)
        {
            AvROGrid1.SelectRows(radky);
        }

        public int[] GetSelectedRowsNumbers()
        {
            return AvROGrid1.GetSelectedRowsNumbers();
        }

        public string[,] GetGridColumns()
        {
            return AvROGrid1.GetGridColumns();
        }

        public string[] GetSummaryItem()
        {
            return AvROGrid1.GetSummaryItem();
        }

        public string GetFilter()
        {
            return AvROGrid1.GetFilter();
        }

        public string GetSort()
        {
            return AvROGrid1.GetSort();
        }

        public string SqlPanelText
        {
            get { return AvROGrid1.SqlPanelText; }
            set { AvROGrid1.SqlPanelText = value; }
        }

        public override void Refresh()
        {
            base.Refresh();
            AvROGrid1.Refresh();
        }

        /// <summary>
        /// The parameterless form passes false for odeberZdroj. Every BeginUpdate call here should
        /// be paired with EndUpdate, as the expand, collapse and refresh helpers do.
        /// </summary>
        public void BeginUpdate()
        {
            AvROGrid1.BeginUpdate(false);
        }

        public void BeginUpdate(bool odeberZdroj)
        {
            AvROGrid1.BeginUpdate(odeberZdroj);
        }

        public void EndUpdate()
        {
            AvROGrid1.EndUpdate();
        }

        public DataRow[] GetSelectedRowsSpojeneSGridem()
        {
            return AvROGrid1.GetSelectedRowsSpojeneSGridem();
        }

        public void SetColumnNumericFormat(string nazevSloupce, int pocetDesetin)
        {
            AvROGrid1.SetColumnNumericFormat(nazevSloupce, pocetDesetin);
        }

        public void SetColumnsNumericFormat(string[] nazvySloupcu, int pocetDesetin)
        {
            AvROGrid1.SetColumnsNumericFormat(nazvySloupcu, pocetDesetin);
        }

        public void SetSortOrder(string[] columns, ColumnSortOrder[] order)
        {
            AvROGrid1.SetSortOrder(columns, order);
        }

        public void SetDataTable(DataTable sourceTable)
        {
            AvROGrid1.SetDataTable(sourceTable);
        }

        public void SetDataTable(DataTable sourceTable, bool createColumns)
        {
            AvROGrid1.SetDataTable(sourceTable, createColumns);
        }

        public void SetDataTable(DataView sourceView, bool createColumns)
        {
            AvROGrid1.SetDataTable(sourceView, createColumns);
        }

        public void UpravSloupce()
        {
            AvROGrid1.UpravSloupce();
        }

        public DataTable GetFilteredRows()
        {
            return AvROGrid1.GetFilteredRows();
        }

        public string[,] GetColumnMapping()
        {
            return AvROGrid1.GetColumnMapping();
        }

        public void DruhyRefreshKvuliSumamPodruhe()
        {
            AvROGrid1.druhyRefreshKvuliSumamPodruhe();
        }

        public void StopniTimerOdeberEvent()
        {
            AvROGrid1.StopniTimerOdeberEvent();
        }

        #region rozbalovani

        /// <summary>
        /// Upraví seznam pro rozbalování a sbalování položek.
        /// </summary>
        /// <param name="nacistRozbalene">Při true se zobrazí sbalené položky.</param>
        public void UpravSeProRozbalSbal(bool nacistRozbalene)
        {
            // Turns on expand and collapse mode with an empty backup table and filters the grid on
            // the Visible column. With nacistRozbalene true the filter is Visible = 0, otherwise
            // Visible = 1.
            SeznamSCudlyProRozpad = true;
            roRozbalenePolozky = new Hashtable();
            AvROGrid1.FiltrujSe("Visible = " + (nacistRozbalene ? 0 : 1));
        }

        /// <summary>
        /// Upraví seznam pro rozpad podle zadaného sloupce.
        /// </summary>
        /// <param name="sloupecId">Sloupec s identifikátorem položky.</param>
        public virtual void UpravSeProRozpad(string sloupecId)
        {
            // The same column becomes both the grid's row identifier and the key for finding
            // descendants, so jePodrizena compares prefixes of its values.
            AvROGrid1.IDIdentifier = sloupecId;
            sloupecProPodrizeneRozbalovani = sloupecId;
            SeznamSCudlyProRozpad = true;
            roRozbalenePolozky = new Hashtable();
            // setFiltrProRozpad keeps only rows with Visible = 1. Requery and the synchronous
            // RefreshDataset apply it again after each reload, and overrides can supply a
            // different filter.
            setFiltrProRozpad();
            // Grid filtering, the filter tab strip and the grid's filter panel are all switched
            // off while the grid's own filter holds the Visible condition.
            FilterEnabled = false;
            FilterTabPageVisible = false;
            AvROGrid1.ShowFilterPanel = false;
        }

        protected virtual void setFiltrProRozpad()
        {
            AvROGrid1.FiltrujSe("Visible = 1");
        }

        /// <summary>
        /// Fetches the grid's current table on every access, so after a reload the helpers work on
        /// the new rows.
        /// </summary>
        protected DataTable tab
        {
            get { return AvROGrid1.GetDataTable(); }
        }

        private string getSynthFromDR
        {
            get { return AvROGrid1.CurrentDataRow["synth"].ToString(); }
        }

        /// <summary>
        /// Returns -1 when there is no current row. Otherwise the row's uroven is converted with
        /// Convert.ToInt16, so a value outside the Int16 range throws OverflowException.
        /// </summary>
        protected int getUrovenFromDR
        {
            get
            {
                int uroven = -1;
                if (AvROGrid1.CurrentDataRow != null)
                    uroven = Convert.ToInt16(AvROGrid1.CurrentDataRow["uroven"]);
                return uroven;
            }
        }

        /// <summary>
        /// Returns null when there is no current row, and every expand and collapse helper treats a
        /// null key as nothing to do.
        /// </summary>
        private string getCisloUctuFromDR
        {
            get
            {
                return AvROGrid1.CurrentDataRow == null ? null : AvROGrid1.CurrentDataRow[sloupecProPodrizeneRozbalovani].ToString();
            }
        }

        /// <summary>
        /// A row counts as a descendant when its key starts with cisloUctu and its first three
        /// characters match. Example: cisloUctu 311 matches row keys 3111 and 31120 but not 3211.
        /// Row keys shorter than cisloUctu, or either key shorter than three characters, make
        /// Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private bool jePodrizena(DataRow radek, string cisloUctu)
        {
            string hodnota = radek[sloupecProPodrizeneRozbalovani].ToString();
            return hodnota.Substring(0, 3) == cisloUctu.Substring(0, 3) &&
                   hodnota.Substring(0, cisloUctu.Length) == cisloUctu;
        }

        /// <summary>
        /// Shows only direct children. uroven is raised by one, so only rows exactly one level
        /// deeper whose key descends from cisloUctu get Visible = 1. Example: a current row at
        /// level 1 with key 311 reveals level-2 rows 3111 and 3112, while level-3 row 31111 stays
        /// hidden.
        /// </summary>
        protected virtual void rozbal(string cisloUctu, int uroven)
        {
            if (cisloUctu != null)
            {
                uroven++;
                // BeginUpdate and EndUpdate bracket the row edits. RefreshDataSource is then
                // called so the grid picks up the changed Visible values.
                AvROGrid1.BeginUpdate();
                foreach (DataRow radek in tab.Rows)
                {
                    if (Convert.ToInt16(radek["uroven"]) == uroven && jePodrizena(radek, cisloUctu))
                        radek["Visible"] = 1;
                }
                AvROGrid1.EndUpdate();
                AvROGrid1.RefreshDataSource();
            }
        }

        /// <summary>
        /// Unlike rozbal, this hides descendants at every deeper level (&gt;=). A later rozbal on
        /// the same row therefore reveals only the direct children, not grandchildren that were
        /// expanded before.
        /// </summary>
        protected virtual void sbal(string cisloUctu, int uroven)
        {
            if (cisloUctu != null)
            {
                uroven++;
                AvROGrid1.BeginUpdate();
                foreach (DataRow radek in tab.Rows)
                {
                    if (Convert.ToInt16(radek["uroven"]) >= uroven && jePodrizena(radek, cisloUctu))
                        radek["Visible"] = 0;
                }
                AvROGrid1.EndUpdate();
                AvROGrid1.RefreshDataSource();
            }
        }

        /// <summary>
        /// Reveals descendants at every deeper level, not only direct children, by using &gt;=
        /// where rozbal uses ==.
        /// </summary>
        protected virtual void rozbalVse(string cisloUctu, int uroven)
        {
            if (cisloUctu != null)
            {
                uroven++;
                AvROGrid1.BeginUpdate();
                foreach (DataRow radek in tab.Rows)
                {
                    if (Convert.ToInt16(radek["uroven"]) >= uroven && jePodrizena(radek, cisloUctu))
                        radek["Visible"] = 1;
                }
                AvROGrid1.EndUpdate();
                AvROGrid1.RefreshDataSource();
            }
        }

        /// <summary>
        /// Uses the same condition as sbal: every descendant deeper than the given level gets
        /// Visible = 0.
        /// </summary>
        protected virtual void sbalVse(string cisloUctu, int uroven)
        {
            if (cisloUctu != null)
            {
                uroven++;
                AvROGrid1.BeginUpdate();
                foreach (DataRow radek in tab.Rows)
                {
                    if (Convert.ToInt16(radek["uroven"]) >= uroven && jePodrizena(radek, cisloUctu))
                        radek["Visible"] = 0;
                }
                AvROGrid1.EndUpdate();
                AvROGrid1.RefreshDataSource();
            }
        }

        /// <summary>
        /// Sets Visible = 1 on every row of the table, regardless of current row or level.
        /// </summary>
        public void RozbalUplneVse()
        {
            AvROGrid1.BeginUpdate();
            foreach (DataRow radek in tab.Rows)
                radek["Visible"] = 1;
            AvROGrid1.EndUpdate();
            AvROGrid1.RefreshDataSource();
        }

        /// <summary>
        /// Hides every row whose uroven is not 0, leaving only the top-level rows. It converts with
        /// Convert.ToInt32, while the per-row helpers use ToInt16.
        /// </summary>
        public void SbalUplneVse()
        {
            AvROGrid1.BeginUpdate();
            foreach (DataRow radek in tab.Rows)
                if (Convert.ToInt32(radek["uroven"]) != 0)
                    radek["Visible"] = 0;
            AvROGrid1.EndUpdate();
            AvROGrid1.RefreshDataSource();
        }

        /// <summary>
        /// Each of these public variants reads the current row's key and level and hands them to
        /// the matching protected helper. Without a current row the key is null and nothing
        /// changes.
        /// </summary>
        public virtual void RozbalVse()
        {
            rozbalVse(getCisloUctuFromDR, getUrovenFromDR);
        }

        public virtual void SbalVse()
        {
            sbalVse(getCisloUctuFromDR, getUrovenFromDR);
        }

        public virtual void Rozbal()
        {
            rozbal(getCisloUctuFromDR, getUrovenFromDR);
        }

        public virtual void Sbal()
        {
            sbal(getCisloUctuFromDR, getUrovenFromDR);
        }

        /// <summary>
        /// Chooses by the current row's own Visible value: true (non-zero) collapses everything
        /// below it, otherwise everything below it is expanded. Nothing happens without a current
        /// row.
        /// </summary>
        public void RozbalSbalVse()
        {
            DataRow radek = AvROGrid1.CurrentDataRow;
            if (radek != null)
            {
                if (Convert.ToBoolean(radek["Visible"]))
                    SbalVse();
                else
                    RozbalVse();
            }
        }

        /// <summary>
        /// Uses the same test as RozbalSbalVse but acts on the whole list: a visible current row
        /// collapses all non-top-level rows, an invisible one expands all rows.
        /// </summary>
        public void RozbalSbalUplneVse()
        {
            DataRow radek = AvROGrid1.CurrentDataRow;
            if (radek != null)
            {
                if (Convert.ToBoolean(radek["Visible"]))
                    SbalUplneVse();
                else
                    RozbalUplneVse();
            }
        }

        /// <summary>
        /// Before a reload, records the key of every row with Visible true and the key of the
        /// current row. Hashtable.Add throws ArgumentException on a duplicate key, so key values
        /// must be unique among visible rows. The method runs only when SeznamSCudlyProRozpad is
        /// set, and the two Uprav methods create the Hashtable when they set that flag.
        /// </summary>
        private void provedZalohuRozbalenychPolozek()
        {
            roRozbalenePolozky.Clear();
            if (AvROGrid1.CurrentDataRow != null)
                lastValueOfSloupecProPodrizeneRozbalovani = AvROGrid1.CurrentDataRow[sloupecProPodrizeneRozbalovani].ToString();
            else
                lastValueOfSloupecProPodrizeneRozbalovani = "";
            foreach (DataRow radek in tab.Rows)
            {
                if (Convert.ToBoolean(radek["Visible"]))
                    roRozbalenePolozky.Add(radek[sloupecProPodrizeneRozbalovani], true);
            }
        }

        /// <summary>
        /// Restoring means marking the recorded keys visible. Rows not in the backup keep whatever
        /// Visible value the newly loaded data brings.
        /// </summary>
        private void provedObnovuRozbalenychPolozek()
        {
            OznacZaznamyVisible();
        }

        /// <summary>
        /// Lookup uses the boxed cell value, so the key column must keep the same CLR type across
        /// reloads; for example, a boxed Int32 does not match a boxed Int64 with the same number.
        /// </summary>
        protected virtual void OznacZaznamyVisible()
        {
            foreach (DataRow radek in tab.Rows)
            {
                if (roRozbalenePolozky.ContainsKey(radek[sloupecProPodrizeneRozbalovani]))
                    radek["Visible"] = 1;
            }
        }

        #endregion rozbalovani

        /// <summary>
        /// Name of the column whose value identifies a row. FirstSynchronize, refreshDatasetThread
        /// and RefreshRow use it to find the current row again and to synchronize it.
        /// </summary>
        public string IDIdentifier
        {
            get { return AvROGrid1.IDIdentifier; }
            set { AvROGrid1.IDIdentifier = value; }
        }

        public void NastavViditelnostSumBaru(bool takJak)
        {
            AvROGrid1.NastavViditelnostSumBaru(takJak);
        }

        /// <summary>
        /// Set this before a load to have GetTable call LoadTable with the key; leave it null to
        /// load the whole source.
        /// </summary>
        public string LoadKeyValue
        {
            get { return loadkeyvalue; }
            set { loadkeyvalue = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FocusedColumnName
        {
            get { return AvROGrid1.FocusedColumnName; }
            set { AvROGrid1.FocusedColumnName = value; }
        }

        public object FocusedValue
        {
            get { return AvROGrid1.FocusedValue; }
        }

        private void AvTrace_ZmenaUserTypeEvent_AvSeznamSCudly(object sender, EventArgs e)
        {
            nastavBtnPopiskySloupcuEnabled();
        }

        /// <summary>
        /// Caller's permission flag for the caption button. It is only one of the conditions
        /// checked in nastavBtnPopiskySloupcuEnabledVeVlakne.
        /// </summary>
        private bool btnPopiskySloupcuEnabled = true;
        /// <summary>
        /// Povolení tlačítka pro zobrazení dialogu pro úpravu názvů sloupců.
        /// </summary>
        public bool BtnPopiskySloupcuEnabled
        {
            get
            {
                return btnPopiskySloupcuEnabled;
            }
            set
            {
                // The stored flag ends up equal to value. The button is shown only when the user
                // type, column mapping, caption key and XML-caption conditions also hold.
                bool nevypnout = value; 
                if (value == true && AvROGrid1.GetColumnMapping() != null && this.GuidProText != null && this.GuidProText != "")
                    nevypnout = true;
                
                btnPopiskySloupcuEnabled = nevypnout;
                nastavBtnPopiskySloupcuEnabled(); 
            }

        }

        /// <summary>
        ///  Smaže uložené nastavení seznamu a znovu načte data.
        /// </summary>
        public void SmazNastaveniZXml()
        {
            // After the stored grid settings under GuidForXML are deleted, data is reloaded in the
            // mode of the last load: threaded while veVlakne is still set from a threaded load,
            // otherwise synchronous.
            AvROGrid1.SmazNastaveniZXml(GuidForXML);

            if (veVlakne)
                RequeryVeVlakne();
            else
                Requery();
        }

        /// <summary>
        /// Captions that an outside caller last passed to ColumnMapping. The caption dialog
        /// compares its result against them to detect a return to the defaults.
        /// </summary>
        private string[] puvodniPublicNames;
        /// <summary>
        /// Set around internal ColumnMapping calls, so applying stored or user-edited captions does
        /// not overwrite puvodniPublicNames.
        /// </summary>
        private bool vkladamJaZevnitr = false;

        /// <summary>
        /// Dialog pro popisky sloupců.
        /// </summary>
        private void btnPopiskySloupcu_Click(object sender, EventArgs e)
        {
            // Ignored after OdstranSiObjekty. Otherwise it opens the caption dialog and saves,
            // deletes or applies captions depending on what the user entered.
            if (!odstranSiObjektyVolano)
            {
                try
                {
                    frmPopiskySloupcu popisy = new frmPopiskySloupcu();

                    // Each row of the mapping is split by column: index 0 into datSetNames, index
                    // 1 into pubNames and index 2 into guidsProPravo.
                    string[,] columnMapping = AvROGrid1.GetColumnMapping();


                    if (columnMapping != null)
                    {
                        string[] datSetNames = new string[columnMapping.GetLength(0)];
                        string[] pubNames = new string[columnMapping.GetLength(0)];
                        string[] guidsProPravo = new string[columnMapping.GetLength(0)];

                        for (int i = 0; i < datSetNames.Length; i++)
                            datSetNames[i] = columnMapping[i, 0];

                        for (int i = 0; i < pubNames.Length; i++)
                            pubNames[i] = columnMapping[i, 1];

                        for (int i = 0; i < guidsProPravo.Length; i++)
                            guidsProPravo[i] = columnMapping[i, 2];

                        // The dialog receives the data names, the current captions and the
                        // captions from puvodniPublicNames.
                        popisy.VytvorTextBoxy(datSetNames, pubNames, puvodniPublicNames);

                        /** pokud kliknuli na OK */
                        if (popisy.ShowAsDialog() == DialogResult.OK)
                        {
                            string[] noveNames = popisy.NovePublicNames;
                            // Becomes true when at least one caption returned by the dialog
                            // differs from the current one.
                            bool proberSauvgard = false;
                            
                            /** hledej jestli tam je min1 odlisny */
                            int i = 0;

                            // The comparison walks pubNames and indexes noveNames in step, so
                            // noveNames must have at least as many entries, or
                            // IndexOutOfRangeException ends up in the generic catch.
                            foreach (string str in pubNames)
                            {
                                if (str != noveNames[i])
                                    proberSauvgard = true;
                                i++;
                            }

                            // Stays true only when every returned caption equals the matching
                            // entry of puvodniPublicNames. An outside ColumnMapping call must have
                            // set that array, or the foreach throws NullReferenceException into
                            // the generic catch.
                            bool sejsmePuvodni = true;

                            i = 0;
                            foreach (string str in puvodniPublicNames)
                            {
                                if (str != noveNames[i])
                                    sejsmePuvodni = false;
                                i++;
                            }

                            //- pokud uživatel zadal původní popisky
                            if (sejsmePuvodni)
                            {
                                // Returning to the original captions deletes the stored captions
                                // for this agenda, applies the originals as an internal change,
                                // rebuilds the columns and reads the saved grid settings again.
                                Utils.Texty.SmazPopiskySloupcuProAgendu(GuidProText);
                                vkladamJaZevnitr = true;
                                ColumnMapping(datSetNames, puvodniPublicNames, guidsProPravo);
                                vkladamJaZevnitr = false;

                                AvROGrid1.UpravSloupce();
                                AvROGrid1.ReadOptionFromXML(GuidForXML);
                            }

                            // New captions are saved only when something changed and the result is
                            // not the originals. Example: originals A,B, current A,X; a dialog
                            // result of A,B takes the delete branch above, while A,Y saves and
                            // applies A,Y.
                            if (proberSauvgard && !sejsmePuvodni)
                            {
                                Utils.Texty.SavePopiskySloupcu(GuidProText, datSetNames, noveNames);
                                vkladamJaZevnitr = true;
                                ColumnMapping(datSetNames, noveNames, guidsProPravo);
                                vkladamJaZevnitr = false;
                                AvROGrid1.UpravSloupce();
                                AvROGrid1.ReadOptionFromXML(GuidForXML); 
                            }
                        }
                    }
                    else
                        AvMessageBox.Show("V tomto seznamu nejsou sloupce předdefinovány,\n\rtudíž není možné měnit jejich popisky.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (IOException)
                {
                    // IOException and UnauthorizedAccessException during saving each show their
                    // own message about texty.xml. Any other exception goes to UserErrors.
                    AvMessageBox.Show("Soubor 'texty.xml' nelze zapsat: Přístup byl odepřen.\n\r\n\rOvěřte, zda disk není zaplněn nebo zda soubor není právě používán.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (UnauthorizedAccessException)
                {
                    AvMessageBox.Show("Soubor 'texty.xml' nelze zapsat: Přístup byl odepřen.\n\r\n\rOvěřte, zda disk není chráněn proti zápisu a zda máte právo pro zápis.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception exc)
                {
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                }
            }
        }

        /// <summary>
        /// Událost změny výběru řádků.
        /// </summary>
        public event EventHandlerAA SelectionChange;

        /// <summary>
        /// Pokud je grid volán a existuje, volá události pro změnu výběru řádku.
        /// </summary>
        /// <param name="Pocet">Počet vybraných řádků v gridu agendy.</param>
        public void AvROGrid1_SelectionChange(int Pocet)
        {
            // Forwards only when at least one row is selected or the grid has no current row (-1).
            // A zero count while a row is still current is not passed on.
            if (!odstranSiObjektyVolano)
                if (SelectionChange != null)
                {
                    if (Pocet > 0 || AvROGrid1.CurrentRowNumber == -1)
                    {
                        SelectionChange(Pocet);
                    }
                }
        }

        /// <summary>
        /// Owning frame. SetEnableOnMenuItem calls it whenever this list has a UID, so it must be
        /// set by then.
        /// </summary>
        private AvFramesSeznamDetail mainFrame;

        /// <summary>
        /// Reprezentuje nadřazené okno.
        /// </summary>
        public AvFramesSeznamDetail MainFrame
        {
            get { return mainFrame; }
            set { mainFrame = value; }
        }

        /// <summary>
        /// Povolí nebo zakáže položku menu v nadřazeném okně.
        /// </summary>
        /// <param name="UID">UID položky menu.</param>
        /// <param name="enable">Povolení položky menu.</param>
        public void SetEnableOnMenuItem(string UID, bool enable)
        {
            // Does nothing while this list has no UID. Otherwise both the list's UID and the item
            // UID go to the frame.
            if (this.UID != null)
                mainFrame.SetEnableOnMenuItem(this.UID, UID, enable);
        }

        /// <summary>
        /// Vlastnost, která reprezentuje jedinečné označení seznamu.
        /// </summary>
        string uid;
        public string UID
        {
            get { return uid; }
            set { uid = value; }
        }


        public event CYVETO.WinControls.Interfaces.SynchronizeDelegate SynchronizeEvent;

        /// <summary>
        /// Set once the first synchronization has fired. Until then, FirstSynchronize can run
        /// again.
        /// </summary>
        private bool probehloFirstSynchronize = false;

        /// <summary>
        /// Provedení první synchronizace.
        /// </summary>
        public void FirstSynchronize()
        {
            // Proceeds when there is no current row or the current row is not Detached. It cancels
            // a pending grid row-change request, lifts the suppression set by the PraAgenda
            // constructor and synchronizes the current row's ID. Without a current row or without
            // the ID column, suppression is still lifted but probehloFirstSynchronize stays false,
            // so a later call can still fire.
            if (!probehloFirstSynchronize)
            {
                if (AvROGrid1.CurrentDataRow == null || AvROGrid1.CurrentDataRow.RowState != DataRowState.Detached)
                {
                    AvROGrid1.zrusPozadavekNaRowChange(); 
                    string uid = null;

                    if (AvROGrid1.CurrentDataRow != null)
                        if (AvROGrid1.CurrentDataRow.Table.Columns.Contains(IDIdentifier))
                            uid = AvROGrid1.CurrentDataRow[IDIdentifier].ToString();

                    // From here on OnSynchronize delivers events, including the grid's own
                    // RowChange notifications.
                    nevyvolavejSynchroEventy = false;
                    
                    if(uid != null)
                    {
                        OnSynchronize(uid, AvROGrid1.CurrentDataRow);
                        probehloFirstSynchronize = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts true only when the PraAgenda constructor is used. FirstSynchronize and the
        /// property setter change it.
        /// </summary>
        private bool nevyvolavejSynchroEventy = false; 

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool NevyvolavejSynchroEventy
        {
            get
            {
                return nevyvolavejSynchroEventy;
            }
            set
            {
                nevyvolavejSynchroEventy = value;
            }
        }

        /// <summary>
        /// Provedení synchronizace - pokud existuje prvek pro synchronizaci nebo obsluha události, proběhne synchronizace.
        /// </summary>
        /// <param name="UID">Jedinečný identifikátor vybraného záznamu.</param>
        /// <param name="dr">Data row with selected item.</param>
        public void OnSynchronize(string UID, DataRow dr)
        {
            // Wired to the grid's RowChange and also called by FirstSynchronize and RefreshRow.
            // Nothing is sent after OdstranSiObjekty or while suppressed. The linked object is
            // notified before SynchronizeEvent subscribers.
            if (!odstranSiObjektyVolano)
            {
                if (!nevyvolavejSynchroEventy)
                {
                    if (ObjektProSynchronizaci != null)
                        ObjektProSynchronizaci.Synchronize(UID, dr);
                    if (SynchronizeEvent != null)
                        SynchronizeEvent(UID, dr);
                }
            }
        }

        private CYVETO.WinControls.Interfaces.AvISynchronize objektProSynchronizaci;

        /// <summary>
        /// Vlastnost, která reprezentuje objekt pro synchronizaci. 
        /// Jde o prvek, který má namapovanou metodu Synchronize.
        /// </summary>
        public CYVETO.WinControls.Interfaces.AvISynchronize ObjektProSynchronizaci
        {
            get { return objektProSynchronizaci; }
            set { objektProSynchronizaci = value; }
        }

        /// <summary>
        /// Data source for every load path. The load methods read its Where and AdditionalParms,
        /// and the threaded paths change and restore its PermanentConnection.
        /// </summary>
        private CYVETO.CYVETOFramework.IDataSource objektProLoad = null;

        /// <summary>
        /// Zdroj dat seznamu. Default null
        /// </summary>
        [DefaultValue(null)]
        public CYVETO.CYVETOFramework.IDataSource ObjektProLoad
        {
            get { return objektProLoad; }
            set
            {
                // Setting a source also sets the grid's GuidProPravo to the SQL object name, takes
                // that name as the settings key when none is set, and fills a missing session ID.
                // It then rewrites the memory-table description with the control's dotted parent
                // path.
                objektProLoad = value;
                if(objektProLoad != null)
                {
                    AvROGrid1.GuidProPravo = ObjektProLoad.SQLObjectName;
                    if (guidForXML == null || guidForXML.Length == 0)
                        guidForXML = ObjektProLoad.SQLObjectName;
                    if(objektProLoad.SessionId.IsNull)
                        objektProLoad.SessionId = Session.Current.ID;

                    try
                    {
                        Control rodic = this.Parent;
                        string konec = this.Name;

                        // The path is built from the innermost control outward. Example: a control
                        // named seznam inside panel1 on form1 gives form1.panel1.seznam.
                        while(rodic != null)
                        {
                            konec = rodic.Name + "." + konec;
                            rodic = rodic.Parent;
                        }

                        CYVETOFramework.KontrolaPameti.ObnovPopisVTabulce(guid, "AvSeznamSCudly | " + guidForXML + " | " + konec);
                    }
                    catch(Exception exc)
                    {
                        // Errors while describing the instance are reported only when
                        // JsemNaProseku returns true; otherwise they are dropped.
                        if(CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                            CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc);
                    }
                }
            }
        }

        /// <summary>
        /// Vrátí tabulku ze zdroje dat, případně podle klíče loadKeyVal.
        /// </summary>
        /// <param name="seznam">Zdroj dat.</param>
        /// <param name="loadKeyVal">Klíč pro načtení, může být null.</param>
        /// <returns>Načtená tabulka.</returns>
        public static DataTable GetTable(CYVETO.CYVETOFramework.IDataSource seznam, string loadKeyVal)
        {
            // Static helper shared by every load path: a non-null key loads through
            // LoadTable(key), otherwise the whole source is loaded.
            DataTable table = null;
            if(loadKeyVal != null)
                table = seznam.LoadTable(loadKeyVal);
            else
                table = seznam.LoadTable();
            return table;
        }


        private void nastavBtnPopiskySloupcuEnabled()
        {
            // Before the handle exists nothing happens. The state is recomputed on later calls,
            // for example at the start of each requeryThread. AvInvoke is used because
            // nastavProbihaNacitaniDat also calls this from the worker thread in the threaded
            // paths.
            if (this.IsHandleCreated == true)
            {
                AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(nastavBtnPopiskySloupcuEnabledVeVlakne));
            }
        }

        private void nastavBtnPopiskySloupcuEnabledVeVlakne()
        {
            try
            {
                if (btnPopiskySloupcu != null)
                {

                    // The button is shown only for Builder or BuilderPlus users, when the grid has
                    // a column mapping, GuidProText is non-empty, the permission flag is set and
                    // captions are loaded from XML. It is enabled only while no load is running.
                    if ((CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.BuilderPlus ||
                            CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Builder) &&
                        AvROGrid1 != null &&
                        AvROGrid1.GetColumnMapping() != null &&
                        this.GuidProText != null && this.GuidProText != "" &&
                        btnPopiskySloupcuEnabled && NahravatColumnMapingZXML)
                    {
                        btnPopiskySloupcu.Enabled = !probihaNacitaniDat;
                        btnPopiskySloupcu.Visible = true;

                    }
                    else
                    {
                        btnPopiskySloupcu.Enabled = false;
                        btnPopiskySloupcu.Visible = false;

                    }
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex);
            }
        }

        /// <summary>
        /// When true, every load method opens a waiting window; Builder users also see the SQL
        /// object name in its text.
        /// </summary>
        private bool nahoditWorkingOkno = false;

        /// <summary>
        /// Při spuštění metody requery se zobrazí informace o načitání dat, pokud je vlastnost nastavena na true.
        /// </summary>
        /// <remarks>
        /// Default hodnota vlastnosti je false.
        /// </remarks>
        public bool NahoditWorkingOkno
        {
            get { return nahoditWorkingOkno; }
            set { nahoditWorkingOkno = value; }
        }

        /// <summary>
        /// Background thread started by RequeryVeVlakne, RequeryVeVlakneBezCount or a threaded
        /// RefreshDataset. zlikvidujThreadRequery aborts it or releases the reference.
        /// </summary>
        private Thread threadRequery;
        /// <summary>
        /// PermanentConnection value saved before a threaded load forces it to false. Completion
        /// and error paths restore it, as do the synchronous Requery variants whenever a value has
        /// been saved (not Null).
        /// </summary>
        private CYVETO.CYVETOFramework.DBBool puvPermanentConnProVlakno = CYVETO.CYVETOFramework.DBBool.Null;
        /// <summary>
        /// Set when a background load finishes before the control has a handle;
        /// AvSeznamSCudly_HandleCreated then posts the deferred refresh.
        /// </summary>
        private bool zavolejBeginInvoke = false;
        /// <summary>
        /// True from the start of a threaded load. A normal finish leaves it set, so later
        /// RefreshDataset, SmazNastaveniZXml and timer refreshes also use a thread; only the
        /// synchronous loads and an abort clear it.
        /// </summary>
        private bool veVlakne = false;
        private DataTable tableProVlakno = null;
        /// <summary>
        /// -1 means no row limit. RequeryVeVlakne clamps anything below -1 to -1, and 0 makes
        /// requeryMaxCountThread skip the implicit selection.
        /// </summary>
        private int maxCountProVlakno = -1;
        /// <summary>
        /// Token of the latest nactiTabluVeVlakne run. A run whose token was replaced, or cleared
        /// by OdstranSiObjekty, throws InvisibleException after loading and leaves shared state
        /// untouched in its handlers.
        /// </summary>
        private string guidForThread = null;
        /// <summary>
        /// Set when a loaded Where contained OddelovacHistWheru. OdstranSiObjekty then deletes the
        /// temporary history rows on the server.
        /// </summary>
        private bool promaznoutCTempFiltrHistorie = false;

        /// <summary>
        /// Volání asynchronní metody.
        /// </summary>
        public void RequeryVeVlakne()
        {
            RequeryVeVlakne(-1);
        }

        /// <summary>
        /// Asynchronní metoda, která načítá data z datového zdroje do objektu datatable.
        /// </summary>
        /// <param name="maxCount">Maximální počet záznamů, která mají být v datové tabulce.</param>
        /// <remarks>
        /// Metoda nastaví kurzor a případně čekací okno.
        /// </remarks>
        public void RequeryVeVlakne(int maxCount)
        {
            // Falls back to a synchronous Requery when background loads are switched off through
            // AvTrace.PovolitRequeryVeVlakne or the user type is Developer.
            if (!AvTrace.PovolitRequeryVeVlakne || AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Developer)
                Requery();
            else
            {
                string guid = null;
                if (nahoditWorkingOkno)
                {
                    string text = "Právě se načítají data.";
                    if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Builder)
                        text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
                    // The waiting window's guid is kept so the finally block can close it.
                    guid = Custom.CekaciOkno.NahodOkno(text);
                }
                try
                {
                    try
                    {
                        nastavProbihaNacitaniDat(true, null);
                        // PermanentConnection is saved and forced off for as long as the
                        // background load runs; error paths and refreshniVInvoke put it back.
                        puvPermanentConnProVlakno = objektProLoad.PermanentConnection;
                        objektProLoad.PermanentConnection = false;

                        veVlakne = true;
                        // Any limit below -1 is treated as no limit.
                        if (maxCount < -1) maxCount = -1;
                        maxCountProVlakno = maxCount;

                        string puvodniWhere = objektProLoad.Where;
                        // A first pass runs requeryThread on the calling thread with the SQL
                        // condition 1=2. That pass loads no rows but applies captions and columns
                        // before the real load moves to the background. The original Where is
                        // restored even if the pass throws.
                        objektProLoad.Where = " 1=2 ";

                        CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();

                        try
                        {
                            requeryThread();
                        }
                        finally
                        {
                            objektProLoad.Where = puvodniWhere;
                        }
                        
                        CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                        // With a row limit, the thread runs requeryMaxCountThread, which counts
                        // the rows of the implicit selection first. Without one, it runs
                        // nactiTabluVeVlakne, which loads directly.
                        if (maxCountProVlakno > -1)
                            threadRequery = new Thread(new ThreadStart(requeryMaxCountThread));
                        else
                            threadRequery = new Thread(new ThreadStart(nactiTabluVeVlakne));
                        threadRequery.Start();

                        // Set as soon as the thread starts, before any rows have been bound.
                        uzProbehlRequery = true;
                    }
                    catch (Exception exc)
                    {
                        // If starting the thread fails, the connection setting and loading state
                        // are restored and the error is reported. The exception does not reach the
                        // caller.
                        if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                        nastavProbihaNacitaniDat(false, null);

                        CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                    }
                }
                finally
                {
                    // The waiting window closes once the thread has started, not when loading
                    // ends.
                    Custom.CekaciOkno.ShodOkno(guid);
                }
            }
        }

        /// <summary>
        /// While true, nastavProbihaNacitaniDat ignores every automatic call, so an internal load
        /// finishing does not clear a loading indication that was switched on manually.
        /// </summary>
        bool zapnutoRucne = false;

        /// <summary>
        /// Ručně nastaví stav probíhajícího načítání.
        /// </summary>
        public void NastavRucneProbihaNacitaniDat(bool probiha,string text)
        {
            // The flag is cleared first so this manual call itself takes effect. It is then set to
            // probiha, so only a later manual false releases the lock.
            zapnutoRucne = false;
            nastavProbihaNacitaniDat(probiha, text);
            zapnutoRucne = probiha;
        }
        public event ProbihaNacitaniDatDelegate ProbihaNacitaniDatEvent;

        bool probihaNacitaniDat = false;

        /// <summary>
        /// Central switch for the loading state. It updates the flag, sets the AppStarting cursor
        /// while loading, refreshes the caption button, disables the filter tab strip and raises
        /// ProbihaNacitaniDatEvent with the list UID. Starting a load also clears
        /// zavolejBeginInvoke, so a refresh deferred by an earlier load is dropped.
        /// </summary>
        private void nastavProbihaNacitaniDat(bool probiha, string text)
        {
            try
            {
                if (!zapnutoRucne)
                {
                    if (probiha)
                        zavolejBeginInvoke = false;
                    probihaNacitaniDat = probiha;
                    if (probiha)
                        nahodHodiny(Cursors.AppStarting);
                    else
                        shodHodiny();
                    nastavBtnPopiskySloupcuEnabled();
                    avFilterTabPage1.Enabled = !probiha;
                    if (ProbihaNacitaniDatEvent != null)
                        ProbihaNacitaniDatEvent(uid, probiha, text);
                }
            }
            catch (Exception ex)
            {
                // Errors in the state update are reported and not rethrown, because this runs
                // inside finally blocks and thread handlers.
                CYVETOErrors.UserErrors(ex);
            }
 
        }

        /// <summary>
        /// Značí, že probíhá načítaní dat v seznamu.
        /// </summary>
        public bool ProbihaNacitaniDat
        {
            get { return probihaNacitaniDat; }
        }

        /// <summary>
        /// Načtení tabulky ze zdroje dat ve vlákně a předání zobrazení do vlákna formuláře.
        /// </summary>
        private void nactiTabluVeVlakne()
        {
            // Runs on the worker thread, or directly from requeryMaxCountThread and
            // requeryBezCountThread. It fetches the table and then hands binding over to the UI
            // thread.
            if (!odstranSiObjektyVolano)
            {
                // Each run gets a new token. A later run overwrites it, so this run can recognize
                // that its result is stale.
                string pomGuid = Guid.NewGuid().ToString().ToLower();
                guidForThread = pomGuid;
                try
                {
                    CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();

                    if (!odstranSiObjektyVolano)
                        tableProVlakno = GetTable(objektProLoad, loadkeyvalue);

                    // The load may take long. If another run or OdstranSiObjekty changed the token
                    // meanwhile, this result is dropped through InvisibleException.
                    if (guidForThread != pomGuid)
                        throw new InvisibleException();

                    // With a handle, the grid refresh is posted to the UI thread. Without one, it
                    // is deferred to AvSeznamSCudly_HandleCreated.
                    if (veVlakne && !odstranSiObjektyVolano)
                    {
                        if (hasHandle)
                        {
                            zavolejBeginInvoke = false;
                            BeginInvoke(new EventHandler(refreshniVInvoke));
                        }
                        else
                        {
                            // zavolá se v metode AvSeznamSCudly_HandleCreated
                            zavolejBeginInvoke = true;
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    // Only the current run restores the connection setting and ends the loading
                    // state; a stale run leaves them alone for the newer run.
                    if (guidForThread == pomGuid)
                    {
                        if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                        nastavProbihaNacitaniDat(false, null);
                    }
                }
                catch (ThreadAbortException)
                {
                    // Abort is raised by zlikvidujThreadRequery during Dispose or
                    // OdstranSiObjekty. SharedFramework.ResetAbort is called before cleanup.
                    CYVETO.Sys.SharedFramework.ResetAbort();
                    if (guidForThread == pomGuid)
                    {
                        if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                        nastavProbihaNacitaniDat(false, null);
                    }
                }
                catch (Exception exc)
                {
                    // Other errors, including the stale-run InvisibleException, are reported only
                    // when this run is still current.
                    if (guidForThread == pomGuid)
                    {
                        if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                        nastavProbihaNacitaniDat(false, null);
                        CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc);
                    }
                }
            }
        }

        private void AvTreeViewSCudly_HandleDestroyed(object sender, EventArgs e)
        {
            // Later background loads will defer their refresh until a new handle is created.
            hasHandle = false;
        }

        /// <summary>
        /// Po vytvoření handle se zkontroluje, zda je vlastnost zavolejBeginInvoke true.
        /// Pokud ano, zobrazí se data načtená ve vlákně.
        /// </summary>
        private void AvSeznamSCudly_HandleCreated(object sender, EventArgs e)
        {
            if (!odstranSiObjektyVolano)
            {
                // A refresh deferred by a background load that finished before the handle existed
                // is posted now.
                hasHandle = true;
                if (zavolejBeginInvoke)
                    BeginInvoke(new EventHandler(refreshniVInvoke));
            }
        }

        /// <summary>
        /// Zobrazení dat načtených ve vlákně a ukončení načítání.
        /// </summary>
        private void refreshniVInvoke(object sender, EventArgs e)
        {
            // Runs on the UI thread. It binds tableProVlakno through refreshDatasetThread only
            // while veVlakne is still set. In every case it restores PermanentConnection, ends the
            // loading state and releases the finished thread.
            if (!odstranSiObjektyVolano)
            {
                try
                {
                    try
                    {
                        if (veVlakne)
                            refreshDatasetThread();
                    }
                    catch (Exception exc)
                    {
                        CYVETOErrors.UserErrors(exc);
                    }
                }
                finally
                {
                    if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                    nastavProbihaNacitaniDat(false, null);
                    
                    // With false, the thread reference is released only if the thread has already
                    // ended. tableProVlakno and maxCountProVlakno are reset either way.
                    zlikvidujThreadRequery(false);
                }
            }
        }

        /// <summary>
        /// Ukončení vlákna, které je spuštěno metodou RequeryVeVlakne.
        /// </summary>
        /// <param name="abort">Pokud je nastaveno na true, vlákno je ukončeno vždy. 
        /// V opačném případě jen tehdy, když již doběhlo.
        /// </param>
        private void zlikvidujThreadRequery(bool abort)
        {
            // abort true is used by Dispose and OdstranSiObjekty: it clears veVlakne and always
            // aborts. With abort false, only a thread that has already ended is released.
            try
            {
                if (abort) veVlakne = false;
                tableProVlakno = null;
                maxCountProVlakno = -1;
                if (threadRequery != null)
                {
                    if (abort || !threadRequery.IsAlive)
                    {
                        //pokud zabijeme thread musime zabit i proces na SQL serveru
                        if (abort)
                        {
                            // Aborting also ends this session's select on the server, using the
                            // procedure name dsp_ plus the SQL object name plus _select and a user
                            // text such as [login] plus the employee name.
                            try
                            {
                                if (objektProLoad != null && objektProLoad.SQLObjectName != null && objektProLoad.SQLObjectName != "")
                                {
                                    string pomUserText = "";
                                    if (!CYVETO.CYVETOFramework.Session.Current.LoginName.IsNull)
                                        pomUserText += "[" + CYVETO.CYVETOFramework.Session.Current.LoginName.ToString() + "] ";
                                    if (!CYVETO.CYVETOFramework.Session.Current.JmenoZamestnance.IsNull)
                                        pomUserText += CYVETO.CYVETOFramework.Session.Current.JmenoZamestnance.ToString();

                                    
                                    CYVETO.CYVETOFramework.cBaseDataCommunication.UkonciSQLProcesZaSessionID("dsp_" + objektProLoad.SQLObjectName + "_select", CYVETO.CYVETOFramework.Session.Current.ID, pomUserText);
                                }
                            }
                            catch (Exception e1)
                            {
                                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e1);
                            }
                        }
                        // DoEvents runs before the thread's Abort call and the release of its
                        // reference.
                        Utils.Utils.AvApplicationDoEvents();
                        threadRequery.Abort();
                        threadRequery = null;
                    }
                }
            }
            catch (Exception exc)
            {
                // Failures here are reported only to developers, so teardown is not interrupted.
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(exc);
            }
        }
		
        public void OdstranSeZPameti()
        {
            CYVETO.CYVETOFramework.KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(this);
        }

        /// <summary>
        /// Set by OdstranSiObjekty and never reset in this class. Event handlers and thread
        /// callbacks check it and return early.
        /// </summary>
        bool odstranSiObjektyVolano = false;

        /// <summary>
        /// Uvolní navázané objekty, události a vlákna.
        /// </summary>
        public void OdstranSiObjekty()
        {
            // The flag is set first, so handlers that still fire during teardown return at once.
            odstranSiObjektyVolano = true;
            try
            {
                // Removing with a new delegate works because delegates compare equal by target and
                // method.
                this.HandleCreated -= new EventHandler(AvSeznamSCudly_HandleCreated);
                this.HandleDestroyed -= new EventHandler(AvTreeViewSCudly_HandleDestroyed);
            }
            catch (Exception exc)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(exc);
            }

            // Clearing the token makes a load thread that is still running treat its result as
            // stale.
            guidForThread = null;

            if (promaznoutCTempFiltrHistorie)
            {
                try
                {
                    // The temporary history rows stored under this instance's guid are deleted on
                    // the server through cTempFiltrHistorieDelete.
                    CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(guid, "cTempFiltrHistorieDelete", Session.Current.ID);
                    promaznoutCTempFiltrHistorie = false;
                }
                catch (Exception exc)
                {
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(exc);
                }
            }

            try
            {
                if (seznamyObjectProVyber != null)
                {
                    // Each sub-list wrapper is torn down and its slot cleared.
                    for (int i = 0; i < seznamyObjectProVyber.Length; i++)
                        if (seznamyObjectProVyber[i] != null)
                        {
                            seznamyObjectProVyber[i].OdstranSiObjekty();
                            seznamyObjectProVyber[i] = null;
                        }
                }
            }
            catch (Exception exc)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(exc);
            }


            try
            {
                // A table fetched by a background load but not yet bound is disposed.
                if (tableProVlakno != null)
                {
                    tableProVlakno.Dispose();
                    tableProVlakno = null;
                }
                if (AvROGrid1 != null)
                {
                    // The grid's events are unhooked before the grid is torn down, so no handler
                    // here runs on a half-released grid.
                    AvROGrid1.SelectionChange -= new CYVETO.WinControls.Custom.AvROGrid.EventHandlerA(this.AvROGrid1_SelectionChange);
                    AvROGrid1.RowChange -= new CYVETO.WinControls.Custom.AvROGrid.EventHandlerUID(this.OnSynchronize);
                    AvROGrid1.DoubleClick -= new EventHandler(AvROGrid1_DoubleClick);
                    btnPopiskySloupcu.Click -= new System.EventHandler(this.btnPopiskySloupcu_Click);

                    // The grid is torn down only if that has not happened already, then dropped.
                    // Members that forward to AvROGrid1 fail from here on.
                    if (!AvROGrid1.OdstranSiObjektyVolano)
                        AvROGrid1.OdstranSiObjekty();
                    AvROGrid1 = null;
                }
                ObjektProSynchronizaci = null;
                // The refresh timer is stopped and unhooked, so its RefreshDataset call cannot run
                // against the released grid.
                if (tajmr != null)
                {
                    tajmr.Interval = 1000000;
                    tajmr.Stop();
                    tajmr.Tick -= new EventHandler(timerTick);
                    tajmr = null;
                }
            }
            catch (Exception exc)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(exc);
            }

            // The load thread is aborted only after the token is cleared and the grid is gone.
            zlikvidujThreadRequery(true);
			
            try
            {
                avFilterTabPage1.SeznamSCudly = null;
            }
            catch (Exception exc)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(exc);
            }
            
            try
            {
                // Breaks the context menu's link back to the agenda and empties it; errors here
                // are ignored.
                if (ContextMenuStrip != null)
                {
                    if (ContextMenuStrip is GridContextMenu)
                        ((GridContextMenu)ContextMenuStrip).Agenda = null;

                    ContextMenuStrip.Items.Clear();
                    ContextMenuStrip = null;
                }
            }
            catch
            {}
        }

        public bool OdstranSiObjektyVolano
        {
            get
            {
                return odstranSiObjektyVolano;
            }
        }

        /// <summary>
        /// Načítaní dat datové tabulky.
        /// </summary>
        /// <remarks>
        /// Metoda nastaví kurzor a případně čekací okno.
        /// </remarks>
        public void Requery()
        {
            // Synchronous full load on the calling thread. It turns the loading state on, restores
            // a saved PermanentConnection value and backs up the expansion state. It then runs
            // requeryThread and restores expansion and selection afterwards.
            string guid = null;
            if (nahoditWorkingOkno)
            {
                string text = "Právě se načítají data.";
                if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Builder)
                    text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
                guid = Custom.CekaciOkno.NahodOkno(text);
            }
            try
            {
                nastavProbihaNacitaniDat(true, null);
                // A value saved by an earlier threaded load is written back, so the synchronous
                // load uses the source's original connection setting.
                if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();

                // Clearing veVlakne makes later RefreshDataset, SmazNastaveniZXml and timer
                // refreshes run synchronously as well.
                veVlakne = false;
                maxCountProVlakno = -1;

                if (SeznamSCudlyProRozpad)
                    provedZalohuRozbalenychPolozek();

                requeryThread();

                if (SeznamSCudlyProRozpad)
                {
                    // The order matters: rows are first marked visible, then the Visible filter is
                    // applied again, and finally the previously current row is selected by its
                    // key.
                    provedObnovuRozbalenychPolozek();
                    setFiltrProRozpad();
                    AvROGrid1.SelectRows(sloupecProPodrizeneRozbalovani, lastValueOfSloupecProPodrizeneRozbalovani);
                }
            }
            finally
            {
                nastavProbihaNacitaniDat(false, null);
                Custom.CekaciOkno.ShodOkno(guid);
            }
        }

        /// <summary>
        /// Načtení popisků sloupců a dat do gridu.
        /// </summary>
        private void requeryThread()
        {
            // Despite its name, this runs on the calling thread. It applies stored column
            // captions, fetches the table, binds it and makes the first row current.
            DateTime pomCas1 = DateTime.Now;
            AvTrace.WriteToTrace("Begin Requery, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());           
            CYVETO.Sys.AvTrace.WriteToTrace("Begin nacitani popisku z XML=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());            
            nastavBtnPopiskySloupcuEnabled();

            // Stored captions are applied only when XML captions are enabled and both a mapping
            // and a caption key exist. When XML captions are disabled, the caption button is
            // switched off through its property.
            if (nahravatColumnMapingZXML)
            {
                try
                {
                    string[,] columnMapping = AvROGrid1.GetColumnMapping();

                    if (columnMapping != null && this.GuidProText != null && this.GuidProText != "")
                    {
                        string[] datSetNames = new string[columnMapping.GetLength(0)];
                        string[] pubNames = new string[columnMapping.GetLength(0)];
                        string[] guidsProPravo = new string[columnMapping.GetLength(0)];

                        for (int i = 0; i < datSetNames.Length; i++)
                            datSetNames[i] = columnMapping[i, 0];

                        for (int i = 0; i < pubNames.Length; i++)
                            pubNames[i] = columnMapping[i, 1];

                        for (int i = 0; i < guidsProPravo.Length; i++)
                            guidsProPravo[i] = columnMapping[i, 2];

                        // The captions in pubNames are applied only when VratPopiskySloupcu
                        // returns true. They are applied as an internal change, so
                        // puvodniPublicNames keeps the code-set originals.
                        if (Utils.Texty.VratPopiskySloupcu(GuidProText, datSetNames, pubNames))
                        {
                            vkladamJaZevnitr = true;
                            ColumnMapping(datSetNames, pubNames, guidsProPravo);
                            vkladamJaZevnitr = false;
                        }
                    }
                }
                catch (IOException)
                {
                    AvMessageBox.Show("Soubor 'texty.xml' nelze stáhnout ze serveru: Přístup byl odepřen.\n\r\n\rOvěřte, zda disk není zaplněn nebo zda soubor není právě používán.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (UnauthorizedAccessException)
                {
                    AvMessageBox.Show("Soubor 'texty.xml' nelze stáhnout ze serveru: Přístup byl odepřen.\n\r\n\rOvěřte, zda disk není chráněn proti zápisu a zda máte právo pro zápis.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception exc)
                {
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                }
            }
            else
                BtnPopiskySloupcuEnabled = false;

            CYVETO.Sys.AvTrace.WriteToTrace("End nacitani popisku z XML=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());

            DataTable table = null;

            try
            {
                // Only OutOfMemoryException is caught here; other load errors go to the caller.
                // After an out-of-memory error, the old table stays bound but the current row and
                // columns are still reset below.
                table = GetTable(objektProLoad, loadkeyvalue);
            }
            catch (OutOfMemoryException e)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }

            if (table != null)
                AvROGrid1.SetDataTable(table);
            // The first row becomes current after each load, whether or not a new table arrived.
            AvROGrid1.CurrentRowNumber = 0;
            AvROGrid1.UpravSloupce(); 
            // Selects the default filter tab chosen by SetFixedFilters; 0 leaves the strip as it
            // is.
            if (vychoziZalozkaProFiltr != 0)
                avFilterTabPage1.VyberZalozku(vychoziZalozkaProFiltr); 
            uzProbehlRequery = true;

            // Ticks are 100-nanosecond units. Loads lasting at least 3 * ZTickNaSec ticks are
            // traced with TraceType.Information, shorter ones at the default level.
            long casPouziti = DateTime.Now.Ticks - pomCas1.Ticks;
            if (casPouziti < 3 * CYVETO.CYVETOFramework.cBaseDataCommunication.ZTickNaSec)
                AvTrace.WriteToTrace("End Requery, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());
            else
                AvTrace.WriteToTrace("End Requery, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, AvTrace.TraceType.Information, Session.Current.ID.ToString());
        }

        private bool nahravatColumnMapingZXML = true; 

        public bool NahravatColumnMapingZXML
        {
            get { return nahravatColumnMapingZXML; }
            set { nahravatColumnMapingZXML = value; }
        }

        /// <summary>
        /// Načitání dat datové tabulky.
        /// </summary>
        /// <param name="maxCount">Nastavení maximálního počtu záznamu pro načitání.</param>
        /// <remarks>
        /// Metoda nastaví kurzor a případně čekací okno.
        /// </remarks>
        public void Requery(int maxCount)
        {
            // Synchronous load with a row limit. The limit goes to maxCountProVlakno, and
            // requeryMaxCountThread runs with veVlakne false.
            string guid = null;
            if (nahoditWorkingOkno)
            {
                string text = "Právě se načítají data.";
                if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Builder)
                    text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
                guid = Custom.CekaciOkno.NahodOkno(text);
            }
            try
            {
                nastavProbihaNacitaniDat(true, null);
                if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();

                veVlakne = false;
                maxCountProVlakno = maxCount;
                requeryMaxCountThread();
            }
            finally
            {
                nastavProbihaNacitaniDat(false, null);
                Custom.CekaciOkno.ShodOkno(guid);
            }
        }

        /// <summary>
        /// Načtení dat podle implicitního výběru s kontrolou počtu záznamů.
        /// </summary>
        private void requeryMaxCountThread()
        {
            // Builds the condition of the stored implicit selection for this list and counts its
            // rows on a separate source instance. Depending on the count and the user's answer, it
            // loads that selection or lets the filter form set the condition. Every branch ends in
            // nactiTabluVeVlakne in thread mode or in Requery otherwise.
            CYVETO.Sys.AvTrace.WriteToTrace("Begin Requery (maxCount), sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());

            frmFilterProGrid pomFGrid = null;
            try
            {
                bool probehlFgrid = false;
                string nazevVyberu = null;
                string cs = null;

                // A limit of 0 skips the implicit selection entirely and loads with the current
                // Where.
                if (maxCountProVlakno != 0)
                {
                    // In synchronous mode, columns are prepared here with a 1=2 pass; the threaded
                    // caller has already done that. The Where is then cleared before the implicit
                    // selection is applied.
                    if (!veVlakne)
                    {
                        objektProLoad.Where = " 1=2 ";
                        requeryThread();
                        objektProLoad.Where = null;
                    }

                    string pomWhere = null;
                    bool existujeImplicit = true;
                    string[] imlpicitnyNAZEV = null;
                    string[] imlpicitnyTYP = null;
                    string identifikaceGridu = null;
                    // Stored selections are looked up under guidForXML, or under the SQL object
                    // name when no key is set.
                    string pomGuid = guidForXML;
                    if (pomGuid == null)
                        pomGuid = objektProLoad.SQLObjectName;

                    // GetImplicitKompletniWhere fills all the ref variables from the stored
                    // implicit selection under pomGuid.
                    cSeznamKriterii.GetImplicitKompletniWhere(pomGuid, ref pomWhere, ref nazevVyberu, ref existujeImplicit, ref cs, ref imlpicitnyNAZEV, ref imlpicitnyTYP, ref identifikaceGridu);

                    // probehlFgrid becomes true when sub-lists are configured and imlpicitnyNAZEV
                    // has at least one non-empty entry. A frmFilterProGrid then helps build the
                    // condition and its readable text.
                    if ((seznamyObjectProVyber != null || sezObjProVyberDefOnly != null) && imlpicitnyNAZEV != null)
                    {
                        foreach (string value in imlpicitnyNAZEV)
                        {
                            if (value != null && value != "")
                            {
                                probehlFgrid = true;
                                break;
                            }
                        }
                    }

                    // The count runs on a new source of the same runtime type, created through
                    // Activator.CreateInstance with the SQL object name and session ID. That type
                    // needs a constructor taking those two values.
                    IDataSource pomObjProLoad = (IDataSource)Activator.CreateInstance(this.ObjektProLoad.GetType(), new object[] { objektProLoad.SQLObjectName, Session.Current.ID });

                    // The filter definition is filled again for this list before the condition and
                    // its readable form cs are built.
                    definice.ReadFromSQLServer = true;
                    AvFilterTabPage.NaplnDefiniciFiltru(ref definice, this, true);

                    if (probehlFgrid)
                    {
                        pomFGrid = new frmFilterProGrid();
                        pomFGrid.SeznamSCudly = this;
                        pomFGrid.VylovFilterProImplicit(ref definice);
                        if (cs == null || cs == "")
                            cs = pomFGrid.GetCSSyntaxProImplicitSPodsez(nazevVyberu);
                    }
                    else
                    {
                        if (cs == null || cs == "")
                            cs = frmFilterProGrid.SestavCzFilterSimplDetailHist(pomWhere, null, definice, identifikaceGridu, null);
                    }

                    // A condition containing OddelovacHistWheru leaves temporary history rows
                    // behind, which OdstranSiObjekty later deletes.
                    if (pomWhere != null && pomWhere.IndexOf(frmFilterProGrid.OddelovacHistWheru) > -1)
                        promaznoutCTempFiltrHistorie = true;

                    bool pomocna = false;
                    pomObjProLoad.Where = frmFilterProGrid.VratSqlWhereSimplDetailHist(pomWhere, definice, identifikaceGridu, ref pomocna,
                                          primaryTableName, primaryTablePrefix,
                                          nazevProcProNaplneniTmpHist, guid, false);
                    string implicitniWhere = pomObjProLoad.Where;
                    pomObjProLoad.SessionId = objektProLoad.SessionId;
                    // Post-increment: pocet starts at the limit and the field becomes limit + 1,
                    // so a failed count query leads to loading without asking. Example: a limit of
                    // 500 gives pocet 500 and field 501; a count of 501 is not over the field, 502
                    // is.
                    int pocet = maxCountProVlakno++;

                    if (existujeImplicit)
                    {
                        // zjištění počtu záznamů implicitního výběru
                        Hashtable parametry = new Hashtable();
                        // The select entry added for the count is removed from
                        // objektProLoad.AdditionalParms once the count has run.
                        parametry = objektProLoad.AdditionalParms;
                        parametry.Add("select", "select count(*) as pocet");
                        pomObjProLoad.AdditionalParms = parametry;
                        if (pomFGrid != null)
                            pomFGrid.PridejParametryPodSeznamu(pomObjProLoad, nazevVyberu);
                        implicitniWhere = pomObjProLoad.Where;
                        try
                        {
                            // The count is read from the pocet column of the first returned row.
                            DataTable tabPocet = pomObjProLoad.LoadTable(null);
                            pocet = Convert.ToInt32(tabPocet.Rows[0]["pocet"]);
                        }
                        catch (System.Runtime.Remoting.RemotingException exc)
                        {
                            // A RemotingException whose message contains requested service not
                            // found is not reported; pocet then keeps its initial value.
                            if (exc.Message.ToLower().IndexOf("requested service not found") == -1)
                                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                        }
                        catch (Exception exc)
                        {
                            // A source Where longer than 7000 characters is flagged to the error
                            // reporter.
                            bool dlouhyWhere = false;
                            if (objektProLoad.Where != null)
                                dlouhyWhere = objektProLoad.Where.Length > 7000;
                            CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, null, true, 0, true, false, dlouhyWhere);
                        }
                        objektProLoad.AdditionalParms.Remove("select");

                        // Too many rows: with a real condition (not empty and not ' 1 = 1 ') or
                        // sub-lists, the user is asked. Without one, the filter form opens
                        // directly and its result is loaded.
                        if (pocet > maxCountProVlakno)
                        {
                            if ((pomWhere != null && pomWhere.Length > 0 && pomWhere != " 1 = 1 ") || probehlFgrid)
                            {
                                // No opens the filter form and loads with its result. Yes loads
                                // the implicit selection anyway and shows its name and readable
                                // condition in the panel.
                                if (DialogResult.Yes != AvMessageBoxDetail.Show("Implicitní výběr vrací příliš velké množství záznamů.\nChcete jej přesto použít?\n\nNázev výběru: \"" + nazevVyberu + "\"\nPocet:" + pocet.ToString(), "Výběr dat", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, false, cs, "Výběrová kritéria: ", false))
                                {
                                    NastavFilter(true, true);
                                    if (veVlakne)
                                        nactiTabluVeVlakne();
                                    else
                                        Requery();
                                    return;
                                }
                                ObjektProLoad.Where = implicitniWhere;
                                if (veVlakne)
                                    nactiTabluVeVlakne();
                                else
                                    Requery();
                                SetSqlPanelText(nazevVyberu, cs);
                                return;
                            }
                            NastavFilter(true, true);
                            if (veVlakne)
                                nactiTabluVeVlakne();
                            else
                                Requery();
                            return;
                        }

                        // An empty result is handled like too many rows, except that the question
                        // also appears whenever imlpicitnyNAZEV is not null. With neither
                        // condition nor names, the empty selection is loaded without asking.
                        if (pocet == 0)
                        {
                            if ((pomWhere != null && pomWhere.Length > 0 && pomWhere != " 1 = 1 ") || imlpicitnyNAZEV != null)
                            {
                                if (DialogResult.Yes != AvMessageBoxDetail.Show("Implicitní výběr nevrací žádné záznamy.\nChcete jej přesto použít?\n\nNázev výběru: \"" + nazevVyberu + "\"\nPocet:" + pocet.ToString(), "Výběr dat", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, false, cs, "Výběrová kritéria: ", false))
                                {
                                    NastavFilter(true, true);
                                    if (veVlakne)
                                        nactiTabluVeVlakne();
                                    else
                                        Requery();
                                    return;
                                }
                                ObjektProLoad.Where = implicitniWhere;
                                if (veVlakne)
                                    nactiTabluVeVlakne();
                                else
                                    Requery();
                                SetSqlPanelText(nazevVyberu, cs);
                                return;
                            }
                            ObjektProLoad.Where = implicitniWhere;
                            if (veVlakne)
                                nactiTabluVeVlakne();
                            else
                                Requery();
                            return;
                        }
                    }

                    // Within the limit, the condition is applied, the filter form adds its
                    // sub-list parameters to the main source, and the form is released.
                    objektProLoad.Where = implicitniWhere;
                    if (pomFGrid != null)
                    {
                        pomFGrid.PridejParametryPodSeznamu(objektProLoad, nazevVyberu);
                        pomFGrid.OdstranSeZPameti();
                        pomFGrid = null;
                    }
                    implicitniWhere = objektProLoad.Where;
                    objektProLoad.Where = implicitniWhere;
                }

                if (veVlakne)
                    nactiTabluVeVlakne();
                else
                    Requery();

                // The panel text shows the selection name and its readable condition; both stay
                // null when the limit was 0.
                SetSqlPanelText(nazevVyberu, cs);
            }
            catch (InvalidOperationException sdf)
            {
                // This error is reported only in synchronous mode. The threaded path only restores
                // the state.
                if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                nastavProbihaNacitaniDat(false, null);
                if(!veVlakne)
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(sdf);
            }
            catch (ThreadAbortException)
            {
                // An abort during teardown ends up here: the connection setting and the loading
                // state are restored.
                CYVETO.Sys.SharedFramework.ResetAbort();
                if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                nastavProbihaNacitaniDat(false, null);
            }
            catch (Exception exc)
            {
                nastavProbihaNacitaniDat(false, null);
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc);
            }
            finally
            {
                // The temporary filter form is released on every exit path, including the early
                // returns.
                if (pomFGrid != null)
                {
                    pomFGrid.OdstranSeZPameti();
                    pomFGrid = null;
                }
                CYVETO.Sys.AvTrace.WriteToTrace("End Requery (maxCount), sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());
            }
        }

        /// <summary>
        /// Načitání dat datové tabulky bez zjišťování počtu záznamů.
        /// </summary>
        /// <remarks>
        /// Metoda nastaví kurzor a případně čekací okno.
        /// </remarks>
        public void RequeryBezCount()
        {
            // Synchronous load of the implicit selection without counting rows. Columns are
            // prepared with a 1=2 pass, the original Where is put back, and requeryBezCountThread
            // then builds the condition and calls Requery.
            string guid = null;
            if (nahoditWorkingOkno)
            {
                string text = "Právě se načítají data.";
                if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Builder)
                    text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
                guid = Custom.CekaciOkno.NahodOkno(text);
            }
            try
            {
                nastavProbihaNacitaniDat(true, null);
                veVlakne = false;
                if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();

                string puvodniWhere = objektProLoad.Where;
                objektProLoad.Where = " 1=2 ";

                maxCountProVlakno = -1;
                requeryThread();
                objektProLoad.Where = puvodniWhere;

                requeryBezCountThread();
            }
            finally
            {
                nastavProbihaNacitaniDat(false, null);
                Custom.CekaciOkno.ShodOkno(guid);
            }
        }

        /// <summary>
        /// Asynchronní metoda, která načítá data z datového zdroje bez zjišťování počtu záznamů.
        /// </summary>
        public void RequeryVeVlakneBezCount()
        {
            // Threaded counterpart of RequeryBezCount. The 1=2 pass runs on the calling thread,
            // and requeryBezCountThread then runs on the new thread and ends in
            // nactiTabluVeVlakne.
            if (!AvTrace.PovolitRequeryVeVlakne || AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Developer)
                RequeryBezCount();
            else
            {
                string guid = null;
                if (nahoditWorkingOkno)
                {
                    string text = "Právě se načítají data.";
                    if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Builder)
                        text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
                    guid = Custom.CekaciOkno.NahodOkno(text);
                }
                try
                {
                    try
                    {
                        nastavProbihaNacitaniDat(true, null);

                        puvPermanentConnProVlakno = objektProLoad.PermanentConnection;
                        objektProLoad.PermanentConnection = false;

                        string puvodniWhere = objektProLoad.Where;
                        objektProLoad.Where = " 1=2 ";
                        maxCountProVlakno = -1;
                        try
                        {
                            requeryThread();
                        }
                        finally
                        {
                            objektProLoad.Where = puvodniWhere;
                        }

                        // veVlakne is set only after the preparatory pass, so
                        // requeryBezCountThread sees thread mode and loads through
                        // nactiTabluVeVlakne.
                        veVlakne = true;

                        CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                        threadRequery = new Thread(new ThreadStart(requeryBezCountThread));
                        threadRequery.Start();
                    }
                    catch (Exception exc)
                    {
                        if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                        nastavProbihaNacitaniDat(false, null);

                        CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                    }
                }
                finally
                {
                    Custom.CekaciOkno.ShodOkno(guid);
                }
            }
        }

        /// <summary>
        /// Načtení dat podle implicitního výběru bez zjišťování počtu záznamů.
        /// </summary>
        private void requeryBezCountThread()
        {
            // Builds the implicit-selection condition like requeryMaxCountThread but skips the
            // count. The sub-list check here looks only at seznamyObjectProVyber, not at
            // sezObjProVyberDefOnly.
            frmFilterProGrid pomFGrid = null;
            try
            {
                bool probehlFgrid = false;
                string cs = null;
                string pomWhere = null;
                string nazevVyberu = null;
                bool existujeImplicit = true;
                string[] imlpicitnyNAZEV = null;
                string[] imlpicitnyTYP = null;
                string identifikaceGridu = null;
                string pomGuid = guidForXML;
                if (pomGuid == null)
                    pomGuid = objektProLoad.SQLObjectName;
                cSeznamKriterii.GetImplicitKompletniWhere(pomGuid, ref pomWhere, ref nazevVyberu, ref existujeImplicit, ref cs, ref imlpicitnyNAZEV, ref imlpicitnyTYP, ref identifikaceGridu);

                definice.ReadFromSQLServer = true;
                AvFilterTabPage.NaplnDefiniciFiltru(ref definice, this, true);

                if (seznamyObjectProVyber != null && imlpicitnyNAZEV != null)
                {
                    foreach (string value in imlpicitnyNAZEV)
                    {
                        if (value != null && value != "")
                        {
                            probehlFgrid = true;
                            break;
                        }
                    }

                }

                if (probehlFgrid)
                {
                    pomFGrid = new frmFilterProGrid();
                    pomFGrid.SeznamSCudly = this;

                    pomFGrid.VylovFilterProImplicit(ref definice);

                    if (cs == null || cs == "")
                        cs = pomFGrid.GetCSSyntaxProImplicitSPodsez(nazevVyberu);

                }
                else
                {
                    if (cs == null || cs == "")
                        cs = frmFilterProGrid.SestavCzFilterSimplDetailHist(pomWhere, null, definice, identifikaceGridu, null);
                }

                if (pomWhere != null && pomWhere.IndexOf(frmFilterProGrid.OddelovacHistWheru) > -1)
                    promaznoutCTempFiltrHistorie = true;

                bool pomocna = false;
                // The built condition goes straight into the main source, and the filter form then
                // adds its sub-list parameters to it.
                objektProLoad.Where = frmFilterProGrid.VratSqlWhereSimplDetailHist(pomWhere, definice, identifikaceGridu, ref pomocna,
                                                        primaryTableName, primaryTablePrefix,
                                                        nazevProcProNaplneniTmpHist, guid, false);

                if (pomFGrid != null)
                {
                    pomFGrid.PridejParametryPodSeznamu(ObjektProLoad, nazevVyberu);
                    pomFGrid.OdstranSeZPameti();
                    pomFGrid = null;
                }

                // With a real condition or sub-list names, the selection is loaded. Otherwise
                // NastavFilter opens the filter form, and the form's result, or 1=2 if nothing was
                // chosen, is loaded.
                if ((pomWhere != null && pomWhere.Length > 0 && pomWhere != " 1 = 1 ") || imlpicitnyNAZEV != null)
                {
                    if (veVlakne)
                        nactiTabluVeVlakne();
                    else
                        Requery();

                    SetSqlPanelText(nazevVyberu, cs);

                    return;
                }
                else
                {
                    NastavFilter(true, true);

                    if (veVlakne)
                        nactiTabluVeVlakne();
                    else
                        Requery();

                    return;
                }                
            }
            catch (InvalidOperationException sdf)
            {
                if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                nastavProbihaNacitaniDat(false, null);
                if (!veVlakne)
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(sdf);
            }
            catch (ThreadAbortException)
            {
                CYVETO.Sys.SharedFramework.ResetAbort();
                if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                nastavProbihaNacitaniDat(false, null);
            }
            catch (Exception exc)
            {
                if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                nastavProbihaNacitaniDat(false, null);
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc);
            }
            finally
            {
                if (pomFGrid != null)
                {
                    pomFGrid.OdstranSeZPameti();
                    pomFGrid = null;
                }
            }
        }

        /// <summary>
        /// Obnova datové tabulky po nastavení vstupního výběru.
        /// </summary>
        /// <param name="maxCount">Maximální počet záznamů.</param>
        public void RefreshDataset(int maxCount)
        {
            // Delegates with vzdyBezVlakna false, so a thread is used whenever veVlakne is still
            // set.
            RefreshDataset(maxCount, false);
        }

        /// <summary>
        /// Obnova datové tabulky po nastavení vstupního výběru.
        /// </summary>
        /// <param name="maxCount">Maximální počet záznamů.</param>
        /// <param name="vzdyBezVlakna">Při true nepoužije vlákna.</param>
        public void RefreshDataset(int maxCount, bool vzdyBezVlakna)
        {
            AvTrace.WriteToTrace("Begin RefreshDataset(maxCount), sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());
            // Opens the input selection without forcing an empty Where, and reloads only when
            // NastavFilter returns true.
            if (NastavFilter(true, false))
                RefreshDataset(vzdyBezVlakna);
            AvTrace.WriteToTrace("End RefreshDataset (maxCount), sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());

        }

        /// <summary>
        /// Procedure name passed to the filter form and to VratSqlWhereSimplDetailHist for filling
        /// temporary history rows.
        /// </summary>
        private string nazevProcProNaplneniTmpHist = "cHistoryShow";

        public string NazevProcProNaplneniTmpHist
        {
            get
            {
                return nazevProcProNaplneniTmpHist;
            }
            set
            {
                nazevProcProNaplneniTmpHist = value;
            }
        }

        /// <summary>
        /// When set (non-empty), NastavFilter gives the filter form the history settings and calls
        /// InitTpgHistorie.
        /// </summary>
        private string primaryTableName = null;

        public string PrimaryTableName
        {
            get
            {
                return primaryTableName;
            }
            set
            {
                primaryTableName = value;
            }
        }

        private string primaryTablePrefix = null;

        public string PrimaryTablePrefix
        {
            get
            {
                return primaryTablePrefix;
            }
            set
            {
                primaryTablePrefix = value;
            }
        }

        /// <summary>
        /// Zobrazí formulář vstupního výběru a nastaví podle něj podmínku zdroje dat.
        /// </summary>
        /// <param name="vyber">Určuje, zda filtr bude aktivní filtr</param>
        /// <param name="requery">Určuje, zda se při nezvoleném výběru dosadí podmínka nevracející žádné záznamy.</param>
        /// <returns>Pokud požadavek pro nastavení filtru proběhl v pořádku, metoda vrací true.
        /// Avšak pokud byla nalezena chyba, metoda vrací false a chyba je předána CYVETOErrors.UserErrors().
        /// </returns>
        /// <seealso cref="RefreshDataset()"/>
        /// <seealso cref="RefreshDataset(int, bool)"/>
        public bool NastavFilter(bool vyber, bool requery)
        {
            // Shows the filter form and turns its result into ObjektProLoad.Where. Returns true
            // when the form was confirmed without error and either produced a condition or vyber
            // is true. Returns false on error, on no confirmation, or when confirmed with no
            // condition while vyber is false.
            nahodHodiny(Cursors.WaitCursor);
            string guidOkna = null;
            // The waiting window is skipped only when thread mode is on and requery is true.
            if (!veVlakne || !requery)
                guidOkna = Custom.CekaciOkno.NahodOkno("Probíhá inicializace filtru...");
            bool uspech = true;
            frmFilterProGrid fGrid = null;
            try
            {
                AvFilterTabPage.NaplnDefiniciFiltru(ref definice, this, vyber);
                definice.ReadFromSQLServer = true;
                definice.Nazev = "Vstupní výběr";
                definice.Vyber = vyber;

                fGrid = new frmFilterProGrid();

                if (primaryTableName != null && primaryTableName != "")
                {
                    fGrid.NazevProcProNaplneniTmpHist = nazevProcProNaplneniTmpHist;
                    fGrid.IdProTempHist = guid;
                    fGrid.PrimaryTableName = primaryTableName;
                    fGrid.PrimaryTablePrefix = primaryTablePrefix;
                    fGrid.InitTpgHistorie();
                }

                fGrid.SeznamSCudly = this;
                // vladani holds the form's result; the code below treats true as a confirmed
                // selection.
                bool vladani = fGrid.VylovFilter(ref definice, guidOkna);


                // Removes any select entry left in the source's parameters.
                objektProLoad.AdditionalParms.Remove("select");

                // An empty expression is turned into null, so it counts as no condition.
                if (definice.Vyraz != null && definice.Vyraz.Length == 0)
                    definice.Vyraz = null;

                string filterNazev = null;
                AvSeznamSCudlyWhere[] pomWhereObecne = null;
                string czSyntaxe = null;
                if (vladani)
                {
                    filterNazev = fGrid.GetFilterName();
                    pomWhereObecne = fGrid.GetAvSeznamSCudlyWhereObecne();
                    czSyntaxe = fGrid.SestavCzFilterSimplDetailHist(pomWhereObecne);
                }
                if (vladani && (definice.Vyraz != null || pomWhereObecne != null))
                {
                    ObjektProLoad.Where = definice.Vyraz;
                    // Pairs of single quotes already in the expression are doubled again: ''
                    // becomes ''''.
                    if (definice.Vyraz != null)
                        ObjektProLoad.Where = definice.Vyraz.Replace("''", "''''");
                    fGrid.PridejParametryPodSeznamu(ObjektProLoad, null);

                    SetSqlPanelText(filterNazev, czSyntaxe);
                }
                else
                {
                    if (vladani)
                    {
                        fGrid.PridejParametryPodSeznamu(ObjektProLoad, null);
                        SetSqlPanelText(filterNazev, czSyntaxe);
                    }
                    // With requery and nothing confirmed, the condition becomes 1=2, so the
                    // following load returns no rows. Without requery the current Where is kept. A
                    // confirmed form with no condition sets the Where to null.
                    if (requery)
                    {
                        ObjektProLoad.Where = vladani ? null : " 1=2 ";
                    }
                    else
                    {
                        ObjektProLoad.Where = vladani ? null : ObjektProLoad.Where;
                    }
                    if (!vyber) uspech = false;
                }

                if (uspech && !vladani) uspech = false;
            }
            catch (Exception e)
            {
                uspech = false;
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e);
            }
            finally
            {
                // The filter form, the waiting window and the cursor are released on every path,
                // including errors.
                if (fGrid != null)
                {
                    fGrid.OdstranSeZPameti();
                    fGrid = null;
                }
                Custom.CekaciOkno.ShodOkno(guidOkna);
                shodHodiny();
            }

            return uspech;
        }

        /// <summary>
        /// Nesting counter shared by nahodHodiny and shodHodiny, so the cursor returns to default
        /// only when the outermost caller finishes.
        /// </summary>
        private int pocetHodin = 0;

        /// <summary>
        /// Nastaví kurzor, pokud seznam není v hlavním okně aplikace.
        /// </summary>
        /// <param name="cur">Kurzor.</param>
        private void nahodHodiny(Cursor cur)
        {
            // Counting and the cursor change happen only when the parent form's ToString does not
            // contain Hlavní okno aplikace. shodHodiny uses the same test, so the counter stays
            // balanced.
            if (this.ParentForm != null &&
                this.ParentForm.ToString().IndexOf("Hlavní okno aplikace") == -1)
            {
                pocetHodin++;
                this.Cursor = cur;
            }
        }

        /// <summary>
        /// Vrátí kurzor, pokud seznam není v hlavním okně aplikace.
        /// </summary>
        private void shodHodiny()
        {
            if (this.ParentForm != null &&
                this.ParentForm.ToString().IndexOf("Hlavní okno aplikace") == -1)
            {
                // While other callers still hold the counter, the cursor stays AppStarting if a
                // load is running. Example: NastavFilter sets WaitCursor (count 1), a load sets
                // AppStarting (2); when NastavFilter finishes the count drops to 1 and AppStarting
                // stays.
                pocetHodin--;
                if (pocetHodin < 1)
                    this.Cursor = Cursors.Default;
                else
                {
                    if (probihaNacitaniDat)
                        this.Cursor = Cursors.AppStarting;
                }

            }
        }

        /// <summary>
        /// Zobrazí vstupní výběr pro podseznam a uloží výsledný výraz filtru do FilterExpression.
        /// </summary>
        /// <returns>True, pokud byl výběr potvrzen bez chyby.</returns>
        public bool VratFilterProPodSeznam(string guidProFrmWorking)
        {
            // Edits filterExpression through the sub-list mode of the filter form. The filter
            // definition is filled before the form opens and again after it closes.
            bool uspech = true;
            frmFilterProGrid fGrid = null;
            try
            {
                AvFilterTabPage.NaplnDefiniciFiltru(ref definice, this, true);
                definice.ReadFromSQLServer = true;
                definice.Nazev = "Vstupní výběr - pro podseznam " + Text;
                definice.Vyber = true;

                fGrid = new frmFilterProGrid();
                fGrid.SetFilterProPodSeznam();
                fGrid.SeznamSCudly = this;

                definice.Vyraz = filterExpression;
                uspech = fGrid.VylovFilter(ref definice, guidProFrmWorking);

                // The form's expression is taken over even when the form did not confirm; uspech
                // tells the caller whether it did.
                filterExpression = fGrid.FilterExpression;
                AvFilterTabPage.NaplnDefiniciFiltru(ref definice, this, true);
            }
            catch (Exception e)
            {
                uspech = false;
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e);
            }
            finally
            {
                if (fGrid != null)
                {
                    fGrid.OdstranSeZPameti();
                    fGrid = null;
                }
            }

            return uspech;
        }

        private string filterExpression;


        public string FilterExpression
        {
            get { return filterExpression; }
            set { filterExpression = value; }
        }


        /// <summary>
        /// Nastaví text panelu s popisem aktuálního filtru.
        /// </summary>
        /// <param name="nazev">Název filtru.</param>
        /// <param name="cs">Popis podmínky filtru.</param>
        /// <seealso cref="RefreshDataset()"/>
        public void SetSqlPanelText(string nazev, string cs)
        {
            // Goes through AvInvoke because the load paths that set the panel text can run on the
            // worker thread.
            AvInvoke(new InvokeDelegates.String2Delegate(SetSqlPanelTextVlakno), new object[] { nazev, cs });

        }

        /// <summary>
        /// Nastaví text panelu s popisem aktuálního filtru ve vlákně formuláře.
        /// </summary>
        /// <param name="nazev">Název filtru.</param>
        /// <param name="cs">Popis podmínky filtru.</param>
        public void SetSqlPanelTextVlakno(string nazev, string cs)
        {
            // Example: nazev Aktivni and cs Stav = 1 give <<Aktivni>> Stav = 1. A null or empty
            // name gives just cs.
            if (nazev == null)
                nazev = "";
            if (nazev != null && nazev.Length > 0)
                nazev = "<<" + nazev + ">> ";
            AvROGrid1.SqlPanelText = nazev + cs;
        }

        public string VratCeskyVyrazFiltru()
        {
            string certinaSyntax = null;
            // Returns null when there is no source or no Where. Otherwise the Where is converted
            // to its readable form using a freshly filled definition's column names, captions and
            // types.
            if (objektProLoad != null)
                if (objektProLoad.Where != null && objektProLoad.Where.Length > 0)
                {
                    cDefiniceFiltru pomDefinice = new cDefiniceFiltru();
                    AvFilterTabPage.NaplnDefiniciFiltru(ref pomDefinice, this, true);
                    certinaSyntax = Filter.FilterSluzby.VratCSSynataxi(objektProLoad.Where, pomDefinice.ColumnNames, pomDefinice.Names, pomDefinice.Types);
                }
            return certinaSyntax;
        }

        /// <summary>
        /// Obnova datové tabulky pomocí dat z datového zdroje se zachováním aktuálního řádku.
        /// </summary>
        /// <remarks>
        /// Metoda nastaví kurzor a případně čekací okno.
        /// </remarks>
        public void RefreshDataset()
        {
            RefreshDataset(false);
        }

        /// <summary>
        /// Obnova datové tabulky pomocí dat z datového zdroje se zachováním aktuálního řádku.
        /// </summary>
        /// <param name="vzdyBezVlakna">Pokud je true, nepoužije vlákna.</param>
        public void RefreshDataset(bool vzdyBezVlakna)
        {
            // In thread mode, unless vzdyBezVlakna is set, a new nactiTabluVeVlakne thread reloads
            // the data and refreshniVInvoke later binds it. Otherwise the reload runs here, with
            // the expansion backup and restore around refreshDatasetThread.
            try
            {
                nastavProbihaNacitaniDat(true, null);
                Utils.Utils.AvApplicationDoEvents();
                if (veVlakne && !vzdyBezVlakna)
                {
                    puvPermanentConnProVlakno = objektProLoad.PermanentConnection;
                    objektProLoad.PermanentConnection = false;
                    // A previous thread's result is ignored once it arrives, because each run
                    // replaces guidForThread.
                    threadRequery = new Thread(new ThreadStart(nactiTabluVeVlakne));
                    threadRequery.Start();
                }
                else
                {
                    string guid = null;
                    try
                    {
                        if (nahoditWorkingOkno)
                        {
                            string text = "Právě se načítají data.";
                            if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Builder)
                                text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
                            guid = Custom.CekaciOkno.NahodOkno(text);
                        }
                        nahodHodiny(Cursors.WaitCursor);

                        if (SeznamSCudlyProRozpad)
                            provedZalohuRozbalenychPolozek();

                        refreshDatasetThread();

                        if (SeznamSCudlyProRozpad)
                        {
                            provedObnovuRozbalenychPolozek();
                            setFiltrProRozpad();
                            AvROGrid1.SelectRows(sloupecProPodrizeneRozbalovani, lastValueOfSloupecProPodrizeneRozbalovani);
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors in the synchronous path are reported here; a source Where longer
                        // than 7000 characters is flagged to the reporter.
                        CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, null, true, 0, true, false, objektProLoad.Where != null && objektProLoad.Where.Length > 7000);
                    }
                    finally
                    {
                        nastavProbihaNacitaniDat(false, null);
                        Custom.CekaciOkno.ShodOkno(guid);
                        shodHodiny();
                    }
                }                               
                
            }
            catch (Exception)
            {
                // Errors from starting the thread are rethrown to the caller after the connection
                // setting and the loading state are restored.
                if (!puvPermanentConnProVlakno.IsNull) objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                nastavProbihaNacitaniDat(false, null);
                throw;
            }
            


        }

        /// <summary>
        /// Passed to SetDataTable on each refresh as its createColumns argument.
        /// </summary>
        private bool znovuVytvoritSloupcePriRefreshDataset = false;

        public bool ZnovuVytvoritSloupcePriRefreshDataset
        {
            get { return znovuVytvoritSloupcePriRefreshDataset; }
            set { znovuVytvoritSloupcePriRefreshDataset = value; }
        }

        /// <summary>
        /// Obnova datové tabulky pomocí dat z datového zdroje.
        /// </summary>
        private void refreshDatasetThread()
        {
            // Runs on the UI thread, either directly or through refreshniVInvoke. It uses the
            // table prepared by the worker when there is one, otherwise it loads now. It then
            // binds the table and tries to keep the current row and the multi-selection.
            if (!odstranSiObjektyVolano)
            {
                AvROGrid1.BeginUpdate();
                try
                {
                    AvTrace.WriteToTrace("Begin RefreshDataset, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());

                    DataTable table;
                    if (veVlakne && tableProVlakno != null)
                        table = tableProVlakno;
                    else
                        table = GetTable(objektProLoad, loadkeyvalue);
                    // A prepared table is used only once, so a later refresh fetches fresh data.
                    tableProVlakno = null;
                    string uid = null;
                    // The row number and ID are captured before binding, because SetDataTable
                    // replaces the rows they refer to.
                    int row = AvROGrid1.CurrentRowNumber;
                    if (AvROGrid1.CurrentDataRow != null)
                        if (AvROGrid1.CurrentDataRow.Table.Columns.Contains(IDIdentifier))
                            uid = AvROGrid1.CurrentDataRow[IDIdentifier].ToString();

                    string[] idOznacenych = AvROGrid1.GetOznacenaID();
                    
                    AvROGrid1.SetDataTable(table, znovuVytvoritSloupcePriRefreshDataset); 
                    AvROGrid1.vyvolejRowChange();
                    avFilterTabPage1.RefreshFiltr();
                    // The previous current row is found again by its ID; SelectRows returns its
                    // new position or -1.
                    if (uid != null)
                        AvROGrid1.CurrentRowNumber = AvROGrid1.SelectRows(IDIdentifier, uid);
                    
                    // In multi-select mode, the previously marked IDs are selected again after the
                    // selection is cleared.
                    if (IsMultiSelect && idOznacenych != null)
                    {
                        AvROGrid1.ClearSelection();
                        AvROGrid1.SelectRows(IDIdentifier, idOznacenych);
                    }

                    // Fallbacks: when the ID is gone, the old row number is reused; when there was
                    // no ID, the first row becomes current. Example: if row 7 with ID 42 was
                    // deleted on the server, row 7 becomes current again.
                    if (uid != null && AvROGrid1.CurrentRowNumber == -1)
                        AvROGrid1.CurrentRowNumber = row;
                    if (uid == null && AvROGrid1.CurrentRowNumber == -1)
                        AvROGrid1.CurrentRowNumber = 0;

                    AvTrace.WriteToTrace("End RefreshDataset, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());
                }
                finally
                {
                    AvROGrid1.EndUpdate();
                }

                ShowSelectedRow();
            }
        }

        /// <summary>
        /// Obnoví řádky se zadanými ID, nebo celý seznam, pokud je jich víc než mez.
        /// </summary>
        /// <param name="seznamID">Seznam ID řádků.</param>
        /// <param name="mezProRefreshRow">Mez, nad kterou se obnovuje celý seznam.</param>
        /// <seealso cref="RefreshDataset()"/>
        /// <seealso cref="RefreshRow(string)"/>
        public void RefreshRows(ArrayList seznamID, int mezProRefreshRow)
        {
            // Example: with a limit of 20, 25 IDs reload the whole dataset and 5 IDs refresh row
            // by row; exactly 20 still goes row by row.
            if (seznamID.Count > mezProRefreshRow)
                RefreshDataset();
            else
                RefreshRows(seznamID);
        }

        /// <summary>
        /// Obnova, která využívá metodu RefreshRow pro každé ID ze seznamu.
        /// </summary>
        /// <param name="seznamID">Seznam ID řádků.</param>
        /// <seealso cref="RefreshRow(string)"/>
        public void RefreshRows(ArrayList seznamID)
        {
            // Each item must be a string, otherwise the foreach cast throws InvalidCastException.
            // Each ID runs a full RefreshRow with its own server query and loading indication.
            foreach (string uid in seznamID)
            {
                RefreshRow(uid);
            }
        }

        /// <summary>
        /// Obnova dat řádku se zadaným identifikátorem.
        /// </summary>
        /// <param name="uid">Identifikátor řádku, pro nějž se načítají data.</param>
        /// <seealso cref="RefreshRows(ArrayList, int)"/>
        /// <seealso cref="RefreshRows(ArrayList)"/>
        public void RefreshRow(string uid)
        {
            // A null or empty ID only shows a message when JsemNaProseku returns true; otherwise
            // nothing happens.
            if (uid == null || uid == "")
            {
                if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                    AvMessageBox.Show("Do metody AvSeznamSCudly.RefreshRow nelze poslat null.");
            }
            else
            {
                string guid = null;
                if (nahoditWorkingOkno)
                {
                    string text = "Právě se načítají data.";
                    if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Builder)
                        text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
                    guid = Custom.CekaciOkno.NahodOkno(text);
                }
                nahodHodiny(Cursors.WaitCursor);
                AvROGrid1.BeginUpdate();
                try
                {
                    nastavProbihaNacitaniDat(true, null);
                    AvTrace.WriteToTrace("Begin RefreshRow, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());
                    DataTable table = null;

                    if (this.objektProLoad != null)
                    {
                        // Loads the single record by its ID. An empty result passes null to the
                        // grid's RefreshRow.
                        table = objektProLoad.LoadTable(uid);

                        if (table != null && table.Rows.Count > 0)
                            AvROGrid1.RefreshRow(uid, table.Rows[0]);
                        else
                            AvROGrid1.RefreshRow(uid, null);
                    }
                    // The refreshed row becomes current and is synchronized only when at most one
                    // row is selected, or when GetSelectedRows returns null. This leaves a
                    // multi-selection undisturbed.
                    bool neniVybran = true;
                    if (GetSelectedRows() != null)
                        neniVybran = (GetSelectedRowsCount() <= 1); 

                    if (neniVybran)
                    {
                        //nastavi jako aktuální
                        int pos = AvROGrid1.SelectRows(IDIdentifier, uid);
                        if (pos == -1)
                        {
                        }
                        else
                        {
                            OnSynchronize(uid, AvROGrid1.CurrentDataRow);
                        }

                    }

                    table = AvROGrid1.GetDataTable();
                    if (this.objektProLoad != null)
                    {
                        // When the table is now empty, OnSynchronize is called with null, null;
                        // when exactly one row is left, it becomes current.
                        if (table.Rows.Count == 0)
                        {
                            OnSynchronize(null, null);
                        }
                        else if (table.Rows.Count == 1)
                        {

                            AvROGrid1.CurrentRowNumber = 0;

                        }
                    }
                    AvTrace.WriteToTrace("End RefreshRow, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, Session.Current.ID.ToString());
                }
                catch (Exception e)
                {
                    // The loading state is ended both here and in finally; the second call repeats
                    // the same settings.
                    nastavProbihaNacitaniDat(false, null);
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                }
                finally
                {
                    nastavProbihaNacitaniDat(false, null);
                    AvROGrid1.EndUpdate();
                    ShowSelectedRow();
                    shodHodiny();
                    Custom.CekaciOkno.ShodOkno(guid);
                }
            }
        }

        /// <summary>
        /// Nastavení překladu z názvů datových sloupců na uživatelské názvy.
        /// </summary>
        /// <param name="dataSetNames">Názvy datových sloupců.</param>
        /// <param name="publicNames">Uživatelské názvy sloupců.</param>
        public void ColumnMapping(string[] dataSetNames, string[] publicNames)
        {
            // Builder users are told about duplicates in dataSetNames. A call from outside stores
            // publicNames as the originals used by the caption dialog.
            if (AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Builder)
                duplicitniSloupce(dataSetNames, "Pole dataSetNames předané do metody ColumnMapping, obsahuje duplicitní názvy sloupců", true);

            if (!vkladamJaZevnitr)
                puvodniPublicNames = publicNames;
            AvROGrid1.ColumnMapping(dataSetNames, publicNames);
            nastavBtnPopiskySloupcuEnabled(); 
        }


        /// <summary>
        /// Nastavení překladu z názvů datových sloupců na uživatelské názvy.
        /// </summary>
        /// <param name="dataSetNames">Názvy datových sloupců.</param>
        /// <param name="publicNames">Uživatelské názvy sloupců.</param>
        /// <param name="guidsProPravo">GUIDy sloupců.</param>
        public void ColumnMapping(string[] dataSetNames, string[] publicNames, string[] guidsProPravo)
        {
            // Same as the two-argument overload, but the grid also receives guidsProPravo.
            if (AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Builder)
                duplicitniSloupce(dataSetNames, "Pole dataSetNames předané do metody ColumnMapping, obsahuje duplicitní názvy sloupců", true);
            if (!vkladamJaZevnitr)
                puvodniPublicNames = publicNames;
            AvROGrid1.ColumnMapping(dataSetNames, publicNames, guidsProPravo);
            nastavBtnPopiskySloupcuEnabled(); 
        }

        /// <summary>
        /// Metoda kontroluje, zda pole dataSetNames obsahuje duplicitní názvy sloupců.
        /// </summary>
        /// <param name="dataSetNames">Data pro kontrolu duplicitních sloupců.</param>
        /// <param name="hlaska">Text hlášky zobrazené při nalezení duplicit.</param>
        /// <param name="hlaskaDevelopersOnly">Pokud je true, hláška se zobrazí jen vývojářům.</param>
        /// <returns>Seznam duplicitních názvů oddělený čárkou, nebo null.</returns>
        private string duplicitniSloupce(string[] dataSetNames, string hlaska, bool hlaskaDevelopersOnly)
        {
            // The inner loop skips the first equal name and records the name at its second match.
            // A name that occurs k times is therefore added k times. Example: [a, b, a] gives a,
            // a.
            string errors = null;
            if (dataSetNames != null)
            {
                foreach (string dsn in dataSetNames)
                {
                    bool nalezen = false;
                    foreach (string dsn2 in dataSetNames)
                    {
                        if (dsn == dsn2)
                        {
                            if (nalezen)
                            {
                                errors += dsn + ", ";
                                break;
                            }
                            else
                                nalezen = true;
                        }
                    }
                }
                // The trailing separator is cut off. When there are no duplicates, the result
                // stays null.
                if (errors != null && errors.EndsWith(", "))
                    errors = errors.Substring(0, errors.Length - 2);
                if (errors != null && errors != "" && hlaska != null && hlaska != "")
                {
                    // With hlaskaDevelopersOnly the message appears only for Builder users, titled
                    // Developers only message; otherwise it appears for everyone under Info.
                    if (!hlaskaDevelopersOnly || AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Builder)
                    {
                        string titulek = "Info";
                        if (hlaskaDevelopersOnly)
                            titulek = "Developers only message";
                        AvMessageBox.Show(hlaska + ":\r\n\r\n" + errors, titulek);
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Vyfiltruje řádky gridu podle zadaného výrazu.
        /// </summary>
        /// <param name="filter">Výraz filtru.</param>
        /// <seealso cref="RefreshDataset()"/>
        /// <seealso cref="RefreshDataset(int, bool)"/>
        public virtual void FiltrujSe(string filter) 
        {
            // Unless the grid is locked (Zamceno), the current row number is assigned back to the
            // grid after filtering.
            AvROGrid1.FiltrujSe(filter);
            if(!AvROGrid1.Zamceno)
                AvROGrid1.CurrentRowNumber = AvROGrid1.CurrentRowNumber;
        
        }

        /// <summary>
        /// Nastavení doplňujících podmínek filtru.
        /// </summary>
        /// <param name="uids">Identifikátory podmínek.</param>
        /// <param name="publicNames">Názvy, které uživatel vidí ve filtru.</param>
        /// <param name="types">Typy podmínek.</param>
        public void SetAdditionalFilterConditions(string[] uids, string[] publicNames, Type[] types)
        {
            // Messages about invalid input appear only when JsemNaProseku returns true. Invalid
            // input is otherwise ignored and the earlier conditions stay.
            bool ok = true;
            if (uids == null)
            {
                if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                    AvMessageBox.Show("AvSeznamSCudly.SetAdditionalFilterConditions: parametr uids nemůže být null.");
                ok = false;
            }
            if (ok && publicNames == null)
            {
                if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                    AvMessageBox.Show("AvSeznamSCudly.SetAdditionalFilterConditions: parametr publicNames nemůže být null.");
                ok = false;
            }
            if (ok && types == null)
            {
                if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                    AvMessageBox.Show("AvSeznamSCudly.SetAdditionalFilterConditions: parametr types nemůže být null.");
                ok = false;
            }
            if (ok && (uids.Length != types.Length || uids.Length != publicNames.Length))
            {
                if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                    AvMessageBox.Show("AvSeznamSCudly.SetAdditionalFilterConditions: pole předaná do metody musí mít shodnou délku.");
                ok = false;
            }
            if (ok && uids.Length == 0)
            {
                if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                    AvMessageBox.Show("AvSeznamSCudly.SetAdditionalFilterConditions: pole předaná do metody musí obsahovat alespoň jednu položku.");
                ok = false;
            }
            if (ok)
            {
                if (additionalFilterConditions == null)
                    additionalFilterConditions = new Dictionary<string[], Type>();
                else
                    additionalFilterConditions.Clear();
                // The dictionary's Count serves as the index: the n-th uid pairs with
                // publicNames[n] and types[n]. Keys are new arrays compared by reference, so
                // duplicate uids do not collide and lookups need the key instances from
                // GetAdditionalFilterConditions.
                foreach (string uid in uids)
                    additionalFilterConditions.Add(new string[] { uid, publicNames[additionalFilterConditions.Count] }, types[additionalFilterConditions.Count]);
            }
        }
        private Dictionary<string[], Type> additionalFilterConditions = null;
        public Dictionary<string[], Type> GetAdditionalFilterConditions()
        {
            return additionalFilterConditions;
        }


        #region FilterTypeMapping
        /// <summary>
        /// Nastavení překladu mezi sloupci a typy filtru.
        /// </summary>
        /// <param name="nazevSloupecku">Názvy sloupců.</param>
        /// <param name="typ">Typy filtru pro sloupce.</param>
        public void SetFilterTypeMapping(string[] nazevSloupecku, string[] typ)
        {
            SetFilterTypeMapping(nazevSloupecku, typ, null);
        }
        /// <summary>
        /// Replaces any earlier mapping. realTypy, when given, must be at least as long as typ;
        /// when it is null every real type stays null.
        /// </summary>
        public void SetFilterTypeMapping(string[] nazevSloupecku, string[] typ, Type[] realTypy)
        {
            if (nazevSloupecku.Length != typ.Length)
                throw new Exception("Pole předaná do metody SetFilterTypeMapping musí mít shodnou délku.");
            filterMapping = new string[typ.Length, 2];
            realFilterTypeMapping = new Type[typ.Length];

            for (int i = 0; i < typ.Length; i++)
            {
                filterMapping[i, 0] = nazevSloupecku[i];
                filterMapping[i, 1] = typ[i];
                if (realTypy != null)
                    realFilterTypeMapping[i] = realTypy[i];
            }
        }

        private Dictionary<string, Type> typesForFilterTypeMapping = null;
        /// <summary>
        /// Typy filtru namapované na sloupce metodou SetFilterTypeMapping(string, Type).
        /// </summary>
        public Dictionary<string, Type> TypesForFilterTypeMapping
        {
            get
            {
                return typesForFilterTypeMapping;
            }
        }

        private Dictionary<string, object> objectsForFilterTypeMapping = null;
        /// <summary>
        /// Objekty filtru namapované na sloupce metodou SetFilterTypeMapping(string, object).
        /// </summary>
        public Dictionary<string, object> ObjectsForFilterTypeMapping
        {
            get
            {
                return objectsForFilterTypeMapping;
            }
        }

        /// <summary>
        /// Nastavuje typový filtr.
        /// </summary>
        /// <param name="_nazevSloupecku">Sloupec pro jméno.</param>
        /// <param name="_typ">Typ pro jméno.</param>
        public void SetFilterTypeMapping(string _nazevSloupecku, Type _typ)
        {
            if(typesForFilterTypeMapping == null)
                typesForFilterTypeMapping = new Dictionary<string, Type>();
            // Dictionary.Add throws ArgumentException when the same column is mapped twice.
            typesForFilterTypeMapping.Add(_nazevSloupecku, _typ);
        }

        /// <summary>
        /// Nastavuje typový filtr.
        /// </summary>
        /// <param name="_nazevSloupecku">Sloupec pro jméno.</param>
        /// <param name="_object">Objekt pro jméno.</param>
        public void SetFilterTypeMapping(string _nazevSloupecku, object _object)
        {
            if(objectsForFilterTypeMapping == null)
                objectsForFilterTypeMapping = new Dictionary<string, object>();
            // Like the type overload, mapping the same column twice throws ArgumentException.
            objectsForFilterTypeMapping.Add(_nazevSloupecku, _object);
        }

        /// <summary>
        /// Vrací reálné typy pro mapování filtru. 
        /// </summary>
        /// <returns>Typy pro filtr.</returns>
        public Type[] GetRealFilterTypeMapping()
        {
            return realFilterTypeMapping;
        }

        /// <summary>
        /// Vrací mapování sloupců na typy filtru.
        /// </summary>
        /// <returns>Pole názvů sloupců a typů filtru.</returns>
        public string[,] GetFilterTypeMapping()
        {
            return filterMapping;
        }

        private Type[] realFilterTypeMapping = null;
        private string[,] filterMapping = null;

        
        #endregion FilterTypeMapping

        #region SeznamyProVyber
        /// <summary>
        /// Vrací seznamy pro výběr, které jsou nastaveny metodou SetSeznamyProVyber.
        /// </summary>
        /// <returns>Seznamy pro výběr.</returns>
        public CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma[] GetSeznamyProVyber()
        {
            // Returns a new array of the lists wrapped by each filter object, or null when none
            // were set.
            if (seznamyObjectProVyber == null)
                return null;
            else
            {
                CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma[] pom = 
                    new CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma[seznamyObjectProVyber.Length];
                for (int i = 0; i < seznamyObjectProVyber.Length; i++)
                {
                    pom[i] = seznamyObjectProVyber[i].SeznamSCudly;
                }
                return pom;
            }
        }
        private CYVETO.WinControls.Filter.AvSeznamSCudlyProFilterObject[] seznamyObjectProVyber = null;

        public CYVETO.WinControls.Filter.AvSeznamSCudlyProFilterDefOnly[] GetSeznamyDefOnlyProVyber()
        {
            return sezObjProVyberDefOnly;
        }
        /// <summary>
        /// Vloží seznamy, které budou použity pro výběr filtru.
        /// </summary>
        /// <param name="sezObjProVyberDefOnly">Definice seznamů pro výběr.</param>
        public void SetSeznamyProVyber(CYVETO.WinControls.Filter.AvSeznamSCudlyProFilterDefOnly[] sezObjProVyberDefOnly)
        {
            // The object array is only sized here. Each definition receives its index and this
            // grid through NastavIndexAGridAgendy.
            this.sezObjProVyberDefOnly = sezObjProVyberDefOnly;

            seznamyObjectProVyber = new CYVETO.WinControls.Filter.AvSeznamSCudlyProFilterObject[sezObjProVyberDefOnly.Length];
            for (int i = 0; i < this.sezObjProVyberDefOnly.Length; i++)
                this.sezObjProVyberDefOnly[i].NastavIndexAGridAgendy(i, this);
        }
        private CYVETO.WinControls.Filter.AvSeznamSCudlyProFilterDefOnly[] sezObjProVyberDefOnly = null;

        public CYVETO.WinControls.Filter.AvSeznamSCudlyProFilterObject[] GetSeznamyObjectProVyber()
        {
            return seznamyObjectProVyber;
        }

        /// <summary>
        /// Vloží seznamy, které budou použity pro výběr filtru.
        /// </summary>
        /// <param name="seznamyProVyber">Seznamy pro výběr.</param>
        public void SetSeznamyProVyber(AvSeznamSCudly[] seznamyProVyber)
        {
            // Wraps each list in a new filter object and replaces any earlier set;
            // sezObjProVyberDefOnly is left as it was.
            seznamyObjectProVyber = new CYVETO.WinControls.Filter.AvSeznamSCudlyProFilterObject[seznamyProVyber.Length];
            for (int i = 0; i < seznamyProVyber.Length; i++)
            {
                seznamyObjectProVyber[i] = new CYVETO.WinControls.Filter.AvSeznamSCudlyProFilterObject(seznamyProVyber[i]);
            }
        }

        /// <summary>
        /// Vloží seznamy, které budou použity pro výběr filtru.
        /// </summary>
        /// <param name="definitions">Definice seznamů pro výběr.</param>
        public void SetSeznamyProVyber(object[] definitions)
        {
            // Any other array type is ignored.
            if(definitions is CYVETO.WinControls.Filter.AvSeznamSCudlyProFilterDefOnly[])
                SetSeznamyProVyber(((CYVETO.WinControls.Filter.AvSeznamSCudlyProFilterDefOnly[])definitions));
        }
        #endregion

        #region SQLColumnMapping

        private string idParentSQLColumnName;

        public string IdParentSQLColumnName
        {
            get { return idParentSQLColumnName; }
            set { idParentSQLColumnName = value; }
        }

        private string idSqlColumnMaping;
        /// <summary>
        /// Název sloupce s identifikátorem pro mapování SQL sloupců.
        /// </summary>
        public string IdSqlColumnMaping
        {
            get { return idSqlColumnMaping; }
            set { idSqlColumnMaping = value; }
        }

        string hlavickaIdParamertName;
        /// <summary>
        /// Reprezentuje název parametru s identifikátorem hlavičky.
        /// </summary>
        public string HlavickaIdParamertName
        {
            get { return hlavickaIdParamertName; }
            set
            {
                hlavickaIdParamertName = value;
            }
        }

        private string[,] sqlColumnMapping;

        /// <summary>
        /// Slouží pro nastavení překladu z názvů sloupců seznamu na názvy SQL sloupců.
        /// </summary>
        /// <param name="nazevSloupecku">Názvy sloupců seznamu.</param>
        /// <param name="nazevProSQL">Názvy SQL sloupců.</param>
        public void SetSQLColumnMapping(string[] nazevSloupecku, string[] nazevProSQL)
        {
            // Replaces the whole mapping; arrays of different lengths throw before anything is
            // changed.
            if (nazevSloupecku.Length != nazevProSQL.Length)
                throw new Exception("Pole předaná do metody SetSQLColumnMapping musí mít shodnou délku.");
            sqlColumnMapping = new string[nazevProSQL.Length, 2];
            for (int i = 0; i < nazevProSQL.Length; i++)
            {
                sqlColumnMapping[i, 0] = nazevSloupecku[i];
                sqlColumnMapping[i, 1] = nazevProSQL[i];
            }
        }
        public void SetSQLColumnMapping(string nazevSloupecku, string nazevProSQL)
        {
            if (string.IsNullOrEmpty(nazevSloupecku) || string.IsNullOrEmpty(nazevProSQL))
                throw new Exception("Parametr nemůže být prázdný.");

            int iterace = 0;
            // Adds one pair by copying into an array one row longer. After the copy loop, iterace
            // equals the old row count, which is the index of the new row. Example: 2 existing
            // pairs give a new 3×2 array with the new pair at row 2.
            if (sqlColumnMapping == null)
                sqlColumnMapping = new string[1, 2];
            else
            {
                string[,] pom = sqlColumnMapping;
                sqlColumnMapping = new string[pom.GetLength(0) + 1, 2];
                for (iterace = 0; iterace < pom.GetLength(0); iterace++)
                {
                    sqlColumnMapping[iterace, 0] = pom[iterace, 0];
                    sqlColumnMapping[iterace, 1] = pom[iterace, 1];
                }
            }

            sqlColumnMapping[iterace, 0] = nazevSloupecku;
            sqlColumnMapping[iterace, 1] = nazevProSQL;
        }

        public string[,] GetSQLColumnMapping()
        {
            return sqlColumnMapping;
        }

        #endregion

        #region FilterColumnMapping

        private string[,] filterColumnMapping;

        /// <summary>
        /// Umožňuje překládat pro filtr názvy sloupců seznamu na názvy pro filtr.
        /// </summary>
        /// <param name="nazevSloupecku">Sloupec, který bude použit pro překlad.</param>
        /// <param name="nazevProFilter">Jméno, na které se bude sloupec překládat.</param>
        public void SetFilterColumnMapping(string nazevSloupecku, string nazevProFilter)
        {
            if (string.IsNullOrEmpty(nazevSloupecku) || string.IsNullOrEmpty(nazevProFilter))
                throw new Exception("Parametr nemůže být prázdný.");

            // Grows the array the same way as SetSQLColumnMapping: the new pair goes into the last
            // row, whose index is the old row count.
            int iterace = 0;
            if (filterColumnMapping == null)
                filterColumnMapping = new string[1, 2];
            else
            {
                string[,] pom = filterColumnMapping;
                filterColumnMapping = new string[pom.GetLength(0) + 1, 2];
                for (iterace = 0; iterace < pom.GetLength(0); iterace++)
                {
                    filterColumnMapping[iterace, 0] = pom[iterace, 0];
                    filterColumnMapping[iterace, 1] = pom[iterace, 1];
                }
            }

            filterColumnMapping[iterace, 0] = nazevSloupecku;
            filterColumnMapping[iterace, 1] = nazevProFilter;
        }

        /// <summary>
        /// Nastaví pro filtr překlad názvů sloupců seznamu na názvy pro filtr.
        /// </summary>
        /// <param name="nazevSloupecku">Sloupce, které budou použity pro překlad.</param>
        /// <param name="nazevProFilter">Jména, na které se budou sloupce překládat.</param>
        public void SetFilterColumnMapping(string[] nazevSloupecku, string[] nazevProFilter)
        {
            if (nazevSloupecku.Length != nazevProFilter.Length)
                throw new Exception("Pole předaná do metody SetFilterColumnMapping musí mít shodnou délku.");
            // Replaces any mapping built up by the single-pair overload.
            filterColumnMapping = new string[nazevProFilter.Length, 2];
            for (int i = 0; i < nazevProFilter.Length; i++)
            {
                filterColumnMapping[i, 0] = nazevSloupecku[i];
                filterColumnMapping[i, 1] = nazevProFilter[i];
            }
        }

        /// <summary>
        /// Vrací nastavenou hodnotu provedenou metodou SetFilterColumnMapping.
        /// </summary>
        /// <returns>Sloupce pro filtr.</returns>
        public string[,] GetFilterColumnMapping()
        {
            return filterColumnMapping;
        }
        #endregion

        #region SimpleFilterMapping

        private string[] simpleFilterMapping;

        /// <summary>
        /// Nastavení sloupců pro jednoduchý filtr.
        /// </summary>
        /// <param name="nazevSloupecku">Názvy sloupců.</param>
        public void SetSimpleFilterMapping(string[] nazevSloupecku)
        {
            // The names are copied, so later changes to the caller's array do not affect the
            // mapping.
            simpleFilterMapping = new string[nazevSloupecku.Length];
            for (int i = 0; i < nazevSloupecku.Length; i++)
            {
                simpleFilterMapping[i] = nazevSloupecku[i];
            }
        }

        /// <summary>
        /// Vrací sloupce pro jednoduchý filtr, případně null.
        /// </summary>
        /// <returns>Pole názvů sloupců.</returns>
        public string[] GetSimpleFilterMapping()
        {
            return simpleFilterMapping;
        }
        #endregion

        #region FixedFilters
        /// <summary>
        /// Nastaví pevné filtry.
        /// </summary>
        /// <param name="nazevFiltru">Názvy filtrů.</param>
        /// <param name="vyraz">Výrazy filtrů.</param>
        public void SetFixedFilters(string[] nazevFiltru, string[] vyraz)
        {
            SetFixedFilters(nazevFiltru, vyraz, 0);
        }
        /// <summary>
        /// Nastaví pevné filtry a výchozí zobrazovaný filtr. Každý filtr se přidá jako záložka s filtrem.
        /// </summary>
        /// <param name="nazevFiltru">Jméno nového filtru </param>
        /// <param name="vyraz">Podmínka pro nový filtr</param>
        /// <param name="vychozi">Pořadí výchozího filtru</param>
        public void SetFixedFilters(string[] nazevFiltru, string[] vyraz, int vychozi)
        {
            if (nazevFiltru.Length != vyraz.Length)
                throw new Exception("Pole předaná do metody SetFixedFilters musí mít shodnou délku.");
            fixedFilters = new string[vyraz.Length, 2];
            for (int i = 0; i < vyraz.Length; i++)
            {
                fixedFilters[i, 0] = nazevFiltru[i];
                fixedFilters[i, 1] = vyraz[i];
            }
            // Each call adds one tab per fixed filter to the strip. A non-zero vychozi is
            // remembered, and requeryThread selects that tab after the next load; 0 leaves the
            // earlier default.
            nahodPevneFiltry(vychozi);
        }

        /// <summary>
        /// Přidá záložky pro pevné filtry a nastaví výchozí záložku.
        /// </summary>
        /// <param name="vychozi">Index výchozího filtru.</param>
        private void nahodPevneFiltry(int vychozi)
        {
            if (fixedFilters != null)
            {
                for (int i = 0; i < fixedFilters.GetLength(0); i++)
                {
                    avFilterTabPage1.PridejZalozkuSFiltrem(fixedFilters[i, 0], fixedFilters[i,1], true);
                }
            }
            if(vychozi != 0)
                vychoziZalozkaProFiltr = vychozi;
        }
        private string[,] fixedFilters = null;
        private int vychoziZalozkaProFiltr = 0;


        #endregion

        #region CheckBox indexes

        /// <summary>
        /// Checkbox sloupce mají pevné místo.
        /// </summary>
        /// <remarks>
        /// Tento sloupec nemají přesouvat.
        /// </remarks>
        public string[] CheckBoxColumns
        {
            get { return AvROGrid1.CheckBoxColumns; }
            set { AvROGrid1.CheckBoxColumns = value; }
        }
        #endregion CheckBox indexes

        #region Invisible indexes

        /// <summary>
        /// Invisible columns names
        /// </summary>
        public string[] InvisibleColumns
        {
            get { return AvROGrid1.InvisibleColumns; }
            set { AvROGrid1.InvisibleColumns = value; }
        }
        #endregion Invisible indexes

        #region LongDateTimeColumns

        /// <summary>
        /// LongDateTimeColumns columns names
        /// </summary>
        public string[] LongDateTimeColumns
        {
            get { return AvROGrid1.LongDateTimeColumns; }
            set { AvROGrid1.LongDateTimeColumns = value; }
        }
        #endregion LongDateTimeColumns

        #region MultiSelect
        /// <summary>
        /// Označuje, zda seznam umožňuje vícenásobný výběr. Pokud je hodnota nastavena na true, pak je možné vybrat
        /// více položek v seznamu.
        /// </summary>
        public bool IsMultiSelect
        {
            get
            {
                return AvROGrid1.IsMultiSelect;
            }
            set
            {
                AvROGrid1.IsMultiSelect = value;
            }
        }
        #endregion

        #region ShowFiltrMenu
        /// <summary>
        /// Zobrazení menu filtru; vždy false.
        /// </summary>
        public bool ShowFiltrMenu
        {
            // Always returns false.
            get { return false; }
        }
        #endregion ShowFiltrMenu

        #region multiselect
        /// <summary>
        /// Vrací počet vybraných řádků v gridu. 
        /// </summary>
        /// <returns>Počet vybraných řádků.</returns>
        public int GetSelectedRowsCount()
        {
            return AvROGrid1.GetSelectedRowsCount();
        }
        /// <summary>
        /// Volání metody z gridu se seznamem řádků, které jsou v něm vybrány.
        /// </summary>
        /// <returns>DataTable s vybranými řádky v gridu.</returns>
        /// <seealso cref="AvROGrid.GetSelectedRows()"/>
        public DataTable GetSelectedRows()
        {
            return AvROGrid1.GetSelectedRows();
        }

        /// <summary>
        /// Vybere všechny řádky.
        /// </summary> 
        public void SelectAll()
        {
            AvROGrid1.SelectAll();
        }

        /// <summary>
        /// Odznačuje řádky.
        /// </summary>
        public void ClearSelection()
        {
            AvROGrid1.ClearSelection();
            // Raises SelectionChange(0) directly, without the check in AvROGrid1_SelectionChange
            // that passes on a zero count only when there is no current row.
            if (SelectionChange != null)
                SelectionChange(0);
        }
        #endregion multiselect

        #region options in XML

        /// <summary>
        /// Prefix pro GuidForXML.
        /// </summary>
        private string prefixForGuidForXML = null;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue((string)null)]
        public string PrefixForGuidForXML
        {
            get { return prefixForGuidForXML; }
            set { prefixForGuidForXML = value; }

        }
        private string guidForXML = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue((string)null)]
        public string GuidForXML_old
        {
            // Key format without the prefix: guidForXML, or the SQL object name when guidForXML is
            // empty, or null with neither. ReadOptionFromXML falls back to it when nothing is
            // stored under GuidForXML.
            get
            {
                string pomG = guidForXML;
                try
                {
                    if (string.IsNullOrEmpty(guidForXML) && objektProLoad != null)
                        pomG = objektProLoad.SQLObjectName;
                }
                catch (System.Runtime.Remoting.RemotingException e)
                {
                    // Only a RemotingException whose message contains Requested Service not found
                    // is reported; other remoting errors are ignored and the key built so far is
                    // returned.
                    if (e.Message.IndexOf("Requested Service not found") != -1)
                        CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                }
                return pomG;
            }

        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue((string)null)]
        public string GuidForXML
        {
            // Example: prefix P and key G give P_G. Prefix P with no key gives P followed directly
            // by the SQL object name, with no underscore. With nothing set and no source, the
            // result is an empty string.
            get
            {
                string pomG = prefixForGuidForXML;
                if (!string.IsNullOrEmpty(prefixForGuidForXML) && !string.IsNullOrEmpty(guidForXML))
                    pomG += "_";
                pomG += guidForXML;
                try
                {
                    if (string.IsNullOrEmpty(guidForXML) && objektProLoad != null)
                        pomG += objektProLoad.SQLObjectName;
                }
                catch (System.Runtime.Remoting.RemotingException e)
                {
                    if (e.Message.IndexOf("Requested Service not found") != -1)
                        CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                }

                return pomG;
            }
            // Setting the key directly also stops the ObjektProLoad setter from replacing it with
            // the SQL object name.
            set { guidForXML = value; }

        }

        /// <summary>
        /// Uložení nastavení gridu pod zadaným identifikátorem.
        /// </summary>
        /// <param name="uid"></param>
        public void SaveOptionToXML(string uid)
        {
            AvROGrid1.SaveOptionToXML(uid);
        }

        /// <summary>
        /// Uložení nastavení do XML
        /// </summary>
        public void SaveOptionToXML()
        {
            // Besides saving grid and filter-strip settings, it drops the synchronization target
            // and stops the refresh timer, so after this call the list no longer synchronizes or
            // refreshes on a timer.
            try
            {
                ObjektProSynchronizaci = null;
                AvROGrid1.SaveOptionToXML(GuidForXML);
                avFilterTabPage1.SaveOptionToXML();
                if (tajmr != null)
                {
                    tajmr.Interval = 1000000;
                    tajmr.Stop();
                    tajmr.Tick -= new EventHandler(timerTick);
                    tajmr = null;
                }
            }
            catch (Exception e)
            {
                CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Načtení nastavení z XML
        /// </summary>
        /// <param name="uid">Indetifikátor nastavení</param>
        public void ReadOptionFromXML(string uid)
        {
            // Does nothing while AllowReadOptionFromXML is false.
            if (allowReadOptionFromXML)
                AvROGrid1.ReadOptionFromXML(uid);
        }

        private bool allowReadOptionFromXML = true;

        /// <summary>
        /// Povolení načítání nastavení z XML.
        /// </summary>
        /// <remarks>
        /// DEFAULT TRUE!!
        /// </remarks>
        public bool AllowReadOptionFromXML
        {
            get { return allowReadOptionFromXML; }
            set { allowReadOptionFromXML = value; }
        }

        /// <summary>
        /// Načtení nastavení z XML. Uid je stanoveno jako GuidForXML.
        /// </summary>
        public void ReadOptionFromXML()
        {
            if (allowReadOptionFromXML)
            {
                // Settings stored under the current key take priority. Otherwise the key format
                // without the prefix is tried, and the filter strip reads its own settings either
                // way.
                if (AvROGrid1.OptionInXMLExists(GuidForXML))
                    AvROGrid1.ReadOptionFromXML(GuidForXML);
                else
                    AvROGrid1.ReadOptionFromXML(GuidForXML_old);
                avFilterTabPage1.ReadOptionFromXML();
            }
        }

        #endregion

        #region doubleClick

        private CYVETO.CYVETOFramework.AvSeznamMenu.Item itemForDoubleClick;
        /// <summary>
        /// Pokud je nastavena menu položka pro DoubleClick, pak při dvojím kliknutí myši dojde k provedení menu položky.
        /// </summary>
        public CYVETO.CYVETOFramework.AvSeznamMenu.Item ItemForDoubleClick
        {
            get
            {
                return itemForDoubleClick;
            }
            set
            {
                itemForDoubleClick = value;
            }
        }

        private void AvROGrid1_DoubleClick(object sender, EventArgs e)
        {
            // Ignored after OdstranSiObjekty. An enabled item is run through its parent's Click
            // with the item ID and then through the item's own ItemClick; a disabled item is
            // skipped.
            if (!odstranSiObjektyVolano)
                if (ItemForDoubleClick != null && ItemForDoubleClick.Enabled)
                {
                    ItemForDoubleClick.Parent.Click(ItemForDoubleClick.ID);
                    ItemForDoubleClick.ItemClick(ItemForDoubleClick.ID.ToString());
                }
        }

        public event EventHandler DoubleClick
        {
            // Subscriptions are forwarded to the grid's DoubleClick. Handlers added here therefore
            // run on grid double-clicks, next to AvROGrid1_DoubleClick.
            add
            {
                AvROGrid1.DoubleClick += value;
            }
            remove
            {
                AvROGrid1.DoubleClick -= value;
            }
        }

        #endregion

        #region ShowSelectedRow

        public void ShowSelectedRow()
        {
            AvROGrid1.ShowSelectedRow();
        }
        #endregion ShowSelectedRow

        #region PolozkyProGridReport
        /// <summary>
        /// Položky pro tvorbu reportu z gridu.
        /// </summary>
        public string[,] PolozkyProGridReport
        {
            get
            {
                return polozkyProGridReport;
            }
            set
            {
                polozkyProGridReport = value;
            }
        }
        private string[,] polozkyProGridReport = null;
        #endregion PolozkyProGridReport


        #region trideni agregacnich sloupcu

        /// <summary>
        /// Vrací názvy agregačních sloupců v gridu.
        /// </summary>
        public string[] AggregateColumnsNames
        {
            get
            {
                return AvROGrid1.AggregateColumnsNames;
            }
        }


        /// <summary>
        /// Grid Summary Row function types (Count, Sum, Avg, Max, Min)
        /// </summary>
        public SummaryType[] AggregateColumnsFunctions
        {
            get
            {
                return AvROGrid1.AggregateColumnsFunctions;
            }
        }

        /// <summary>
        ///  Nastavení agregačních sloupců gridu.
        /// </summary>
        /// <param name="names">Názvy agregačních sloupců v gridu.</param>
        /// <param name="functions"> Grid Summary Row function types (Count, Sum, Avg, Max, Min)</param>
        /// <param name="inColumns">Sloupce, ve kterých se agregace zobrazí.</param>
        /// <param name="texts">Grid Summary Row texts</param>
        public void SetAggregateColumns(string[] names, SummaryType[] functions, string[] inColumns, string[] texts)
        {
            AvROGrid1.SetAggregateColumns(names, functions, inColumns, texts);
        }

        /// <summary>
        /// Nastavení agregačních sloupců gridu s funkcemi COUNT, SUM, MIN, MAX, AVG.
        /// </summary>
        /// <param name="names">Názvy agregačních sloupců.</param>
        /// <param name="functions">Agregační funkce.</param>
        public void SetAggregateColumns(string[] names, SummaryType[] functions)
        {
            // Passes null for inColumns and texts.
            SetAggregateColumns(names, functions, null, null);
        }

        #endregion

        #region FilterSortGroupping Enabled

        /// <summary>
        /// Nastaví nebo vrátí, zda je v gridu povoleno filtrování.
        /// </summary>
        public bool FilterEnabled
        {
            get
            {
                return AvROGrid1.FilterEnabled;
            }
            set
            {
                AvROGrid1.FilterEnabled = value;
            }
        }

        /// <summary>
        /// Nastaví nebo vrátí, zda je v gridu povoleno třídění.
        /// </summary>
        public bool SortEnabled
        {
            get
            {
                return AvROGrid1.SortEnabled;
            }
            set
            {
                AvROGrid1.SortEnabled = value;
            }
        }

        /// <summary>
        /// Pamatuje si výběr po setřídění.
        /// </summary>
        public bool PamatovatVyberPoSort
        {
            get
            {
                return AvROGrid1.PamatovatVyberPoSort;
            }
            set
            {
                AvROGrid1.PamatovatVyberPoSort = value;
            }
        }


        public bool GroupingEnabled
        {
            get
            {
                return AvROGrid1.GroupingEnabled;
            }
            set
            {
                AvROGrid1.GroupingEnabled = value;
            }
        }

        public bool GroupPanelShow
        {
            get
            {
                return AvROGrid1.GroupPanelShow;
            }
            set
            {
                AvROGrid1.GroupPanelShow = value;
            }
        }

        #endregion
        #region show FilterTabPage
        bool filterTabPageVisible = true;

        [DefaultValue(true)]
        public bool FilterTabPageVisible
        {
            get { return filterTabPageVisible; }
            set
            {
                // Hiding the strip moves the caption button 72 pixels right and 2 down, and
                // showing it moves the button back. The check stops repeated shifts when the same
                // value is set again.
                if (filterTabPageVisible != value)
                {
                    if (value == true)
                    {
                        btnPopiskySloupcu.Top = 0;
                        btnPopiskySloupcu.Left -= 72;
                    }
                    else
                    {
                        btnPopiskySloupcu.Top = 2;
                        btnPopiskySloupcu.Left += 72;
                    }
                }
                filterTabPageVisible = value;
                avFilterTabPage1.Visible = value;
            }
        }
        #endregion show FilterTabPage

        public override ContextMenu ContextMenu
        {
            // Returns null once the grid has been released; the setter needs the grid to exist.
            get
            {
                if (AvROGrid1 != null)
                    return AvROGrid1.ContextMenu;
                else
                    return null;
            }
            set { AvROGrid1.ContextMenu = value; }
        }

        /// <summary>
        /// Refresh timer created by SetRefreshInterval. SaveOptionToXML, OdstranSiObjekty and a
        /// non-positive interval stop and discard it.
        /// </summary>
        System.Windows.Forms.Timer tajmr = null;

        /// <summary>
        /// Refresh the rows.
        /// </summary>
        /// <param name="object_sender">Object send the event.</param>
        /// <param name="argumenty">Argumenty poskytovaný událostí.</param>
        private void timerTick(Object object_sender, EventArgs argumenty)
        {
            // Each tick runs RefreshDataset, which uses a thread while veVlakne is still set.
            // Errors are reported rather than thrown.
            try
            {
                RefreshDataset();
            }
            catch (Exception e)
            {
                CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
            }
        }

        public CYVETO.WinControls.Custom.ZaltevexGridStyle[] ColorStyles
        {
            get
            {
                return AvROGrid1.ColorStyles;
            }
            set
            {
                AvROGrid1.ColorStyles = value;
            }
        }

        public void SetRefreshInterval(int second)
        {
            // Seconds are converted to milliseconds, so 30 gives 30000. Zero or a negative value
            // stops and discards the timer. A value large enough to overflow second * 1000 wraps
            // around in an unchecked context.
            if (second > 0)
            {
                if (tajmr == null)
                {
                    tajmr = new System.Windows.Forms.Timer();
                    tajmr.Tick += new EventHandler(timerTick);
                }
                tajmr.Interval = second * 1000;
                tajmr.Start();
            }
            else
            {
                if (tajmr != null)
                {
                    tajmr.Interval = 1000000;
                    tajmr.Stop();
                    tajmr.Tick -= new EventHandler(timerTick);
                    tajmr = null;
                }
            }

        }

        public void InitializeInfoBar(string[] texty)
        {
            AvROGrid1.InitializeInfoBar(texty);
        }

        public void SetInfoBarText(int index, string newText)
        {
            AvROGrid1.SetInfoBarText(index, newText);
        }

        public void RefreshFiltr()
        {
            avFilterTabPage1.RefreshFiltr();
        }


       

        public int Count
        {
            get
            {
                // Counts the rows of the table returned by GetDataTable, so the grid must have a
                // table bound.
                return GetDataTable().Rows.Count;
            }
        }

        /// <summary>
        /// The explicit IControl members forward to the control's own Size, Location, Name and
        /// TabIndex.
        /// </summary>
        System.Drawing.Size CYVETO.WinControls.Interfaces.IControl.Size
        {
            get { return this.Size; }
            set { this.Size = value; }

        }

        System.Drawing.Point CYVETO.WinControls.Interfaces.IControl.Location
        {
            get { return this.Location; }
            set { this.Location = value; }
        }

        string CYVETO.WinControls.Interfaces.IControl.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        int CYVETO.WinControls.Interfaces.IControl.TabIndex
        {
            get { return this.TabIndex; }
            set { this.TabIndex = value; }
        }

        #endregion
    }

}
