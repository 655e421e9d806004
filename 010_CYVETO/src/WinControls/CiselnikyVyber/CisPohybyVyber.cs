using System;
using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.CiselnikyVyber
{	
	public class CiselnikPohybyVyber : AvFormBasedOnUserControl, CYVETO.CYVETOFramework.Interfaces.ISourceProFiltry, IWhereAbleControl, ICloneable, IUID
	{
        private string uid;
        private string[] povoleneOperatory = null;
        private string prednastavitOperator = null;
        private string hodnotaKPredvyplneni = null;
        private int topProSimple = -1;
        private int tabIndexProSimple = 0;
        private int topProDetail = 0;
        private int tabIndexProDetail = 0;
        
        [System.ComponentModel.DefaultValue(null)]
        public string UID
        {
          get { return this.uid; }
          set { this.uid = value; }
        }
        
        /// <summary>
      /// Vstupuje do rozhrani ICloneable a pry je jeste potreba jinde.
      /// Tyto op. maji totiz ruzny vliv.
      /// Je to pole textovych hodnot operatoru
      /// </summary>
      public string[] PovoleneOperatory
      {
        get { return povoleneOperatory;}
        set { povoleneOperatory = value; }
      }

      /// <summary>
      /// Tato hodnota je ten operator, ktery bude prednastaven
      /// </summary>
      public string PrednastavitOperator
      {
        get { return prednastavitOperator; }
        set { prednastavitOperator = value; }
      }

      /// <summary>
      /// Zde si da ten, kdo nas bude integrovat vedet jakou konstantu si navaze na jeho 'ovladaci prvek'
      /// </summary>
      public string HodnotaKPredvyplneni
      {
        get { return hodnotaKPredvyplneni; }
        set { hodnotaKPredvyplneni = value; }
      }

      /// <summary>
      /// Tato hodnota predstavuje The Top pro ovladane prvky.
      /// Pokud je zadana hodnota -1 tak se nemeni.
      /// </summary>
      public int TopProSimple
      {
        get { return topProSimple; }
        set { topProSimple = value; }
      }
      /// <summary>
      /// Tato hodnota predstavuje The Index poradi pro ovladane prvky.
      /// Pokud je zadana hodnota 0 tak se nemeni.
      /// </summary>
      public int TabIndexProSimple
      {
        get { return tabIndexProSimple; }
        set { tabIndexProSimple = value; }
      }

      /// <summary>
      /// Tato hodnota predstavuje The Top pro ovladane prvky.
      /// Pokud je zadana hodnota 0 tak se nemeni. U detailu je to ta nejniz
      /// zobrazena hodnota. Nastaveni na -1 znamena zobrazit asi dole.
      /// </summary>
      public int TopProDetail
      {
        get { return topProDetail; }
        set { topProDetail = value; }
      }

      /// <summary>
      /// Tato hodnota predstavuje The Index poradi pro ovladane prvky.
      /// Pokud je zadana hodnota 0 tak se nemeni. U detailu je to ta nejvyssi
      /// zobrazena hodnota. Nastaveni na -1 znamena zobrazit asi dole.
      /// </summary>
      public int TabIndexProDetail
      {
        get { return tabIndexProDetail; }
        set { tabIndexProDetail = value; }
      }

      
		/// <summary>
		/// Pole u detailu
		/// </summary>
		public string DetailField
		{
            get
            {
                return "popis";
            }
		}

		/// <summary>
		/// Pole, ktere se zobrazuje vice nez jednou
		/// </summary>
		public string DisplayField 
		{
			get { return "cisloPohybu";}
		}

        /// <summary>
        /// Pole do idecka
        /// </summary>
        public string KeyField
        {
            get { return "id"; }
        }

        public string GuidProXML
		{
			get
			{
				return grid.GuidForXML;
                
			}
		}


		public virtual System.Data.DataView DataProCiselnik
		{
   			get
			{
				// On first access the grid has no table yet, so the data is loaded here with
				// multiselect applied first; callers can read the view without calling PripojData
				// themselves.
				if (grid.AvROGrid1.GetDataTable() == null)
				{
					// IsMultiSelect must be set before loading so that the grid's selection mode
					// matches the Multiselect override.
					IsMultiSelect = Multiselect;
					PripojData(null,1);

				}
				return (grid.AvROGrid1.GetDataTable().DefaultView);
			}
        }

        public virtual bool Multiselect
		{
			get {return true;}
		}

        public virtual bool UseTempTable
        {
            get { return true; }
        }
		public bool NewWindow
		{
			get {return true;}
		}
		/// <summary>
		/// Jmena dataset sloupcu
		/// </summary>
		public string[] DataSetNames
		{
			get 
			{
				return new string[]{"cisloPohybu","popis"};
			}
		}

		/// <summary>
		/// Jmena verejne dataset sloupcu
		/// </summary>
		public string[] PublicNames
		{
			get 
			{
				return new string[]{"Kód", "Popis"};
			}
		}

		#region ISourceProFiltry Members
		/// <summary>
		/// Tato obsahuje vyplnene hodnoty
		/// </summary>
		private CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty objektVyplneneHodnoty;

		public CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty ObjektVyplneneHodnoty
		{
			get {return this.objektVyplneneHodnoty; }
			set { this.objektVyplneneHodnoty = value; }
		}


		#endregion

        private event EventHandler afterValueChangeHandler;

		/// <summary>
		/// Udalost AfterValueChange
		/// </summary>
		public event EventHandler AfterValueChange
		{
			add{ afterValueChangeHandler = (EventHandler) Delegate.Combine(afterValueChangeHandler, value); }
			remove{ afterValueChangeHandler = (EventHandler) Delegate.Remove(afterValueChangeHandler, value); }
		}

		private CYVETO.WinControls.Agendy.DataProSeznam sezPohyby;
        public AvSeznamSCudly grid;

        private AvPanel avPanel1;
        private System.ComponentModel.IContainer components;
        public delegate void EventHandlerSelectChange(int iPocet);

        /// <summary>
        /// Udalost se spusti pri kazde zmene hodnoty
        /// </summary>
        /// <param name="UID"></param>
        /// <param name="dr"></param>
		private void roGrid_RowChange(string UID, DataRow dr)
		{
			if (afterValueChangeHandler != null)
				afterValueChangeHandler(this,new EventArgs());
		}

		/// <summary>
		/// Udalost se spusti pri kazde zmene hodnoty
		/// </summary>
		/// <param name="iPocet"></param>
		private void roGrid_SelectionChange(int iPocet)
		{
			if (afterValueChangeHandler != null)
				afterValueChangeHandler(this,new EventArgs());
		}

		/// <summary>
		/// Urcuje stav v jakem je vyber, coz se pak prenasi do ReportSOucasti
		/// </summary>
		[System.ComponentModel.DefaultValue(FilterRezim.Simple)]
		private FilterRezim rezim = FilterRezim.Simple;
		public FilterRezim Rezim
		{
			get { return rezim;}
			set { rezim = value; }
		}


       

		/// <summary>
		/// Smazani vsech hodnot pro filtry
		/// </summary>
		public void Smaz()
		{
			grid.ClearSelection();
            
		}

		public void RozeberVyraz( String vyraz)
		{
		}

        public System.Data.DataTable GetSelectedRows()
        {
            // The copy is taken before the null check, so that check only matters if Copy itself
            // returned null.
            System.Data.DataTable dtb = grid.GetSelectedRows().Copy();
            if (dtb == null) dtb = new System.Data.DataTable();
            return dtb;
        }


		public string VratVyrazWhere(Boolean cesky)
		{
            string vys = null;
            System.Data.DataTable dtb = grid.GetSelectedRows().Copy();
            // Default column for Guid keys; switched below when the keys are not Guids.
            string IDS = "IDselected";
            if (dtb != null && dtb.Rows.Count > 0)
            {

                // The key type of the first row decides which temp table column is filled: Guid
                // keys go to IDselected, any other type to IDselectedString. All rows are assumed
                // to share that type.
                bool isID = dtb.Rows[0][KeyField] is Guid;
                if (!isID) IDS = "IDselectedString";
					cTempTabulka tab =new cTempTabulka(CYVETO.CYVETOFramework.Session.Current.ID);
					string[] values =new  string[dtb.Rows.Count];
            int i = 0;
            foreach (System.Data.DataRow dr in dtb.Rows)
                values[i++] = dr[KeyField].ToString();
            // The selected keys are written to dbo.cTemp under the current session ID, and the
            // returned condition selects them back by that session. The condition therefore only
            // works while those temp rows exist for this session.
            tab.NaplnTempTabulku(values, IDS, false);
					// UID is used as the column name on the left of the in clause, so it must be
					// set to a valid column expression before this is called. With no selected
					// rows the result stays null, which means no restriction.
					vys =UID + " in (select distinct " + IDS + " from dbo.cTemp where SessionID='" + CYVETO.CYVETOFramework.Session.Current.ID.ToString() + "') ";
            }
            return vys;
		}

		public void UpravProObecne()
		{
			PripojData(null, 1);
            // The fixed size is applied after loading, for use outside the usual form.
            this.Size = new System.Drawing.Size(288, 356);
		}

        private bool uzProbehRequery = false;
        
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikPohybyVyber()
        {
            // Any exception during construction is swallowed, so a control that failed to
            // initialise can still be created with a partly set up grid.
            try
            {
                isMultiSelect = true;
                 InitializeComponent();
                 grid.IsMultiSelect = isMultiSelect;
                 grid.ColumnMapping(
                     new string[] {"cisloPohybu", "popis"},
                     new string[] { "Kód", "Popis" });

                 grid.GroupingEnabled = false;
                 grid.FilterTabPageVisible = false;
                 grid.FilterEnabled = false;
                 // -1 means no current row, so nothing appears picked right after the grid is
                 // created.
                 grid.AvROGrid1.CurrentRowNumber = -1;
                 
                 // Both handlers are attached to the same event. SelectionPohybChanged updates
                 // Selected and SelectedAll and raises SelectionChange, while
                 // roGrid_SelectionChange raises AfterValueChange.
                 grid.SelectionChange += new EventHandlerAA(SelectionPohybChanged);
				 grid.SelectionChange += new EventHandlerAA(roGrid_SelectionChange);
             }
             catch (Exception)
             {
             }
            
        }

     
       
        private void SelectionPohybChanged(int intPocet)
        {
            if (grid.AvROGrid1.GetDataTable() != null)
            {
                // SelectedAll is true only when the selected count equals the row count. An empty
                // table with zero selected also counts as all selected.
                SelectedAll = grid.AvROGrid1.GetDataTable().Rows.Count == intPocet;

                string[] dr = null;
                if (intPocet > 0)
                {
                    DataTable dt = grid.AvROGrid1.GetSelectedRows().Copy();
                    if (dt != null)
                    {
                        dr = new string[dt.Rows.Count];
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Selected holds the "ID" column as strings. This differs from
                            // KeyField, which is "id", and relies on the table's column name
                            // lookup ignoring case.
                            dr[i] = dt.Rows[i]["ID"].ToString();
                        }
                    }
                }
                Selected = dr;
                if (SelectionChange != null)
                {
                    // In single select mode listeners receive the current row number instead of a
                    // count.
                    if (isMultiSelect)
                        SelectionChange(intPocet);
                    else
                        SelectionChange(grid.AvROGrid1.CurrentRowNumber);
                }

            }

        }


        #region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grid = new CYVETO.WinControls.Agendy.AvSeznamSCudly(this.components);
			this.avPanel1 = new CYVETO.WinControls.Basic.AvPanel();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 496);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(264, 0);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.grid);
			this.HorniPanel.Controls.Add(this.avPanel1);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(264, 496);
			// 
			// grid
			// 
			this.grid.BtnPopiskySloupcuEnabled = true;
			this.grid.CheckBoxColumns = null;
			this.grid.ColorStyles = null;
			this.grid.CurrentRowNumber = -1;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FilterEnabled = true;
			this.grid.FilterExpression = null;
			this.grid.FocusedColumnName = null;
			this.grid.GroupingEnabled = true;
			this.grid.GroupPanelShow = true;
			this.grid.GuidProText = null;
			this.grid.HlavickaIdParamertName = null;
			this.grid.IDIdentifier = "id";
			this.grid.IdParentSQLColumnName = null;
			this.grid.IdSqlColumnMaping = null;
			this.grid.InvisibleColumns = null;
			this.grid.IsMultiSelect = false;
			this.grid.ItemForDoubleClick = null;
			this.grid.LoadKeyValue = null;
			this.grid.Location = new System.Drawing.Point(0, 8);
			this.grid.LongDateTimeColumns = null;
			this.grid.MainFrame = null;
			this.grid.Name = "grid";
			this.grid.NahoditWorkingOkno = false;
			this.grid.NahravatColumnMapingZXML = true;
			this.grid.ObjektProSynchronizaci = null;
			this.grid.PolozkyProGridReport = null;
			this.grid.Size = new System.Drawing.Size(264, 488);
			this.grid.SortEnabled = true;
			this.grid.SqlPanelText = "";
			this.grid.TabIndex = 6;
			this.grid.UID = null;
			// 
			// avPanel1
			// 
			this.avPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.avPanel1.Location = new System.Drawing.Point(0, 0);
			this.avPanel1.Name = "avPanel1";
			this.avPanel1.Size = new System.Drawing.Size(264, 8);
			this.avPanel1.TabIndex = 12;
			// 
			// CiselnikPohybyVyber
			// 
			this.Name = "CiselnikPohybyVyber";
			this.Size = new System.Drawing.Size(264, 496);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Spousteni udalosti pro zmenu vyberu v seznamu
		/// </summary>
		public  event EventHandlerSelectChange SelectionChange;

        
        #region Utility Methods
        
        /// <summary>
		/// Pripojeni dat do GRIDu, kde se testuje pokud byl jiz GRID vykreslen pouzije se metoda Requery (tim se zrychli odezva
		/// </summary>
		/// <param name="sWhere">Vsupni promena sWhere obsahuje Where podminku na zaklade ktere se nacitaji data do GRIDu</param>
		public void PripojData(string sWhere)
		{
			PripojData(sWhere,0);
		}

		/// <summary>
		/// Pripojeni dat do GRIDu, kde se testuje pokud byl jiz GRID vykreslen pouzije se metoda Requery (tim se zrychli odezva
		/// </summary>
		/// <param name="sWhere">Vsupni promena sWhere obsahuje Where podminku na zaklade ktere se nacitaji data do GRIDu</param>
		/// <param name="ciselnik">Vstupuje hodnota 1 pro nacitani tridenho ciselniku a 0 pro nacitani dvouhodnotoveho, muze byt vynechano, pak se))
		/// nacita jako dvouhodnotovy ciselnik, ktery neobsahuje cService.</param>
		public void PripojData(string sWhere, int ciselnik)
		{
			// ciselnik and vsechny are passed on, but the final overload reads neither of them nor
			// pouzePlatne.
			PripojData(sWhere, ciselnik, false);
		}

		/// <summary>
		/// Pripojeni dat do GRIDu, kde se testuje pokud byl jiz GRID vykreslen pouzije se metoda Requery (tim se zrychli odezva
		/// </summary>
		/// <param name="sWhere">Vsupni promena sWhere obsahuje Where podminku na zaklade ktere se nacitaji data do GRIDu</param>
		/// <param name="ciselnik">Vstupuje hodnota 1 pro nacitani tridenho ciselniku a 0 pro nacitani dvouhodnotoveho, muze byt vynechano, pak se))
		/// nacita jako dvouhodnotovy ciselnik, ktery neobsahuje cService.</param>
		/// <param name="vsechny">Vstupuje hodnota Boolean, ktera urcuje zda se nacte pouze platny(true) nebo i neplatny(false) cislnik</param>
		public void PripojData(string sWhere, Int32 ciselnik, Boolean vsechny)
		{
			PripojData(sWhere,ciselnik,vsechny,true);
		}

		/// <summary>
		/// Pripojeni dat do GRIDu, kde se testuje pokud byl jiz GRID vykreslen pouzije se metoda Requery (tim se zrychli odezva
		/// </summary>
		/// <param name="sWhere">Vsupni promena sWhere obsahuje Where podminku na zaklade ktere se nacitaji data do GRIDu</param>
		/// <param name="ciselnik">Vstupuje hodnota 1 pro nacitani tridenho ciselniku a 0 pro nacitani dvouhodnotoveho, muze byt vynechano, pak se))
		/// nacita jako dvouhodnotovy ciselnik, ktery neobsahuje cService.</param>
		/// <param name="vsechny">Vstupuje hodnota Boolean, ktera urcuje zda se nacte pouze platny(true) nebo i neplatny(false) cislnik</param>
		public void PripojData(string sWhere, Int32 ciselnik, Boolean vsechny, bool pouzePlatne)
		{
		
			// The data source is created once and reused. Only its Where changes on later calls.
			if (sezPohyby == null)
			{
					Hashtable h =new Hashtable();
					sezPohyby =new DataProSeznam("cPohyby",CYVETO.CYVETOFramework.Session.Current.ID);
					
					
                    sezPohyby.AdditionalParms =h;
				
				grid.ObjektProLoad = sezPohyby;
				
			}

			// Where is reset first so that a null sWhere clears the filter from a previous call
			// instead of keeping it.
			sezPohyby.Where = null;
			if (sWhere != null) sezPohyby.Where = sWhere;
			
			
			// The first load must use Requery. Later loads only refresh the dataset, which is
			// quicker.
			if (uzProbehRequery) grid.RefreshDataset();
			else grid.Requery();
			grid.ClearSelection();
			uzProbehRequery = true;
			// When exactly one row is loaded it becomes the current row, so it is preselected.
			// This runs after ClearSelection, so ClearSelection does not undo it.
			if (grid.AvROGrid1.GetDataTable().Rows.Count == 1)
            {
                grid.AvROGrid1.CurrentRowNumber = 0;
            }
        }


		private void nastavFiltrNaPouzePlatne(bool platne)
		{
			// This filters rows already loaded to those with platnost 'P'; passing false removes
			// the filter.
			if (grid.AvROGrid1.GetDataTable()!=null)
			{
				if (platne)
					grid.AvROGrid1.FiltrujSe(" platnost='P' ");
				else
					grid.AvROGrid1.FiltrujSe(null);
			}
		}

        private void avCisloStrediskoOd_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits and backspace (character code 8) are accepted; every other key is marked
            // handled and dropped.
            if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
                e.Handled = false;
            else
                e.Handled = true;
        }
        private void avCisloStrediskoDo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
                e.Handled = false;
            else
                e.Handled = true;
        }

        #endregion

        /// <summary>
        /// Metoda, ktera slouzi pro selectovani radku v okne Grid.
        /// </summary>
        /// <param name="sColumn">Nazev sloupce, ktery se ma zvyraznit</param>
        /// <param name="sValues">Hodnoty, ktere se maji zvyraznit. Musi byt nastaveno funkci DbValues.</param>
        public void SelectRows(string sColumn, string[] sValues)
        {
            grid.AvROGrid1.SelectRows(sColumn, sValues);

        }


        /// <summary>
        /// Metoda, ktera oznaci vsechny radky ve WorkingGridu.
        /// </summary>
        public void SelectAll()
        {
            grid.AvROGrid1.SelectAll();
        }

        public void ClearSelection()
        {
            grid.ClearSelection();
        }

        private bool isMultiSelect;
        public bool IsMultiSelect
        {
            get { return isMultiSelect; }
            set
            {
                isMultiSelect = value;
                grid.IsMultiSelect = value;
            }
        }
        private bool selectedAll = false;
        public bool SelectedAll
        {
            get { return selectedAll; }
            set { selectedAll = value; }
        }
        private string[] selected = null;
        public string[] Selected
        {
            get { return selected; }
            set { selected = value; }
        }


        #region IWhereAbleControl Members

        public virtual void ZpracujZmenuPriZadani()
        {
        }

        #endregion
    }


    public class CiselnikKartaMajVyber : AvFormBasedOnUserControl
    {
        public CiselnikKartaMajVyber()
        {
            InitializeComponent();
            grid.IsMultiSelect = true;
            grid.ColumnMapping(
                new string[] { "prefix", "invCislo", "nazev", "znacka", "vyrobniCislo"
                                                    ,"skp","typMajetku","druh"},
                new string[] { "Prefix", "Inv.č.", "Název", "Značka","Výr.číslo"
                                                     ,"SKP","Typ maj.","Druh"});
            grid.GroupingEnabled = false;
            grid.FilterTabPageVisible = false;
            grid.FilterEnabled = false;
            
            grid.SelectionChange += new EventHandlerAA(SelectionKartaChanged);
        }

        #region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grid = new AvSeznamSCudly(this.components);
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 480);
            this.DolniPanel.Size = new System.Drawing.Size(264, 16);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.grid});
            this.HorniPanel.Size = new System.Drawing.Size(264, 480);
            // 
            // grid
            // 
            this.grid.CheckBoxColumns = null;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.IsMultiSelect = false;
            this.grid.ItemForDoubleClick = null;
            this.grid.LoadKeyValue = null;
            this.grid.Name = "grid";
            this.grid.ObjektProLoad = null;
            this.grid.ObjektProSynchronizaci = null;
            this.grid.Size = new System.Drawing.Size(264, 480);
            this.grid.TabIndex = 0;
            // 
            // CiselnikKartaMajVyber
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.HorniPanel,
            this.DolniPanel});
            this.Name = "CiselnikKartaMajVyber";
            this.Size = new System.Drawing.Size(264, 496);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private DataProSeznam seznam;
        private AvSeznamSCudly grid;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Spousteni udalosti pro zmenu vyberu v seznamu
		/// </summary>
        public delegate void EventHandlerSelectChange(int iPocet);
        public event EventHandlerSelectChange SelectionChange;

        
        #region Utility Methods
        
        /// <summary>
		/// Pripojeni dat do GRIDu
		/// </summary>
		/// <param name="sWhere">Vsupni promena sWhere obsahuje Where podminku na zaklade ktere se nacitaji data do GRIDu</param>
		/// <param name="AdditionalParms">Dalsi parametry pro nacteni dat</param>
		public void PripojData(string sWhere, System.Collections.Hashtable AdditionalParms)
		{
			try
			{
				// A new source is built on every call, so earlier parameters and Where are not
				// carried over.
				seznam = new DataProSeznam("cKartaMajetkuCiselnik", CYVETO.CYVETOFramework.Session.Current.ID); 			    
				if (sWhere != null)
				{
					seznam.Where = sWhere;
				}
			    // This clears the freshly created source's own table. It is then replaced by the
			    // caller's Hashtable, which is used by reference, not copied.
			    seznam.AdditionalParms.Clear();
				seznam.AdditionalParms = AdditionalParms;
				grid.ObjektProLoad = seznam;
				
				grid.Requery();
				grid.ClearSelection();
				
			}
			catch (Exception nr)
			{
				// Load errors are reported through UserErrors instead of being thrown, so the
				// caller cannot tell that loading failed.
				CYVETOFramework.CYVETOErrors.UserErrors(nr, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
		}

        /// <summary>
        /// Metoda, ktera slouzi pro selectovani radku v okne Grid.
        /// </summary>
        /// <param name="sColumn">Nazev sloupce, ktery se ma zvyraznit</param>
        /// <param name="sValues">Hodnoty, ktere se maji zvyraznit. Musi byt nastaveno funkci DbValues.</param>
        public void SelectRows(string sColumn, string[] sValues)
        {
            grid.AvROGrid1.SelectRows(sColumn, sValues);

        }


        /// <summary>
        /// Metoda, ktera oznaci vsechny radky ve WorkingGridu.
        /// </summary>
        public void SelectAll()
        {
            grid.AvROGrid1.SelectAll();
        }


        public void ClearSelection()
        {
            grid.ClearSelection();
        }

        #endregion

        #region Auxiliary Methods

        private void SelectionKartaChanged(int intPocet)
        {
            if (grid.AvROGrid1.GetDataTable() != null)
            {
                SelectedAll = grid.AvROGrid1.GetDataTable().Rows.Count == intPocet;
            }
            string[] dr = null;
            if (intPocet > 0)
            {
                // The array is sized by intPocet. If the grid returns fewer rows, the remaining
                // entries stay null; if it returns more, indexing past the end throws.
                dr = new string[intPocet];
                DataTable dt = grid.AvROGrid1.GetSelectedRows();
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dr[i] = dt.Rows[i]["ID"].ToString();
                    }
                }
            }
            Selected = dr;
            if (SelectionChange != null)
                SelectionChange(intPocet);
        }


        private bool selectedAll = false;
        public bool SelectedAll
        {
            get { return selectedAll; }
            set { selectedAll = value; }
        }
        private string[] selected = null;
        public string[] Selected
        {
            get { return selected; }
            set { selected = value; }
        }
		#endregion

    }

}
