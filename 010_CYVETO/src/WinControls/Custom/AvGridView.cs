/*
 * Shows a DataTable in a DataGridView whose columns take their header, read-only flag, cell kind,
 * width limits and empty value from metadata registered with AddMetaDataInfo, which must run
 * before a non-null DataSource is set. Each DataSource or DataMember change makes
 * GridDataSourceChanged drop all columns and rebuild one per table column, hiding unregistered
 * ones. Registering a code-list type loads its rows once into a shared key-to-display dictionary.
 * Colour and read-only rules from Styles and ReadOnlyCon are evaluated by PaintHelper and
 * SortFlags as cells paint, validate and change. A header menu, type-ahead selection, column sums
 * and auto-sizing share the column-tracking fields.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;

namespace CYVETO.WinControls.Custom
{
    /// <summary>
    /// DataGridView vylepsena o zobrazeni definovane v tabulce propertyMetaData
    /// </summary>
    public class AvGridView : DataGridView,ISupportDynamicDetailChanging
    {
        /// <summary>Runs under Mono, whose grid differs from Windows Forms in places handled below and in derived grids.</summary>
        protected static readonly bool mono = Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// Pairs a column name with a decimal-place count. As a struct it is copied by Get and by
        /// enumeration, so changing DecimalPlaces on a returned value does not update the option
        /// held in FormatOptions; remove the option and add a new one instead.
        /// </summary>
        public struct AvGridViewFormatOption
        {
            private string columnName;
            private int decimalPlaces;
            public AvGridViewFormatOption(string ColumnName, int DecimalPlaces)
            {
                columnName = ColumnName;
                decimalPlaces = DecimalPlaces;
            }
            public string ColumnName
            {
                get { return columnName; }
                set { columnName = value; }
            }
            public int DecimalPlaces
            {
                get { return decimalPlaces; }
                set { decimalPlaces = value; }
            }
        }
        /// <summary>
        /// Holds at most one format option per column name, in a dictionary keyed by that name.
        /// GridDataSourceChanged adds a 0-place option for each Int32 column that has none yet, so
        /// an option added beforehand for such a column is kept.
        /// </summary>
        public class AvGridViewFormatOptionCollection : IEnumerable
        {
            private Dictionary<string, AvGridViewFormatOption> mOptionsList;
            public AvGridViewFormatOptionCollection()
            {
                mOptionsList = new Dictionary<string,AvGridViewFormatOption>();
            }
            public bool IsOptionForColumnDefined(string ColumnName)
            {
                return mOptionsList.ContainsKey(ColumnName);
            }
            /// <summary>
            /// Throws KeyNotFoundException for a column with no option, so callers test
            /// IsOptionForColumnDefined first.
            /// </summary>
            public AvGridViewFormatOption Get(string ColumnName)
            {
                return mOptionsList[ColumnName];
            }
            /// <summary>
            /// An option with a null column name is dropped silently; a second option for the same
            /// name throws ArgumentException from Dictionary.Add rather than replacing the first.
            /// </summary>
            public void Add(AvGridViewFormatOption Option)
            {
                if(Option.ColumnName!=null)
                    mOptionsList.Add(Option.ColumnName, Option);
            }
            public void Add(string ColumnName, int DecimalPlaces)
            {
                if (ColumnName != null)
                {
                    AvGridViewFormatOption tAvGridViewFormatOption = new AvGridViewFormatOption(ColumnName, DecimalPlaces);
                    mOptionsList.Add(ColumnName, tAvGridViewFormatOption);
                }
            }
            public void Remove(string ColumnName)
            {
                mOptionsList.Remove(ColumnName);
            }
            public void Remove(AvGridViewFormatOption Option)
            {
                mOptionsList.Remove(Option.ColumnName);
            }
            /// <summary>
            /// Enumerates KeyValuePair entries keyed by column name, not bare options, so a foreach
            /// over the collection has to read each entry's Value.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return mOptionsList.GetEnumerator();
            }
        }
        /// <summary>
        /// Created in the constructor and set to null in Dispose; GridDataSourceChanged and
        /// AddNewColumnToGrid read it while building Int32 columns.
        /// </summary>
        public AvGridViewFormatOptionCollection FormatOptions;
        /// <summary>
        /// Handlers of CiselnikCreatedEvent; the accessors below combine into this delegate and
        /// FireUpCiselnikCreated invokes it.
        /// </summary>
        private CiselnikCreated ciselnikCreated;
        
        public event CiselnikCreated CiselnikCreatedEvent
        {
            add
            {
                ciselnikCreated += value;
            }
            remove
            {
                ciselnikCreated -= value;
            }
        }
        /// <summary>
        /// Slovnik dat a prislusnych definic typu a neobrobenych dat sloupcu 
        /// </summary>
        private Dictionary<string, Type> p_DataPropertyAvCellType=null;
        /// <summary>
        /// Slovnik dat a prislusnych definic datovych typu sloupcu (napr. system.boolean atd...
        /// </summary>
        private Dictionary<string, Type> p_DataPropertyDataType = null;
        /// <summary>
        /// Slovnik dat a prislusnych definic zobrazovanych nazvu sloupce
        /// </summary>
        private Dictionary<string, string> p_DataPropertyColumnName = null;
        /// <summary>
        /// Slovnik dat a jejich readonly informaci
        /// </summary>
        private Dictionary<System.String, bool> p_DataPropertyReadOnly = null;
        /// <summary>
        /// Slovnik hodnot, ktery specifikuje mapovani z databazovych id na skutecne zobrazovane texty (pozor je zde potreba vlozeni i empty hodnoty pro id)
        /// </summary>
        private Dictionary<string, object> p_KeyDisplayValue = null;
        /// <summary>
        /// Slovnik datovych sloupcu ke co by se mely nastavit barvy v jejich prostrednictvi definovane (nikoliv prime)
        /// </summary>
        private Dictionary<string, Color> p_DataPropertyColor = null;
        /// <summary>
        /// Slovnik datovych sloupcu v ktery jsou hodnoty, ktere se nastavi na prazdne misto v tabulce (tohle si prubezne plni ciselnikyAV)
        /// </summary>
        private Dictionary<string, object> p_ColumnDefaultEmptyValue = null;
        /// <summary>
        /// Slovnik cache informaci (typy atd...)
        /// </summary>
        private Dictionary<string, Type> p_CacheInfo = null;
        /// <summary>
        /// Slovnik maximalnich sirek sloupce, ktere se pouzij pri autosire
        /// </summary>
        private Dictionary<string, int> p_MaxColumnSize = null;
        /// <summary>
        /// Slovnik minimalnich sirek sloupce, ktere se pouzij pri autosire
        /// </summary>
        private Dictionary<string, int> p_MinColumnSize = null;

        /// <summary>
        /// Slovnik informaci o tom pro jake radky existuje definice styloveho pole
        /// </summary>
        private Dictionary<int, Color> p_RowColors = null;
        /// <summary>
        /// Slovnik informaci o tom jake dodatecne parametry se pouziji pri nacteni AVCiselniku 
        /// </summary>
        private Dictionary<string, Hashtable> p_Params = null;
        /// <summary>
        /// Slovnik informaci o tom jake datove pole v listu ciselniku se filtruji (napr.pouze aktualni platne) 
        /// </summary>
        private Dictionary<string, string> p_RowFilters = null;
        /// <summary>
        /// Slovnik sloupcu v ktrych se pozaduji funkce Sum nad nimi a prislusne hodnoty                                                                                          
        /// </summary>
        private Dictionary<string, decimal> p_SumColumns = new Dictionary<string,decimal>();
        /// <summary>
        /// ListKlicu sloopcu pro funkci sum
        /// </summary>
        List<string> p_SumListColumns = new List<string>();
        /// <summary>
        /// BindingSource grid
        /// </summary>
        private System.Windows.Forms.BindingSource p_BSource = null;
        /// <summary>
        /// Pomocny counter preplnoveho nacitani funkce
        /// </summary>
        private int p_HelperCaller = 0;
        /// <summary>
        /// Name of the column the grid last sorted by and that sort's SortOrder as text, for
        /// example "Ascending"; OnSorted writes both after each sort, and they stay null until the
        /// first one.
        /// </summary>
        public String SortColumnW = null;
        public String SortOrderW = null;
        
        /// <summary>
        /// Konstruktor 
        /// </summary>
        public AvGridView()
        {
            // Columns are built by GridDataSourceChanged from the metadata, so automatic
            // generation stays off to avoid a second set of columns from the binding.
            this.AutoGenerateColumns = false;
            this.AllowUserToAddRows = false;
            this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.AllowUserToOrderColumns = true;
            this.AllowUserToResizeRows = true;
            // EditOnEnter starts editing as soon as a cell becomes current; the MouseLeave handler
            // below ends that edit when the pointer leaves the grid.
            this.EditMode = DataGridViewEditMode.EditOnEnter;
            FormatOptions = new AvGridViewFormatOptionCollection(); 
            this.AllowUserToDeleteRows = false;
            this.MouseLeave += new EventHandler(AvGridView_MouseLeave);
            // Runs after FormatOptions exists and sets up the binding source, fonts and heights,
            // the empty-GUID display entry and the sort, header-click and key handlers.
            init(); 
        }

        /// <summary>
        /// Commits the cell edit in progress when the pointer leaves the grid, so a typed value
        /// reaches the cell, and through OnCellValueChanged the rule and sum logic, before the user
        /// clicks elsewhere.
        /// </summary>
        void AvGridView_MouseLeave(object sender, EventArgs e)
        {
            EndEdit(); //kvuli odchytavani vstupu najet na grid a odjet a reset poslednich dat
        }
        /// <summary>
        /// Vyvolane pri zmene data Source
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            // The base call runs first so DataSource and the bindings are current when
            // GridDataSourceChanged rebuilds the columns from the table.
            base.OnDataSourceChanged(e);
            GridDataSourceChanged();
        }

        /// <summary>
        /// Pri serazeni se ulozi cache pro eventualni vytisk
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSorted(EventArgs e)
        {
            base.OnSorted(e);
            // Records what the grid sorted by; handleMenu(5) then only resyncs the menu check
            // marks with SortOrder, and does nothing while no cell column has been entered.
            SortColumnW = SortedColumn.Name;
            SortOrderW = this.SortOrder.ToString();
            handleMenu(5);
        }
        /// <summary>
        /// Implementace ISupportDynamicDetailChanging vndurici metoda pri zmene data member
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDataMemberChanged(EventArgs e)
        {
            // A DataMember change rebuilds the columns exactly like a DataSource change;
            // GridDataSourceChanged still reads the columns of the DataTable held in DataSource.
            base.OnDataMemberChanged(e);
            GridDataSourceChanged();
        }
        /// <summary>
        /// Toto je ta magicka hodnota co se tyka automatickeho tvorimvani sloupcu
        /// </summary>
        private bool _createColumns = false;
        /// <summary>
        /// Public prichytenka
        /// </summary>
        public bool CreateColumnsOnDataSourceChanged
        {
            get { return _createColumns; }
            set { _createColumns = value; }
        }
        /// <summary>
        /// Sledovane znaky
        /// </summary>
        char[] charTyped = null;
        /// <summary>
        /// Column the buffer was built for; when the header-clicked column differs from it, the
        /// buffer is reset.
        /// </summary>
        int lastColumnIndexForTypoz = -1;
        /// <summary>
        /// Column chosen for type-ahead by the last header click; it stays -1 until then, which
        /// keeps type-ahead off.
        /// </summary>
        int actualColumnIndexForTypoz = -1;
        /// <summary>
        /// Column under the pointer, set by AvGridView_CellMouseEnter; the context menu actions all
        /// act on this column.
        /// </summary>
        int actualCellColumnIndex = -1;
        /// <summary>
        /// Mapovani klic hodnota pouzivane k vykreslovani akceptujicich guidu jako text (myslim ze by se melo pouzivat ve vsech sloupcich)
        /// </summary>
        public Dictionary<string, object> KeyDisplay
        {
            get
            {
                return p_KeyDisplayValue;
            }
        }
       
        /// <summary>
        /// Raises CiselnikCreatedEvent with the given code list as sender and fresh EventArgs; with
        /// no subscribers nothing happens.
        /// </summary>
        internal void FireUpCiselnikCreated(AvCiselnik ciselnik)
        {
            if (this.ciselnikCreated != null)
                this.ciselnikCreated(ciselnik,new EventArgs());    
        }
        /// <summary>
        /// Clears all metadata, caches, row colours and sum columns, but only once AddMetaDataInfo
        /// has created the metadata dictionaries. Clearing p_KeyDisplayValue also drops the
        /// empty-GUID entry that init added, and sum columns have to be added again afterwards.
        /// </summary>
        private void CollectionDataFlush()
        {
            if (p_DataPropertyAvCellType != null)
            {
                p_DataPropertyDataType.Clear();
                p_DataPropertyAvCellType.Clear();
                p_DataPropertyColumnName.Clear();
                p_DataPropertyReadOnly.Clear();
                p_KeyDisplayValue.Clear();
                p_DataPropertyColor.Clear();
                p_ColumnDefaultEmptyValue.Clear();
                p_CacheInfo.Clear();
                p_RowColors.Clear();
                p_MaxColumnSize.Clear();
                p_MinColumnSize.Clear();
                p_Params.Clear();
                p_RowFilters.Clear();
                p_SumColumns.Clear();
                p_SumListColumns.Clear();
            }
        }
        /// <summary>
        /// vymaze vsechny barva nastavene v definici metadat
        /// </summary>
        public void ForceColorFlush()
        {
            p_RowColors.Clear();
            p_DataPropertyColor.Clear();
        }
        /// <summary>
        /// repaint vsech helperu
        /// </summary>
        public void RepaintHelpers()
        {
            // Runs the colour-style pass and then the read-only pass over every row; each pass
            // goes through PaintHelper, which applies both rule sets for the column it names.
            UsePaintHelperOnAllRows();
            UsePaintHelper2OnAllRows();
        }
        /// <summary>
        /// Method for forcing column type of column
        /// </summary>
        /// <param name="DataPropertyName"></param>
        /// <param name="CellType"></param>
        public void SetColumnTypeForCell(string DataPropertyName, Type CellType)
        {
            // Replaces the cell type only for a property that is already registered; unknown names
            // are ignored. Existing columns keep their templates until the next DataSource or
            // DataMember change, and the key-display dictionary is not reloaded for the new type.
            if (p_DataPropertyAvCellType != null && p_DataPropertyAvCellType.ContainsKey(DataPropertyName))
            {
                p_DataPropertyAvCellType[DataPropertyName] = CellType;
            }

        }
        /// <summary>
        /// Metoda pro pridani zaznamu do sloovniku key display
        /// </summary>
        /// <param name="Guid">klice</param>
        /// <param name="Display">zobrazovane objekty</param>
        public void AddKeyDisplayValue(string Guid, object Display)
        {
            // Creates the dictionary on first use. Null keys or displays are skipped and the first
            // display stored for a key is kept, so adding key "k" with "A" and then with "B"
            // leaves "A".
            if (p_KeyDisplayValue == null) p_KeyDisplayValue = new Dictionary<string, object>();
            if (Guid != null && Display != null && !p_KeyDisplayValue.ContainsKey(Guid))
            {
                p_KeyDisplayValue.Add(Guid, Display);
            }
        }
        /// <summary>
        /// Toto je default hodnota je potrebna pro rozhodnuti zda se a s jakymi parametry pouzije empty value pro column
        /// </summary>
        private static string columnDefaultEmptyValueNenastavenDef
        {
            // Sentinel the shorter AddMetaDataInfo overloads pass as the empty value;
            // GetColumnDefaultEmptyValue recognises it by its ToString text and swaps in a
            // type-based default or null.
            get { return "columnDefaultEmptyValueNenastavenDef"; }
        }
        /// <summary>
        /// Metoda pro pridani zaznamu do kolekce propertyMetaData s pouzitim nastaveni defaulnich hodnot
        /// </summary>
        /// <param name="DataPropertyName"></param>
        /// <param name="ColumnName"></param>
        /// <param name="ReadOnly"></param>
        /// <param name="ColumnTypeForCell"></param>
        /// <param name="ColumnColor"></param>
        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, 
            Type ColumnTypeForCell, Color ColumnColor)
        {
            // Registers with no code-list parameters, -1 for both width limits, which
            // ApplyAutoSize reads as no clamping, and the sentinel empty value.
            AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly,
                    ColumnTypeForCell, ColumnColor, null, -1, -1, columnDefaultEmptyValueNenastavenDef);
        }
        
        /// <summary>
        /// Metoda pro pridani zaznamu do kolekce propertyMetaData s pouzitim a definici parametru
        /// </summary>
        /// <param name="DataPropertyName">data property name</param>
        /// <param name="ColumnName">column header name</param>
        /// <param name="ReadOnly">column read only</param>
        /// <param name="ColumnTypeForCell">column disply type</param>
        /// <param name="ColumnColor">column color or defult color in helper</param>
        /// <param name="Params">Parametry pro ciselnik (call params)</param>
        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly,
            Type ColumnTypeForCell, Color ColumnColor, Hashtable Params)
        {
            // Same defaults as the shorter overload, but the parameters are stored and handed to
            // the code list as AdditionalParms whenever it is loaded for this property.
            AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly,
                    ColumnTypeForCell, ColumnColor, Params, -1, -1, columnDefaultEmptyValueNenastavenDef);
        }
        /// <summary>
        /// Metoda pro pridani zaznamu do kolekce propertyMetaData s pouzitim a definici parametru, maxima a minima
        /// </summary>
        /// <param name="DataPropertyName">data property name</param>
        /// <param name="ColumnName">column header name</param>
        /// <param name="ReadOnly">column read only</param>
        /// <param name="ColumnTypeForCell">column disply type</param>
        /// <param name="ColumnColor">column color or defult color in helper</param>
        /// <param name="Params">Parametry pro ciselnik (call params)</param>
        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly,
            Type ColumnTypeForCell, Color ColumnColor, Hashtable Params,int MaxColumnSize, int MinColumnSize)
        {
            // Passes both width limits through; ApplyAutoSize clamps a column only when neither
            // limit is -1.
            AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly,
                    ColumnTypeForCell, ColumnColor, Params,MaxColumnSize,MinColumnSize, columnDefaultEmptyValueNenastavenDef);
        }
        /// <summary>
        /// Metoda pro pridani zaznamu do kolekce propertyMetaData s pouzitim a definici parametru, maxima a minima a emptyValue
        /// </summary>
        /// <param name="DataPropertyName">data property name</param>
        /// <param name="ColumnName">column header name</param>
        /// <param name="ReadOnly">column read only</param>
        /// <param name="ColumnTypeForCell">column disply type</param>
        /// <param name="ColumnColor">column color or defult color in helper</param>
        /// <param name="Params">Parametry pro ciselnik (call params)</param>
        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly,
            Type ColumnTypeForCell, Color ColumnColor, Hashtable Params, int MaxColumnSize, int MinColumnSize, object columnDefaultEmptyValue)
        {
            // The first registration creates every metadata dictionary together, with
            // p_DataPropertyAvCellType standing for all of them. p_RowFilters is created anew here
            // as well, so row filters set before the first registration are lost.
            if (p_DataPropertyAvCellType == null)
            {
                p_DataPropertyDataType = new Dictionary<string, Type>();
                p_DataPropertyAvCellType = new Dictionary<string, Type>();
                p_DataPropertyColumnName = new Dictionary<string, string>();
                p_DataPropertyReadOnly = new Dictionary<string, bool>();
                p_DataPropertyColor = new Dictionary<string, Color>();
                p_ColumnDefaultEmptyValue = new Dictionary<string, object>();
                p_Params = new Dictionary<string, Hashtable>();
                p_MaxColumnSize = new Dictionary<string, int>();
                p_MinColumnSize = new Dictionary<string, int>();
                p_RowFilters = new Dictionary<string, string>();
                
            }
            // Removes a previous registration of the same property first, so registering it again
            // replaces it instead of making the Add calls below throw on a duplicate key.
            HideAndPeek(DataPropertyName);
            // The parameters and both type entries have to be stored before UseMeAndThrowMeAway
            // runs, because it looks up this property's parameters and cell type by name.
            p_Params.Add(DataPropertyName, Params);
            p_DataPropertyDataType.Add(DataPropertyName, ColumnTypeForCell);
            p_DataPropertyAvCellType.Add(DataPropertyName, ColumnTypeForCell);
            // For a code-list type this loads the list's rows now and adds their key-to-display
            // pairs to p_KeyDisplayValue; other types add nothing.
            UseMeAndThrowMeAway(ColumnTypeForCell,DataPropertyName);
            p_DataPropertyColumnName.Add(DataPropertyName, ColumnName);
            p_DataPropertyReadOnly.Add(DataPropertyName, ReadOnly);
            p_DataPropertyColor.Add(DataPropertyName, ColumnColor);
            // A null empty value is stored as an empty string, so GetColumnDefaultEmptyValue
            // returns that string for the column instead of null.
            if (columnDefaultEmptyValue == null) columnDefaultEmptyValue = "";
            p_ColumnDefaultEmptyValue.Add(DataPropertyName, columnDefaultEmptyValue);
            p_MinColumnSize.Add(DataPropertyName, MinColumnSize);
            p_MaxColumnSize.Add(DataPropertyName, MaxColumnSize);
        }
        /// <summary>
        /// Premostovaci metoda vyndani a nahrani zaznamu z a do propertyMetaData
        /// </summary>
        /// <param name="DataPropertyName"></param>
        public void HideAndPeek(string DataPropertyName)
        {
            
            // Removes the property from the nine per-property dictionaries filled by
            // AddMetaDataInfo, leaving key-display entries, cache, sums and row filters in place.
            // It expects AddMetaDataInfo to have created those dictionaries already.
            if (p_DataPropertyAvCellType.ContainsKey(DataPropertyName))
            {
                p_DataPropertyDataType.Remove(DataPropertyName);
                p_DataPropertyAvCellType.Remove(DataPropertyName);
                p_DataPropertyColumnName.Remove(DataPropertyName);
                p_DataPropertyReadOnly.Remove(DataPropertyName);
                p_DataPropertyColor.Remove(DataPropertyName);
                p_ColumnDefaultEmptyValue.Remove(DataPropertyName);
                p_Params.Remove(DataPropertyName);
                p_MinColumnSize.Remove(DataPropertyName);
                p_MaxColumnSize.Remove(DataPropertyName);
            }
        }
        /// <summary>
        /// Metoda pro inicializaci audumotu, typu, stylu atd...
        /// </summary>
        private void init()
        {
            p_BSource = new System.Windows.Forms.BindingSource();
            iniVzhledu();
            // Maps the string of Guid.Empty to EmptyGuidValue as it is at construction; since the
            // first value stored for a key is kept, setting EmptyGuidValue later does not change
            // this entry.
            Guid a = Guid.Empty;
            AddKeyDisplayValue(a.ToString(), this.EmptyGuidValue);

            //nastaveni pro filtrovaci funkcenoalitu v ramci gridu
            SortCompare += new DataGridViewSortCompareEventHandler(AvGridView_SortCompare);
            // A header click picks the column for type-ahead, and key presses then select rows by
            // prefix within that column.
            ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(AvGridView_ColumnHeaderMouseClick);

            KeyPress += new KeyPressEventHandler(AvGridView_KeyPress);
        }

        /// <summary>
        /// Type-ahead selection: after a header click, typed characters build a prefix and every
        /// row whose text in that column starts with it is selected, others deselected. Switching
        /// to another column resets the buffer, backspace drops the last character, and carriage
        /// return or line feed leave it as is. Example: after clicking column 2, typing "a" then
        /// "b" selects the rows whose column-2 text begins with "ab".
        /// </summary>
        void AvGridView_KeyPress(object sender, KeyPressEventArgs e)
        { 
            if(actualColumnIndexForTypoz == -1) return;
            if (lastColumnIndexForTypoz != actualColumnIndexForTypoz)
            {
                charTyped = null;
            }
            lastColumnIndexForTypoz = actualColumnIndexForTypoz;
            char[] x = charTyped;
            // A null buffer is seeded with one NUL char so the copy logic below always has a
            // source array; the Trim call further down removes that NUL again.
            if (x == null) x = new char[1];
            if (e.KeyChar == 8) //backspace
            {
                // Backspace on a buffer holding only the seed NUL clears it; otherwise the last
                // char is cut, so NUL,a,b becomes NUL,a.
                if(x.Length==1)charTyped=null;
                else
                {
                    charTyped = new char[(x.Length) - 1];
                    Array.ConstrainedCopy(x, 0, charTyped, 0, x.Length-1);
                }
            }
            else
            {
                switch (e.KeyChar)
                {
                    case '\r':
                        // Handle return key
                        break;
                    case '\n':
                        // Handle Enter key
                        break;
                    default:
                        // Appends the typed char: NUL,a plus 'b' gives NUL,a,b, which trims to the
                        // prefix "ab".
                        charTyped = new char[(x.Length) + 1];
                        Array.ConstrainedCopy(x, 0, charTyped, 0, x.Length);
                        charTyped[x.Length] = e.KeyChar;
                        break;
                }
            }

            // new String on a null array gives an empty string, and trimming NUL chars leaves only
            // the typed prefix.
            string s = new String(charTyped);
            s = s.Trim(new char[1]);
            string z,zz;
            if (charTyped != null)
            {
                foreach (DataGridViewRow item in base.Rows)
                {
                    z = item.Cells[lastColumnIndexForTypoz].Value.ToString();
                    if(z.Length<charTyped.Length) continue;
                    zz = z.Substring(0,s.Length);

                    // An empty prefix, left after backspacing down to the seed NUL, matches
                    // nothing, so every row is deselected.
                    if (zz == s && zz != string.Empty)
                    {
                        // Sets only this row's selection state, so several matching rows end up
                        // selected together.
                        SetSelectedRowCore(item.Index, true);
                    }
                    else
                    {
                        SetSelectedRowCore(item.Index, false);
                    }
                }
            }
        }

        /// <summary>
        /// Any header click, left or right, sets the type-ahead column; the next key press starts a
        /// fresh prefix there if the column changed.
        /// </summary>
        void AvGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            actualColumnIndexForTypoz = e.ColumnIndex;
        }
        /// <summary>
        /// Uprava pro alfanum sloupce
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AvGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Orders cells by a culture-sensitive comparison of their ToString texts, so numbers
            // compare as text: "10" comes before "9".
            e.SortResult = String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
        }
        /// <summary>
        /// Returns the registered cell type, or null for an unregistered property. For decimal,
        /// Int32 and DateTime columns without a code-list type, GridDataSourceChanged overwrites or
        /// adds this entry with AvTextBoxMoney or AvTextBoxDatum, so those are what it returns
        /// afterwards.
        /// </summary>
        public Type GetAvTypeForCell(string DataPropertyName)
        {
            if (p_DataPropertyAvCellType != null && p_DataPropertyAvCellType.ContainsKey(DataPropertyName))
                return p_DataPropertyAvCellType[DataPropertyName];
            else
                return null;
        }
        public bool HasSomeAgregate()
        {
            if (p_SumColumns.Count != 0)
                return true;
            else return false;
        }
        /// <summary>
        /// Registers a column for CountAgregate with a starting sum of 0; a name already present is
        /// ignored, and the list keeps the order in which columns were added.
        /// </summary>
        public void AddColumnToSumColumns(string columnName)
        {
            if (!p_SumColumns.ContainsKey(columnName))
            {
                p_SumColumns.Add(columnName, (decimal)0);
                p_SumListColumns.Add(columnName);
            }
            
        }
        /// <summary>
        /// Live dictionary of column name to last computed sum, up to date after CountAgregate or
        /// OnCellValueChanged has run.
        /// </summary>
        public Dictionary<string, decimal> SumColumns
        {
            get { return p_SumColumns; }
        }

        /// <summary>
        /// Metoda pro pocitani sumarizace sloupcu
        /// </summary>
        public void CountAgregate()
        {
            decimal x = 0;
            foreach (string item in p_SumListColumns)
            {
                foreach (DataRow item2 in ((DataTable)this.DataSource).Rows)
                {
                    try
                    {
                        x = x + decimal.Parse(item2[item].ToString());
                        p_SumColumns[item] = x;
                    }
                    catch
                    {
                        x = x;
                    }
                }
                // The running total is reset before the next sum column.
                x = 0;
            }

        }
       
        /// <summary>
        /// Public set metoda pro nastaveni filtru na data column view listu ciselniku (staci zavolat jednou na datasetu)
        /// </summary>
        /// <param name="DataPropertyName">data property definovane v listu</param>
        /// <param name="RowFilter">row filter pro listu v ciselniku</param>
        public void SetRowFilterForColumn(string DataPropertyName, string RowFilter)
        {
            // Adds or replaces the DataView RowFilter expression stored under this key.
            // CiselnikDataViewInColumn looks filters up by property name, while
            // UseMeAndThrowMeAway looks them up by the full name of the registered cell type.
            // Refresh only repaints; views already created keep their filter.
            if (p_RowFilters == null) this.p_RowFilters = new Dictionary<string, string>();
            if (p_RowFilters.ContainsKey(DataPropertyName)) p_RowFilters[DataPropertyName] = RowFilter;
            else p_RowFilters.Add(DataPropertyName, RowFilter);
            this.Refresh();
        }
        /// <summary>
        /// Specialni metoda pro zjemneni \n\r definovaneho v textu property MetaData
        /// </summary>
        public void ChangeColumnHeaderBySlashRSlashN()
        {
            Size a;
            foreach (string item in p_DataPropertyColumnName.Keys)
            {
                if (p_DataPropertyColumnName[item].Contains("\n\r"))
                {
                    a = TextRenderer.MeasureText(p_DataPropertyColumnName[item], this.Columns[item].DefaultCellStyle.Font ?? Font);
                    if (a.Height != 0)
                    {
                        this.ColumnHeadersHeight = (2 * a.Height) + 1;
                    }
                }
            }
        }
        protected override void OnCellValidated(DataGridViewCellEventArgs e)
        {
            base.OnCellValidated(e);
        }
        /// <summary>
        /// Does not call the base method, so CellValuePushed handlers attached to this grid are not
        /// raised; committing a value in virtual mode only re-evaluates the colour and read-only
        /// rules for all rows.
        /// </summary>
        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            RepaintAllHelpers();
        }
        /// <summary>
        /// Passes the leave on only while the row and column indexes are valid; SharedRow lets the
        /// cell count be read without unsharing the row.
        /// </summary>
        protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
            // Mono's grid leaves its old current cell also after that row or its cells are gone.
            if (e.RowIndex >= 0 && e.RowIndex < Rows.Count && e.ColumnIndex >= 0 && e.ColumnIndex < Rows.SharedRow(e.RowIndex).Cells.Count)
                base.OnCellLeave(e);            
        }
        /// <summary>
        /// Public get metoda pro data column view listu ciselniku (staci zavolat jednou na datasetu)
        /// </summary>
        /// <param name="DataPropertyName">data property definovane v listu</param>
        public string GetRowFilterForColumn(string DataPropertyName)
        {
            // Returns null when no filter is stored under this key.
            if (p_RowFilters != null && p_RowFilters.ContainsKey(DataPropertyName))
                return p_RowFilters[DataPropertyName];
            else
                return null;
        }
       
        /// <summary>
        /// Metoda pro cachovani momentalne dostupnych AVCiselniku
        /// </summary>
        /// <param name="TypeOfCell"></param>
        private void UseMeAndThrowMeAway(Type TypeOfCell)
        {
            UseMeAndThrowMeAway(TypeOfCell, null);
        }
        /// <summary>
        /// Loads a code list's rows at registration and stores their display texts in
        /// p_KeyDisplayValue. An AvCiselnik subclass is created by reflection from its assembly by
        /// full name, given Aktual false, this property's parameters and any filter, loaded with
        /// NactiRucneData, read row by row and disposed. An ISupportDDAvGridView implementer
        /// instead has its DDDItems copied. The p_CacheInfo test skips a type already present among
        /// that dictionary's values; any other type, or null, adds nothing.
        /// </summary>
        private void UseMeAndThrowMeAway(Type TypeOfCell,String DataPropertyName)
        {
            if (p_CacheInfo == null) p_CacheInfo = new Dictionary<string, Type>();
            if (!p_CacheInfo.ContainsValue(TypeOfCell))
            {
                Assembly currentAssembly;
                if (TypeOfCell != null && TypeOfCell != null && TypeOfCell.IsSubclassOf(typeof(AvCiselnik)))
                {
                    currentAssembly = Assembly.GetAssembly(TypeOfCell);
                    AvCiselnik avciselnik = currentAssembly.CreateInstance(TypeOfCell.ToString()) as AvCiselnik;
                    if (avciselnik != null)
                    {
                        CYVETO.CYVETOFramework.Session.IsClient = true;
                        avciselnik.Aktual = false;
                        
                        if (DataPropertyName != null)
                        {
                            Hashtable ht = p_Params[DataPropertyName];
                            if (ht != null)
                            {
                                avciselnik.AdditionalParms = ht;
                            }
                        }
                        // The filter for the list is looked up under the registered cell type's
                        // full name, not under the property name.
                        if (p_RowFilters.ContainsKey(p_DataPropertyAvCellType[DataPropertyName].ToString()))
                            avciselnik.CurrentDataView.RowFilter = p_RowFilters[p_DataPropertyAvCellType[DataPropertyName].ToString()];
                        avciselnik.NactiRucneData();
                        String displayValue;
                        foreach (DataRow r in avciselnik.CurrentDataView.Table.Rows)
                        {
                            displayValue = avciselnik.GetValueToDisplay(r);
                            // Keys are lowercased; Guid.ToString also yields lowercase, which
                            // keeps them in the same form as the empty-GUID key from init. Keys
                            // already present keep their first display text.
                            this.AddKeyDisplayValue(r[avciselnik.KeyField].ToString().ToLower(), displayValue);
                        }
                        
                    }
                    // The list is disposed once its texts are copied; only the key-display entries
                    // remain.
                    avciselnik.Dispose();
                    avciselnik = null;
                }
                else if (TypeOfCell != null && TypeOfCell != null && ImplementsISupportDDAvGridView(TypeOfCell))
                {
                    currentAssembly = Assembly.GetAssembly(TypeOfCell);
                    ISupportDDAvGridView isd = currentAssembly.CreateInstance(TypeOfCell.ToString()) as ISupportDDAvGridView;
                    if (isd != null)
                    {
                        CYVETO.CYVETOFramework.Session.IsClient = true;
                        if (isd.DDDItems != null)
                        {
                            int ii = 0;
                            foreach (string keys in isd.DDDItems.Keys)
                            {
                                String hh = isd.DDDItems[keys];
                                // Keys from DDDItems are trimmed and uppercased, unlike the
                                // lowercased AvCiselnik keys, so lookups have to use the matching
                                // case for each source.
                                AddKeyDisplayValue(keys.Trim().ToUpper(), hh);
                                ii++;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Metoda pro serazeni sloupcu v grid dle poradi dat metadat
        /// </summary>
        private void orderColumnsByMetaData()
        {
            Dictionary<Int32, String> list = new Dictionary<int, string>();
            int i = 0;
            foreach (string item2 in p_DataPropertyColumnName.Keys)
            {
                list.Add(i, item2);
                i = i + 1;
            }
            foreach (Int32 item in list.Keys)
            {
                if(this.Columns[list[item]] != null) this.Columns[list[item]].DisplayIndex = item;
            }
            this.Refresh();
            RepaintAllHelpers();
        }
        /// <summary>
        /// Metoda pro vytvoreni dataView pro specifikovany typ AvCiselniku
        /// </summary>
        /// <param name="TypeOfCell">typ ciselniku</param>
        /// <param name="Aktual">pouze aktualni a neaktualni</param>
        /// <param name="AddParams">Additional call parametry</param>
        /// <returns>dataView</returns>
        private AvCiselnik UseMeCreateViewAndThrowMeAway(Type TypeOfCell, bool Aktual, Hashtable AddParams)
        {
            AvCiselnik avciselnik = null;
            if (TypeOfCell != null && TypeOfCell != null && TypeOfCell.IsSubclassOf(typeof(AvCiselnik)))
            {
                Assembly currentAssembly = Assembly.GetAssembly(TypeOfCell);
                avciselnik = currentAssembly.CreateInstance(TypeOfCell.ToString()) as AvCiselnik;
                if (avciselnik != null)
                {
                    CYVETO.CYVETOFramework.Session.IsClient = true;
                    avciselnik.Aktual = Aktual;
                    
                    if (AddParams != null)
                    {
                        avciselnik.AdditionalParms = AddParams;
                    }
                    avciselnik.NactiRucneData();
                }
            }
            return avciselnik;
        }
        /// <summary>
        /// Metoda vracejici DataView pro konkretni vazby dat
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <param name="Aktual"></param>
        /// <returns></returns>
        public DataView CiselnikDataViewInColumn(string ColumnName, bool Aktual)
        {
            Type TypeOfCell = p_DataPropertyAvCellType[ColumnName];

            AvCiselnik avc = UseMeCreateViewAndThrowMeAway(TypeOfCell, Aktual, p_Params[ColumnName]);
            if (p_RowFilters.ContainsKey(ColumnName))
            {
                avc.CurrentDataView.RowFilter = p_RowFilters[ColumnName];
            }
            return avc.CurrentDataView;
        } 
        /// <summary>
        /// Metoda pro nastaveni default vzhledu
        /// </summary>
        private void iniVzhledu()
        {
            this.RowTemplate.Height = p_DefaultColumnHeight;
            this.ColumnHeadersHeight = p_DefaultColumnHeight;

            //grid header settings
            this.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Tahoma", this.DefaultCellStyle.Font.Size, System.Drawing.FontStyle.Bold);
            this.RowsDefaultCellStyle.Font = new System.Drawing.Font("Tahoma", this.DefaultCellStyle.Font.Size, System.Drawing.FontStyle.Regular);
            // The context menu is built only once the grid gets a parent, in
            // AvGridView_ParentChanged.
            this.ParentChanged += new EventHandler(AvGridView_ParentChanged);
        }

        /// <summary>
        /// Builds the header context menu with sort, width and freeze items whenever the grid gets
        /// a non-null parent. OnColumnAdded attaches whatever menu exists when a column is added,
        /// so columns built before this runs have no header menu until the columns are rebuilt.
        /// </summary>
        void AvGridView_ParentChanged(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(new System.ComponentModel.Container());
                this.svStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.ssToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.zrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.rmSloupceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.usSloupceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.usvsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.ukSloupecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
                this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
                this.SuspendLayout();
                // 
                // contextMenuStrip1
                // 
                this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.svStripMenuItem,
            this.ssToolStripMenuItem,
            this.zrToolStripMenuItem,
            this.toolStripSeparator1,
            this.usSloupceToolStripMenuItem,
            this.ukSloupecToolStripMenuItem,
            this.toolStripSeparator2,
            this.usvsToolStripMenuItem,
            this.rmSloupceToolStripMenuItem});
                this.contextMenuStrip1.Name = "contextMenuStrip1";
                this.contextMenuStrip1.Size = new System.Drawing.Size(218, 148);
                // 
                // svStripMenuItem
                // 
                this.svStripMenuItem.Name = "svStripMenuItem";
                this.svStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.svStripMenuItem.Text = "Seřadit vzestupně";
                this.svStripMenuItem.Image = global::WinControls.Properties.Resources.GridAZ;
                // CheckOnClick toggles the tick on each click; handleMenu then resets the ticks
                // from the grid's SortOrder.
                this.svStripMenuItem.CheckOnClick = true;
                this.svStripMenuItem.Click += new System.EventHandler(this.svStripMenuItem_Click);
                // 
                // ssToolStripMenuItem
                // 
                this.ssToolStripMenuItem.Name = "ssToolStripMenuItem";
                this.ssToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.ssToolStripMenuItem.Text = "Seřadit sestupně";
                this.ssToolStripMenuItem.Image = global::WinControls.Properties.Resources.GridZA;
                this.ssToolStripMenuItem.CheckOnClick = true;
                this.ssToolStripMenuItem.Click += new System.EventHandler(this.ssToolStripMenuItem_Click);
                // 
                // zrToolStripMenuItem
                // 
                this.zrToolStripMenuItem.Name = "zrToolStripMenuItem";
                this.zrToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.zrToolStripMenuItem.Text = "Zrušit řazení";
                // Starts disabled; handleMenu enables it while the grid shows an ascending or
                // descending sort.
                this.zrToolStripMenuItem.Enabled = false;
                this.zrToolStripMenuItem.Click += new System.EventHandler(this.zrToolStripMenuItem_Click);
                // 
                // usSloupceToolStripMenuItem
                // 
                this.usSloupceToolStripMenuItem.Name = "usSloupceToolStripMenuItem";
                this.usSloupceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.usSloupceToolStripMenuItem.Text = "Upravit šířku sloupce";
                this.usSloupceToolStripMenuItem.Image = global::WinControls.Properties.Resources.GridUSS;
                this.usSloupceToolStripMenuItem.Click += new System.EventHandler(this.usSloupceToolStripMenuItem_Click);
                // 
                // rmSloupceToolStripMenuItem
                // 
                this.rmSloupceToolStripMenuItem.Name = "rmSloupceToolStripMenuItem";
                this.rmSloupceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.rmSloupceToolStripMenuItem.Text = "Zrušit automatickou šířku sloupců";
                this.rmSloupceToolStripMenuItem.Click += new System.EventHandler(this.rmSloupceToolStripMenuItem_Click);
                // 
                // ukSloupecToolStripMenuItem
                // 
                this.ukSloupecToolStripMenuItem.Name = "ukSloupecToolStripMenuItem";
                this.ukSloupecToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.ukSloupecToolStripMenuItem.Text = "Ukotvit sloupec";
                this.ukSloupecToolStripMenuItem.CheckOnClick = true;
                this.ukSloupecToolStripMenuItem.Image = global::WinControls.Properties.Resources.FreezeColumn;
                this.ukSloupecToolStripMenuItem.Click += new System.EventHandler(this.ukSloupecToolStripMenuItem_Click);

                // 
                // usSloupceToolStripMenuItem
                // 
                this.usSloupceToolStripMenuItem.Name = "usSloupceToolStripMenuItem";
                this.usSloupceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.usSloupceToolStripMenuItem.Text = "Upravit šířku sloupce";
                this.usSloupceToolStripMenuItem.Image = global::WinControls.Properties.Resources.GridUSS;
                this.usSloupceToolStripMenuItem.Click += new System.EventHandler(this.usSloupceToolStripMenuItem_Click);
                // 
                // usvsToolStripMenuItem
                // 
                this.usvsToolStripMenuItem.Name = "usvsToolStripMenuItem";
                this.usvsToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.usvsToolStripMenuItem.Text = "Upravit šířky všech sloupců";
                this.usvsToolStripMenuItem.Click += new System.EventHandler(this.usvsToolStripMenuItem_Click);
                // 
                // toolStripSeparator1
                // 
                this.toolStripSeparator1.Name = "toolStripSeparator1";
                this.toolStripSeparator1.Size = new System.Drawing.Size(214, 6);
                // 
                // toolStripSeparator2
                // 
                this.toolStripSeparator2.Name = "toolStripSeparator2";
                this.toolStripSeparator2.Size = new System.Drawing.Size(214, 6);
                // Tracking the column under the pointer lets the menu items act on the column
                // whose header was right-clicked.
                this.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.AvGridView_CellMouseEnter);
                // When the menu opens, its freeze tick is set from the tracked column.
                contextMenuStrip1.Opened += new EventHandler(contextMenuStrip1_Opened);
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Turns off grid-wide auto-sizing; a column given its own AutoSizeMode through the
        /// single-column item keeps it, because a column's own mode takes precedence over the
        /// grid's.
        /// </summary>
        private void rmSloupceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
        }
        #region ColumnContextMenu
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem svStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ssToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zrToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem usSloupceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ukSloupecToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rmSloupceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem usvsToolStripMenuItem;

        /// <summary>
        /// Ticks the freeze item when the column under the pointer is frozen and clears it
        /// otherwise, so the tick matches the column whose header was clicked.
        /// </summary>
        void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
            if(Columns[actualCellColumnIndex].Frozen)
            {
                ukSloupecToolStripMenuItem.CheckState = CheckState.Checked;
            }
            else
            {
                ukSloupecToolStripMenuItem.CheckState = CheckState.Unchecked;
            }
        }
        /// <summary>
        /// Zmena ukoceni sloupce
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ukSloupecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles freezing of the tracked column; the DataGridView freezes or unfreezes the
            // columns to its left in display order together with it.
            Columns[actualCellColumnIndex].Frozen = !Columns[actualCellColumnIndex].Frozen;
        }
        
        #endregion
        #region ColumnResizeStuf
        /// <summary>
        /// Odchytnui najeti na bunku
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AvGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Fires for header and data cells alike, so hovering a header before right-clicking it
            // sets the column the menu acts on; the row-header column gives -1.
            actualCellColumnIndex = e.ColumnIndex;

        }
        /// <summary>
        /// Upravit sirky vsech sloupcu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void usvsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sizes every column to its displayed cells and allows the user to reorder and resize
            // columns again.
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            AllowUserToOrderColumns = true;
            AllowUserToResizeColumns = true;
        }
        /// <summary>
        /// Upravit sirku tohoto sloupce
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void usSloupceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets auto-sizing for the tracked column only; clearing the grid-wide mode through
            // rmSloupceToolStripMenuItem_Click leaves this setting in place.
            this.Columns[actualCellColumnIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            AllowUserToOrderColumns = true;
            AllowUserToResizeColumns = true;
        }
        #endregion
        /// <summary>
        /// Zruseni serazeni
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            handleMenu(0);
        }
        /// <summary>
        /// Sestupne serazeni
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ssToolStripMenuItem_Click(object sender, EventArgs e)
        {
            handleMenu(1);
        }
        /// <summary>
        /// Vzestupne serazeni
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void svStripMenuItem_Click(object sender, EventArgs e)
        {
            handleMenu(2);
        }
        /// <summary>
        /// Metoda pro obsluhu serazeni sloupcu a polozek gridu
        /// </summary>
        /// <param name="x">ve tvaru prepinace STATE  0 zruseni automatickeho serazeni , 1 - sestupny s, 2 - vzestupny s, 5 - pouze obnoveni menu</param>
        private void handleMenu(int x)
        {
            if (actualCellColumnIndex == -1) return;
            string Name = this.Columns[actualCellColumnIndex].DataPropertyName;
            switch (x)
            {
                case 0:
                    ((DataTable)this.DataSource).DefaultView.Sort = "";
                    break;
                case 1:
                    ((DataTable)this.DataSource).DefaultView.Sort = Name + " DESC";
                    break;
                case 2:
                    ((DataTable)this.DataSource).DefaultView.Sort = Name + " ASC";
                    break;
                case 5:
                    break;
            }
            switch (this.SortOrder)
            {
                case SortOrder.None:
                    zrToolStripMenuItem.Enabled = false;
                    ssToolStripMenuItem.Checked = false;
                    svStripMenuItem.Checked = false;
                    break;
                case SortOrder.Ascending:
                    zrToolStripMenuItem.Enabled = true;
                    ssToolStripMenuItem.Checked = false;
                    svStripMenuItem.Checked = true;
                    break;
                case SortOrder.Descending:
                    zrToolStripMenuItem.Enabled = true;
                    svStripMenuItem.Checked = false;
                    ssToolStripMenuItem.Checked = true;
                    break;
            }

        }
        /// <summary>
        /// Metoda pro vraceni Ciselniku defaultni sirky sloupce v gridu
        /// </summary>
        public int DefaultRowHeight
        {
            get { return RowTemplate.Height; }
            set 
            {
                AllowUserToResizeRows = true;
                RowTemplate.Height = value;
                foreach (DataGridViewRow item2 in this.Rows)
                {
                    item2.Height = value;
                }
                this.Refresh();
            }
        }
        /// <summary>
        /// Metoda pro zjisteni aktualnich dodatecnych parametru pro danou bunku
        /// </summary>
        public Hashtable CurrentColumnAdditionalParameters
        {
            get
            {
                Hashtable htbl = null;
                int position = CurrentCell.ColumnIndex;
                String dataPropertyNameOfColumnIndex = this.GetDataPropertyNameOfColumnIndex(position);
                if (dataPropertyNameOfColumnIndex!=null)
                {
                    htbl = p_Params[dataPropertyNameOfColumnIndex];
                }
                return htbl;
            }
        }
        /// <summary>
        /// Public prichytenka
        /// </summary>
        public int DefaultColumnHeightForAvCiselnik
        {
            get { return p_DefaultColumnHeightForAvCiselnik; }
            set { p_DefaultColumnHeightForAvCiselnik = value; }
        }
        /// <summary>
        /// Public prichytenka
        /// </summary>
        public int DefaultColumnHeight
        {
            get { return p_DefaultColumnHeight; }
            set { p_DefaultColumnHeight = value; }
        }
        /// <summary>
        /// Hodnota ktera se zobrazi na prazdne misto v gridu
        /// </summary>
        public string EmptyGuidValue
        {
            get
            {
                return mEmptyGuidValue;
            }
            set
            {
                mEmptyGuidValue = value;
            }
        }
        /// <summary>
        /// Public prichytenka
        /// </summary>
        private int p_DefaultColumnHeightForAvCiselnik = 21;
        /// <summary>
        /// Public prichytenka
        /// </summary>
        private int p_DefaultColumnHeight = 21;
        /// <summary>
        /// Hodnota ktera se zobrazi na prazdne misto v gridu
        /// </summary>
        private string mEmptyGuidValue = "";
        /// <summary>
        /// Details VISIBLE POLE
        /// </summary>
        private bool mDetails = false;
        /// <summary>
        /// Public prichytenka
        /// </summary>
        public bool DetailsVisible
        {
            get
            {
                return mDetails;
            }
            set
            {
                mDetails = value;
            }
        }
        /// <summary>
        /// Metoda pro special definice readonly definovane dynamicky 
        /// </summary>
        /// <param name="column">nazev sloupce</param>
        /// <param name="roValue">hodnota keyde se chcete podivat</param>
        public void RepaintTableDefinedROCondition(string column,string roValue)
        {
             PaintHelper(Columns[column].Index, CurrentRow.Index, roValue, null);
        }
        /// <summary>
        /// Metoda pro special definice readonly definovane dynamicky 
        /// </summary>
        /// <param name="index">index sloupce</param>
        /// <param name="roValue">hodnota keyde se chcete podivat</param>
        public void RepaintTableDefinedROCondition(int index, string roValue)
        {
            PaintHelper(index, CurrentRow.Index, roValue, null);
        }
        /// <summary>
        /// Main metoda pro zpracovani vyvolani pri zmene  datoveho sirce gridu
        /// </summary>
        private void GridDataSourceChanged()
        {
            // Mono's grid moves its current cell (in edit) while columns go and writes the edit through stale column indexes.
            if (mono) CurrentCell = null;
            // Names are copied first because removing columns while enumerating Columns would
            // break the enumeration.
            List<string> vymazSloupce = new List<string>();
            foreach (DataGridViewColumn item in this.Columns)
            {
                vymazSloupce.Add(item.Name);
            }
            foreach (string item in vymazSloupce)
            {
                this.Columns.Remove(item);
            }
            String a,typ;
            DataGridViewColumn col;
            Assembly currentAssembly;
            Object objAvc;
            // A grid detached from its table (DataSource null) is left without columns.
            if (this.DataSource == null) return;
            foreach (DataColumn item in ((DataTable)this.DataSource).Columns)
            {
                a = item.ColumnName;
                typ = ((DataTable)this.DataSource).Columns[a].DataType.ToString();
                // Starts with a text-box template; the branches below replace it for every column.
                col = new DataGridViewColumn(new AvVirtualTextBoxCell());
                col.SortMode = DataGridViewColumnSortMode.Automatic;
                col.HeaderText = a;
                currentAssembly = null;
                objAvc = null;

                col.DataPropertyName = a;
                col.Name = a;
                if (p_DataPropertyAvCellType.ContainsKey(a))
                {
                    if (p_DataPropertyAvCellType[a] != null)
                    {
                        currentAssembly = Assembly.GetAssembly(p_DataPropertyAvCellType[a]);
                        // The instance is only probed for its type; creating it by full name needs
                        // a public parameterless constructor, and a type name the assembly cannot
                        // resolve yields null and falls through to the data-type choice.
                        objAvc = currentAssembly.CreateInstance(p_DataPropertyAvCellType[a].ToString()); // vytvor avciselnik pomoci referenci z manifestu
                    }
                    if (p_DataPropertyColumnName.ContainsKey(a) && p_DataPropertyColumnName[a] != null)
                    {
                        col.HeaderText = p_DataPropertyColumnName[a];
                        // The read-only flag is taken only together with a non-null registered
                        // header.
                        col.ReadOnly = p_DataPropertyReadOnly[a];
                    }
                }
                if (objAvc != null && objAvc.GetType().IsSubclassOf(typeof(AvCiselnik)))
                {
                    col.CellTemplate = new AvVirtualCell();
                }
                else if (objAvc!= null && ImplementsISupportDDAvGridView(objAvc.GetType()))
                {
                    col.CellTemplate = new AvDDVirtualCell();
                }
                else
                {
                    switch (typ)
                    {
                        case "System.Boolean":
                            col.CellTemplate = new AvDataGridViewCheckCell();
                            break;
                        case "System.Decimal":
                            // For decimal, Int32 and DateTime columns the cell-type entry is
                            // overwritten, or added if the property is unregistered, with the
                            // matching editor type, which GetAvTypeForCell then returns.
                            p_DataPropertyAvCellType[a] = typeof(CYVETO.WinControls.Basic.AvTextBoxMoney);
                            col.CellTemplate = new AvVirtualTextBoxCell();
                            break;
                        case "System.Int32":
                            p_DataPropertyAvCellType[a] = typeof(CYVETO.WinControls.Basic.AvTextBoxMoney);
                            col.CellTemplate = new AvVirtualTextBoxCell();
                            // Int32 columns display 0 decimal places unless an option exists
                            // already, so an Int32 column "Count" gets the option ("Count", 0).
                            if (!FormatOptions.IsOptionForColumnDefined(a))
                                FormatOptions.Add(a, 0);
                            break;
                        case "System.DateTime":
                            p_DataPropertyAvCellType[a] = typeof(CYVETO.WinControls.Basic.AvTextBoxDatum);
                            col.CellTemplate = new AvVirtualTextBoxCell();
                            break;
                        default:
                            col.CellTemplate = new AvDataGridViewCell();
                            break;
                    }
                }
                // Adding raises OnColumnAdded, which attaches the header menu and may call
                // OnAllColumnsCreated before the ordering and header sizing below have run.
                this.Columns.Add(col);
            }
            // Ordering and header height need all columns present, so they follow the loop.
            orderColumnsByMetaData();
            ChangeColumnHeaderBySlashRSlashN();
            foreach (DataGridViewColumn item in this.Columns)
            {
                a = item.Name;
                // Columns whose property is not registered are hidden rather than removed, so they
                // still count in Columns and still hold their data.
                if (!p_DataPropertyColumnName.ContainsKey(a))
                {
                    item.Visible = false;
                    continue;
                }

                typ = ((DataTable)this.DataSource).Columns[a].DataType.ToString();

                // Booleans are centred and Int32 and decimal values right-aligned; DateTime keeps
                // the default alignment and every other type is left-aligned.
                switch (typ)
                {
                    case "System.Boolean":
                        item.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case "System.DateTime":
                        break;
                    case "System.Int32":
                        item.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                        break;
                    case "System.Decimal":
                        item.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                        break;
                    default:
                        item.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                        break;
                }
            }
        }
        /// <summary>
        /// Metoda pro overeni zda funkce implementuje ISupportDDAvGridView
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public bool ImplementsISupportDDAvGridView(Type Type)
        {
            Type[] types = Type.GetInterfaces();
            foreach (Type t in types)
            {
                if (t == typeof(ISupportDDAvGridView))
                {
                    return true;
                }   
            }
            return false;
        }
        /// <summary>
        /// Metoda pro pridani sloupce s metodou PropertyMetaData.
        /// </summary>
        /// <param name="DataProperty"></param>
        private void AddNewColumnToGrid(string DataProperty)
        {

            string typ = ((DataTable)this.DataSource).Columns[DataProperty].DataType.ToString();
            DataGridViewColumn col = new DataGridViewColumn();
            col.DataPropertyName = DataProperty;
            col.Name = DataProperty;
            col.HeaderText = p_DataPropertyColumnName[DataProperty];
            col.ReadOnly = p_DataPropertyReadOnly[DataProperty];
            col.SortMode = DataGridViewColumnSortMode.Automatic;
            Assembly currentAssembly = null;
            Object objAvc = null;
            if (p_DataPropertyAvCellType[DataProperty] != null)
            {
                currentAssembly = Assembly.GetAssembly(p_DataPropertyAvCellType[DataProperty]);
                objAvc = currentAssembly.CreateInstance(p_DataPropertyAvCellType[DataProperty].ToString()); // vytvor avciselnik pomoci referenci z manifestu
            }
            if (objAvc != null && objAvc.GetType().IsSubclassOf(typeof(AvCiselnik)))
            {
                col.CellTemplate = new AvVirtualCell();
            }
            else if (objAvc != null && ImplementsISupportDDAvGridView(objAvc.GetType()))
            {
                col.CellTemplate = new AvDDVirtualCell();
            }
            else
            {
                switch (typ)
                {
                    case "System.Boolean":
                        col.CellTemplate = new AvDataGridViewCheckCell();
                        break;
                    case "System.Decimal":
                        p_DataPropertyAvCellType[DataProperty] = typeof(CYVETO.WinControls.Basic.AvTextBoxMoney);
                        col.CellTemplate = new AvVirtualTextBoxCell();
                        break;
                    case "System.Int32":
                        p_DataPropertyAvCellType[DataProperty] = typeof(CYVETO.WinControls.Basic.AvTextBoxMoney);
                        col.CellTemplate = new AvVirtualTextBoxCell();
                        if (!FormatOptions.IsOptionForColumnDefined(DataProperty))
                            FormatOptions.Add(DataProperty, 0);
                        break;
                    case "System.DateTime":
                        p_DataPropertyAvCellType[DataProperty] = typeof(CYVETO.WinControls.Basic.AvTextBoxDatum);
                        col.CellTemplate = new AvVirtualTextBoxCell();
                        break;
                    default:
                        col.CellTemplate = new AvDataGridViewCell();
                        break;
                }
            }
            switch (typ)
            {
                case "System.Boolean":
                    col.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    break;
                case "System.DateTime":
                    break;
                case "System.Int32":
                    col.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    break;
                case "System.Decimal":
                    col.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                    break;
                default:
                    col.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    break;
            }
            this.Columns.Add(col);
        }
        /// <summary>
        /// public chytenka
        /// </summary>
        ZaltevexGridStyle[] p_GridStyles = null;
        /// <summary>
        /// Public prichytenka
        /// </summary>
        public ZaltevexGridStyle[] Styles
        {
            get
            {
                return p_GridStyles;
            }
            // Setting the styles discards all computed row colours through a fresh dictionary,
            // which DoActionColor needs. p_HelperCaller is shared with ReadOnlyCon: the first
            // assignment to either property skips the repaint and every later one runs it.
            // Example: Styles and then ReadOnlyCon move the counter from 0 to 1 without a repaint,
            // then from 1 to 2 with the read-only pass.
            set
            {
                p_GridStyles = value;
                p_RowColors = new Dictionary<int, Color>();
                if (p_HelperCaller++ != 0)
                    UsePaintHelperOnAllRows();
            }
        }
        /// <summary>
        /// public chytenka
        /// </summary>
        ReadOnlyConditions[] p_ReadOnlyConds = null;
        /// <summary>
        /// Public prishitenka
        /// </summary>
        public ReadOnlyConditions[] ReadOnlyCon
        {
            get
            {
                return p_ReadOnlyConds;
            }
            // Same counter rule as Styles: the read-only pass runs only when this is not the first
            // assignment to either property. New conditions do not reset cells made read-only
            // under the old ones.
            set
            {
                p_ReadOnlyConds = value;
                if (p_HelperCaller++ != 0)
                  UsePaintHelper2OnAllRows();
            }
        }
        /// <summary>
        /// Metoda pro prvotni nalozeni hodnot helperu
        /// </summary>
        private void UsePaintHelperOnAllRows()
        {
            if (Rows != null && Columns != null && p_GridStyles != null)
            {
                Object value;
                foreach (ZaltevexGridStyle item in p_GridStyles)
                {
                    foreach (DataGridViewRow item2 in this.Rows)
                    {
                        value = ((DataRowView)item2.DataBoundItem).Row[item.ColumnName];
                        if (value != null)
                        {
                            this.PaintHelper(777, item2.Index, value, item.ColumnName);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Metoda zjistujici zda je sloupec definovan v barevnych stylech
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        private bool IsColumnDefinedInColorHelper(string ColumnName)
        {
            bool defined = false;
            if (p_GridStyles != null)
            {
                foreach (ZaltevexGridStyle item in p_GridStyles)
                {
                    if (item.ColumnName == ColumnName) defined = true;
                }
            }
            return defined;
        }
        /// <summary>
        /// Metoda zjistujici zda je sloupec definovan v readonly podminkach
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        private bool IsColumnDefinedInROHelper(string ColumnName)
        {
            bool defined = false;
            if (p_ReadOnlyConds != null)
            {
                foreach (ReadOnlyConditions item in p_ReadOnlyConds)
                {
                    if (item.ColumnName == ColumnName) defined = true;
                }
            }
            return defined;
        }
        /// <summary>
        /// Metoda pro prvotni nalozeni hodnot readonly helperu
        /// </summary>
        private void UsePaintHelper2OnAllRows()
        {
            if (Rows != null && Columns != null && p_ReadOnlyConds != null)
            {
                Object value;
                foreach (ReadOnlyConditions item in p_ReadOnlyConds)
                {
                    foreach (DataGridViewRow item2 in this.Rows)
                    {
                        if (item != null)
                        {
                            value = ((DataRowView)item2.DataBoundItem).Row[item.ColumnName];
                            if (value != null)
                            {
                                this.PaintHelper(777, item2.Index, value, item.ColumnName);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Vykresleni bunky s barvou radku, readonly barvou nebo defaultni barvou
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (p_RowColors != null && p_RowColors.ContainsKey(e.RowIndex) && e.ColumnIndex >= 0)
                e.CellStyle.BackColor = p_RowColors[e.RowIndex];
            else if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                e.CellStyle.BackColor = p_DefaultReadOnlyColor;
            else if ((p_RowColors == null || p_RowColors.Count == 0 || !p_RowColors.ContainsKey(e.RowIndex)) && e.ColumnIndex >= 0 && e.RowIndex >= 0)
                e.CellStyle.BackColor = p_DefaultCellColor;
            base.OnCellPainting(e);
            PaintHelper(e.ColumnIndex, e.RowIndex, e.Value, null);
        }
        /// <summary>
        /// Nastaveni defultni barvy bunky gridu
        /// </summary>
        Color p_DefaultCellColor = Color.White;
        /// <summary>
        /// Nastaveni default readonly collory gridu
        /// </summary>
        Color p_DefaultReadOnlyColor = Color.WhiteSmoke;
        /// <summary>
        /// Public Prichytenka
        /// </summary>
        public Color DefaultCellColor
        {
            get 
            {
                return p_DefaultCellColor;
            }
            // The new colour shows when cells next repaint; the setter does not invalidate the
            // grid.
            set 
            {
                p_DefaultCellColor = value;
            }
        }
        /// <summary>
        /// Publilc prichytenka
        /// </summary>
        public Color DefaultReadOnlyColor
        {
            get
            {
                return p_DefaultReadOnlyColor;
            }
            // Like DefaultCellColor, the new read-only colour appears only on the next repaint of
            // the affected cells.
            set
            {
                p_DefaultReadOnlyColor = value;
            }
        }
        /// <summary>
        /// DataRow aktualni position gridu (source pro details)
        /// </summary>
        private DataRow p_CurrentAvCiselnikDataRow = null;
        /// <summary>
        /// Public prichytenka
        /// </summary>
        public DataRow CurrentAvCiselnikDataRow
        {
            get
            { return p_CurrentAvCiselnikDataRow; }
            set
            { p_CurrentAvCiselnikDataRow = value; }
        }
       
        /// <summary>
        /// Metoda implementujici porovnani hodnot s hodnotou columngrafic condition
        /// </summary>
        /// <param name="ObjectToSort">slovnik column graficcondition</param>
        /// <param name="Value">hodnota k porovnani</param>
        /// <param name="ColumnName">nazev columna v gridu</param>
        /// <param name="RowIndex">index radky v gridu</param>
        private void SortFlags(Object[] ObjectToSort, Object Value, string ColumnName, int RowIndex)
        {
            string ColumnToCompare = ColumnName;
            foreach (Object item in ObjectToSort)
            {
                IAvGridViewColumnCondition com1 = (IAvGridViewColumnCondition)item;
                if (com1.ISloupec == ColumnName)
                {
                    object hodnota1 = com1.IHodnotaProAvGridView1;
                    object hodnota2 = com1.IHodnotaProAvGridView2;
                    string Sloupec = com1.ISloupec;
                    string ROSloupec = com1.IROSloupec;
                    AvGridViewColumnCondition podminka = com1.AbstractColumnCondition;
                    Guid stylId = com1.ISortStyleId;
                    Color barva = com1.IColor;

                    if (hodnota2 == null) hodnota2 = hodnota1;
                    // Exact type equality means an int rule never matches a decimal cell, and
                    // DBNull cells match no rule at all.
                    if (Sloupec == ColumnToCompare && hodnota1.GetType() == hodnota2.GetType() && Value.GetType() == hodnota1.GetType())
                    {
                        List<string> stringList = new List<string>();
                        object spocitat = Value;

                        // Compare(bound, value) is -1 when the value is greater: with bound 10 and
                        // value 15, myss is -1, giving MORE_THAN_1 and NOT_EQUAL_TO_1. Only
                        // results of exactly -1 or 1 set the greater or less flags.
                        int myss = Comparer.DefaultInvariant.Compare(hodnota1, spocitat);
                        int myss2 = Comparer.DefaultInvariant.Compare(hodnota2, spocitat);

                        if (myss == -1) stringList.Add("MORE_THAN_1");
                        if (myss == 0) stringList.Add("EQUAL_TO_1"); else stringList.Add("NOT_EQUAL_TO_1");
                        if (myss == 1) stringList.Add("LESS_THAN_1");


                        if (myss2 == -1) stringList.Add("MORE_THAN_2");
                        if (myss2 == 0) stringList.Add("EQUAL_TO_2"); else stringList.Add("NOT_EQUAL_TO_2");
                        if (myss2 == 1) stringList.Add("LESS_THAN_2");

                        // BETWEEN means the value lies strictly between the bounds, in either
                        // order: bounds 10 and 20 with value 15 give -1 and 1, while value 10
                        // gives 0 and therefore NOT_BETWEEN.
                        if ((myss == -1 && myss2 == 1) || (myss2 == -1 && myss == 1))
                            stringList.Add("BETWEEN"); else stringList.Add("NOT_BETWEEN");
                        // dd stays -1 for any other style id, and then no branch below acts.
                        int dd = -1;

                        switch (stylId.ToString().ToUpper())
                        {
                            case "A7A3C0DB-CAAE-4C77-BAAE-2CF23438B336": //ColorStyle
                                dd = 0;
                                break;
                            case "680C5938-DAD0-4D37-A59B-8FEA9E4C4DCC": //ReadOnlyStyle
                                dd = 1;
                                break;
                        }

                        switch (podminka)
                        {
                            case AvGridViewColumnCondition.BETWEEN:
                                if (stringList.Contains("BETWEEN"))
                                {
                                    if (dd == 0)
                                    {
                                        DoActionColor(RowIndex, barva);
                                    }
                                    if (dd == 1)
                                    {
                                        DoActionReadOnly(RowIndex, ROSloupec, ColumnToCompare, true);
                                    }
                                }
                                break;
                            // EQUAL_TO is the one kind that also undoes its action: for a
                            // read-only rule a non-matching value makes the target cell editable
                            // again, while the other kinds only ever apply.
                            case AvGridViewColumnCondition.EQUAL_TO:
                                if (stringList.Contains("EQUAL_TO_1"))
                                {
                                    //doactioncolor
                                    if (dd == 0)
                                    {
                                        DoActionColor(RowIndex, barva);
                                    }
                                    if (dd == 1)
                                    {
                                        DoActionReadOnly(RowIndex, ROSloupec, ColumnToCompare, true);
                                    }
                                }
                                else
                                {
                                    //doactioncolor other
                                    if (dd == 1)
                                    {
                                        DoActionReadOnly(RowIndex, ROSloupec, ColumnToCompare, false);
                                    }
                                }
                                break;
                            // GREATER_THAN matches when the value is above the first bound; the
                            // second bound plays no part.
                            case AvGridViewColumnCondition.GREATER_THAN:
                                if (stringList.Contains("MORE_THAN_1"))
                                {
                                    //doactioncolor
                                    if (dd == 0)
                                    {
                                        DoActionColor(RowIndex, barva);
                                    }
                                    if (dd == 1)
                                    {
                                        DoActionReadOnly(RowIndex, ROSloupec, ColumnToCompare, true);
                                    }
                                }
                                break;
                            case AvGridViewColumnCondition.GREATER_THAN_OR_EQUAL_TO:
                                if (stringList.Contains("MORE_THAN_1") || stringList.Contains("EQUAL_TO_1"))
                                {
                                    //doactioncolor
                                    if (dd == 0)
                                    {
                                        DoActionColor(RowIndex, barva);
                                    }
                                    if (dd == 1)
                                    {
                                        DoActionReadOnly(RowIndex, ROSloupec, ColumnToCompare, true);
                                    }
                                }
                                break;
                            // LESS_THAN matches when the value is below the first bound: bound 10
                            // and value 5 give Compare 1 and so LESS_THAN_1.
                            case AvGridViewColumnCondition.LESS_THAN:
                                if (stringList.Contains("LESS_THAN_1"))
                                {
                                    //doactioncolor
                                    if (dd == 0)
                                    {
                                        DoActionColor(RowIndex, barva);
                                    }
                                    if (dd == 1)
                                    {
                                        DoActionReadOnly(RowIndex, ROSloupec, ColumnToCompare, true);
                                    }
                                }
                                break;
                            case AvGridViewColumnCondition.LESS_THAN_OR_EQUAL_TO:
                                if (stringList.Contains("LESS_THAN_1") || stringList.Contains("EQUAL_TO_1"))
                                {
                                    //doactioncolor
                                    if (dd == 0)
                                    {
                                        DoActionColor(RowIndex, barva);
                                    }
                                    if (dd == 1)
                                    {
                                        DoActionReadOnly(RowIndex, ROSloupec, ColumnToCompare, true);
                                    }
                                }
                                break;
                            case AvGridViewColumnCondition.NONE:
                                if (stringList.Contains("NONE"))
                                {
                                    //doactioncolor
                                    if (dd == 0)
                                    {
                                        DoActionColor(RowIndex, barva);
                                    }
                                    if (dd == 1)
                                    {
                                        DoActionReadOnly(RowIndex, ROSloupec, ColumnToCompare, true);
                                    }
                                }
                                break;
                            case AvGridViewColumnCondition.NOT_BETWEEN:
                                if (stringList.Contains("NOT_BETWEEN"))
                                {
                                    //doactioncolor
                                    if (dd == 0)
                                    {
                                        DoActionColor(RowIndex, barva);
                                    }
                                    if (dd == 1)
                                    {
                                        DoActionReadOnly(RowIndex, ROSloupec, ColumnToCompare, true);
                                    }
                                }
                                break;
                            case AvGridViewColumnCondition.NOT_EQUAL_TO:
                                if (stringList.Contains("NOT_EQUAL_TO_1"))
                                {
                                    //doactioncolor
                                    if (dd == 0)
                                    {
                                        DoActionColor(RowIndex, barva);
                                    }
                                    if (dd == 1)
                                    {
                                        DoActionReadOnly(RowIndex, ROSloupec, ColumnToCompare, true);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets or overwrites the colour for the row index, so when several styles match the same
        /// row, the last one evaluated wins. The dictionary exists only after Styles has been
        /// assigned.
        /// </summary>
        private void DoActionColor(int RowIndex, Color Color)
        {
            if (!p_RowColors.ContainsKey(RowIndex)) p_RowColors.Add(RowIndex, Color);
            else p_RowColors[RowIndex] = Color;
        }

        /// <summary>
        /// Event po pridani radku pragraf pro definici prvniho repaintu
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            if (pFirstTime == 0)
            {
                if (this.Rows.Count == ((DataTable)this.DataSource).Rows.Count &&
                   this.Columns.Count == this.p_DataPropertyColumnName.Count)
                {
                    OnAllRowsCreated();
                    pFirstTime = 1;
                }
            }
            RepaintHelpers();
        }
        /// <summary>
        /// Virtualni metoda pracujici pri vytvoreni pocatecnich radku 
        /// </summary>
        public virtual void OnAllRowsCreated()
        {
            if (AutoResizeColumnsOnCreation) ApplyAutoSize(AvAutoSizeRules.UseRows);
        }
        int pFirstTime = 0;
        /// <summary>
        /// Tohle se pouziva pri prvotnim nastavovani guridu do rucne velikosti sirky sloupcu
        /// </summary>
        private bool p_ResizeColumns = false;
        /// <summary>
        /// Public prchitenka
        /// </summary>
        public bool AutoResizeColumnsOnCreation
        {
            get { return p_ResizeColumns; }
            set { p_ResizeColumns = value; }
        }
        /// <summary>
        /// Metoda obalujici vse co se tyce readonly sloupcu atd...
        /// </summary>
        /// <param name="RowIndex"></param>
        /// <param name="ColumnIndex"></param>
        /// <param name="BasicColumnIndex"></param>
        /// <param name="Ronly"></param>
        private void DoActionReadOnly(int RowIndex, string ColumnIndex, string BasicColumnIndex, bool Ronly)
        {
            if (!Columns.Contains(ColumnIndex)) return;

            if (RowIndex == -1) return;
            ((AvDataGridViewCell)Rows[RowIndex].Cells[ColumnIndex]).ReadOnly = Ronly;
            if (Columns.Contains(BasicColumnIndex))
            {
                List<string> a = ((ISupportAvReadOnlyCell)Rows[RowIndex].Cells[BasicColumnIndex]).ReadOnlyColumn;
                if (a == null)
                {
                    a = new List<string>();
                    a.Add(ColumnIndex);
                }
                else if (!a.Contains(ColumnIndex))
                {
                    a.Add(ColumnIndex);
                }
                ((ISupportAvReadOnlyCell)Rows[RowIndex].Cells[BasicColumnIndex]).ReadOnlyColumn = a;
            }
        }
        /// <summary>
        /// Metoda prochazejici vsechny 
        /// </summary>
        /// <param name="ColumnIndex"></param>
        /// <param name="RowIndex"></param>
        /// <param name="Value"></param>
        protected void PaintHelper(int ColumnIndex, int RowIndex, object Value, string ColumnName)
        {
            string ColToComp = ColumnName;
            if (Styles != null && ColumnIndex >= 0)
            {
                if (ColumnName == null) ColToComp = GetDataPropertyNameOfColumnIndex(ColumnIndex);
                SortFlags(Styles, Value, ColToComp, RowIndex);
            }
            if (ReadOnlyCon != null && ColumnIndex >= 0)
            {
                if (ColumnName == null) ColToComp = GetDataPropertyNameOfColumnIndex(ColumnIndex);
                SortFlags(ReadOnlyCon, Value, ColToComp, RowIndex);
            }
        }
        /// <summary>
        /// On cell value changed provede re computation za ucelem counteru v pokud se  hodnota sloupce nachazi v nejake dynamicke definici
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e); 
            
            if (HasSomeAgregate())
            {
                CountAgregate();
            }
            string DataPropToCheck = null;
            int changes = -1;
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                DataPropToCheck = GetDataPropertyNameOfColumnIndex(e.ColumnIndex);
            }
            if (DataPropToCheck != null)
            {
                if (IsColumnDefinedInColorHelper(DataPropToCheck))
                {
                    if (p_RowColors != null && p_RowColors.ContainsKey(e.RowIndex))
                    {
                        p_RowColors.Remove(e.RowIndex);
                    }
                    changes++;
                }
                if (IsColumnDefinedInROHelper(DataPropToCheck))
                {
                    if (e.RowIndex != -1 && e.ColumnIndex != -1)
                    {
                        Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                        List <string> a = ((ISupportAvReadOnlyCell)Rows[e.RowIndex].Cells[e.ColumnIndex]).ReadOnlyColumn;
                        if (a != null)
                        {
                            foreach (string item in a)
                            {
                                if (item != null) 
                                {
                                    Rows[e.RowIndex].Cells[item].ReadOnly = false;
                                    InvalidateCell(Rows[e.RowIndex].Cells[item]);
                                }
                            }
                        }
                    }
                    changes++;
                }
            }
            if (changes != -1)
            {
                PaintHelper(e.ColumnIndex, e.RowIndex, Rows[e.RowIndex].Cells[e.ColumnIndex].Value, null);
            }
        }
        /// <summary>
        /// OnValidating provede re computation za ucelem counteru v pokud se  hodnota sloupce nachazi v nejake dynamicke definici
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            PaintHelper(e.ColumnIndex, e.RowIndex, Rows[e.RowIndex].Cells[e.ColumnIndex].Value, null);
            base.OnCellValidating(e);
        }
        /// <summary>
        /// Metoda vracejici jmeno column definice definovanou v propertyMetaData
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public string GetNameFromColumn(string column)
        {
            return p_DataPropertyColumnName[column].ToString();
        }
        /// <summary>
        /// Metoda vracejici propertyMetaData columname
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private string GetDataPropertyNameOfColumnIndex(int index)
        {
            return (this.Columns[index].DataPropertyName);
        }
        /// <summary>
        /// Metoda pro vyvolani repaintu
        /// </summary>
        public void RepaintAllHelpers()
        {
            RepaintHelpers();
        }
        /// <summary>
        /// Vyvolani udalosti repaintu gridu
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="gridBounds"></param>
        protected override void PaintBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle gridBounds)
        {
            
            base.PaintBackground(graphics, clipBounds, gridBounds);

        }
        /// <summary>
        /// Pocet desetinnych mist
        /// </summary>
        private int decimalPlaces = 2;
        /// <summary>
        /// Pocet desetinnych mist
        /// </summary>
        [System.ComponentModel.DefaultValue(2)]
        public virtual int DecimalPlaces
        {
            get
            {
                return this.decimalPlaces;
            }
            set
            {
                this.decimalPlaces = value;
            }
        }
        
        /// <summary>
        /// WndProc
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);

        }
        /// <summary>
        /// Metoda vracejici default empty value pro sloupec s pouzitim definice v grafice
        /// </summary>
        /// <param name="columnName">sloupec v definici propetyMetaData</param>
        /// <returns></returns>
        public object GetColumnDefaultEmptyValue(string columnName)
        {
            object defvalue = null;
            if (p_ColumnDefaultEmptyValue != null && p_ColumnDefaultEmptyValue.ContainsKey(columnName))
            {
                defvalue = p_ColumnDefaultEmptyValue[columnName];
                if (defvalue != null && defvalue.ToString() == columnDefaultEmptyValueNenastavenDef)
                {
                    if (p_DataPropertyDataType[columnName] == typeof(decimal)) defvalue = this.DefaultEmptyValueForDec;
                    if (p_DataPropertyDataType[columnName] == typeof(Int32)) defvalue = this.DefaultEmptyValueForInt32;
                }
                if (defvalue != null && defvalue.ToString() == columnDefaultEmptyValueNenastavenDef) defvalue = null;
            }
            return defvalue;
        }
        /// <summary>
        /// Default prazdna hodnota pro decimal
        /// </summary>
        private object _dDecimal = 0;
        /// <summary>
        /// Default prazdna hodnota pro Int32
        /// </summary>
        private object _dInt32 = 0;
        /// <summary>
        /// Default nastaveni desetinnych mist
        /// </summary>
        private String defDecimalPlaces = "ON ";
        /// <summary>
        /// DefaultEmptyValueForDec
        /// </summary>
        public object DefaultEmptyValueForDec
        {
            get
            { return _dDecimal; }
            // A null value is stored as an empty string, so the getter never returns null.
            set
            { _dDecimal = value;
              if(_dDecimal == null)_dDecimal="";}
        }
        /// <summary>
        /// DefaultEmptyValueForInt32
        /// </summary>
        public object DefaultEmptyValueForInt32
        {
            get
            { return _dInt32; }
            // As for decimals, null is stored as an empty string, so GetColumnDefaultEmptyValue
            // never gets null from this default.
            set
            { _dInt32 = value;
              if(_dInt32 == null)_dInt32="";}
        }
        /// <summary>
        /// DefaultDecimalValues
        /// </summary>
        public string DefaultDecimalValues
        { 
            get 
            { return defDecimalPlaces;} 
            set 
            { defDecimalPlaces = value.ToString();}
        }
        /// <summary>
        /// Pravidla pro autosirku sloupcu
        /// </summary>
        public enum AvAutoSizeRules : int { UseHeader, UseRows };

        /// <summary>
        /// Pocet radku pouzitych pro vypocet autosirky
        /// </summary>
        private int mRowsCount = 20;
        /// <summary>
        /// Pocet radku pouzitych pro vypocet autosirky
        /// </summary>
        public int RowsCountForAutoSizeColumns
        {
            get { return mRowsCount; }
            // CalculateSize samples only this many leading rows, so wider values further down are
            // not measured.
            set { mRowsCount = value; }
        }
        /// <summary>
        /// Metoda vypoctu a upravy autosirky.
        /// </summary>
        /// <param name="Rules"> AvAutoSizeRules</param>
        private void ApplyAutoSize(AvAutoSizeRules Rules)
        {
            int RightMargin = 10;
            int LeftMargin = 10;
            switch (Rules)
            {
                case AvAutoSizeRules.UseHeader:
                    {
                        DataGridViewColumn h;
                        int Velhead;
                        foreach (Object item in this.Columns)
                        {
                            h = (DataGridViewColumn)item;
                            Velhead = RightMargin + CYVETO.Win32API.WinSize.ComputeControlWidth2(h.InheritedStyle.Font, h.HeaderText) + LeftMargin;
                            h.Width = Velhead;
                        }
                        break;
                    }
                case AvAutoSizeRules.UseRows:
                    {
                        DataGridViewColumn h;
                        int Velhead,Velhead2;
                        foreach (Object item in this.Columns)
                        {
                            h = (DataGridViewColumn)item;
                            // Takes the wider of content and header, then clamps to the registered
                            // limits when both differ from -1. Example: content 80 and header 60
                            // give 100 and 80, so 100; with min 50 and max 90 the width becomes
                            // 90. Every grid column's property is looked up in the limit
                            // dictionaries, so each must be registered.
                            Velhead = RightMargin + CalculateSize(h) + LeftMargin;
                            Velhead2 = RightMargin +CYVETO.Win32API.WinSize.ComputeControlWidth2(h.InheritedStyle.Font, h.HeaderText) + LeftMargin;
                            if (Velhead < Velhead2)
                            {
                                Velhead = Velhead2;
                            } 
                            if (p_MinColumnSize != null && p_MinColumnSize != null)
                            {
                                int max = p_MaxColumnSize[h.DataPropertyName];
                                int min = p_MinColumnSize[h.DataPropertyName];
                                if (min != -1 && max != -1)
                                {
                                    if (Velhead > max) Velhead = max;
                                    if (Velhead < min) Velhead = min;
                                }
                            }
                            h.Width = Velhead;
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Metoda vypocetni velikosti sloupce podle obsahu.
        /// </summary>
        /// <param name="c">sloupec grafu</param>
        private int CalculateSize(DataGridViewColumn c)
        {
            int MaxSize = 0; // nejvetsi velikost estetickeho rozpeti znaku
            int iwithMax = 0; // id Rows nejvetsiho rozpeti znaku
            int counter = 0;
            String value;
            Font valueStyle;
            String value2;
            Font valueStyle2;
            int f1, f2;
            foreach (DataGridViewRow item in Rows)
            {
                if (counter < RowsCountForAutoSizeColumns)
                {
                    value = item.Cells[c.Index].FormattedValue.ToString();
                    valueStyle = item.Cells[c.Index].InheritedStyle.Font;
                    value2 = Rows[iwithMax].Cells[c.Index].FormattedValue.ToString();
                    valueStyle2 = Rows[iwithMax].Cells[c.Index].InheritedStyle.Font;
                    f1 = CYVETO.Win32API.WinSize.ComputeControlWidth2(valueStyle2, value2);
                    f2 = CYVETO.Win32API.WinSize.ComputeControlWidth2(valueStyle, value);
                    if (f2 > f1)
                    {
                        iwithMax = item.Index;
                    }
                    counter++;
                }
                else
                {
                    break;
                }
            }
            if (Rows != null && Rows.Count != 0) MaxSize = CYVETO.Win32API.WinSize.ComputeControlWidth2(c.InheritedStyle.Font, Rows[iwithMax].Cells[c.Index].FormattedValue.ToString());

            return MaxSize;
        }
        /// <summary>
        /// Pri priodani noveho sloupce s definici prvniho vytvoreni rootu DD
        /// </summary>
        /// <param name="e"></param>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            e.Column.HeaderCell.ContextMenuStrip = contextMenuStrip1;
            if (Columns.Count == p_DataPropertyColumnName.Count)
            {
                OnAllColumnsCreated();
            }
        }
        int iClickedIndex = -1;
        /// <summary>
        /// Metoda pro odchyceni eventu pri klinuti do hlavicky (click)
        /// </summary>
        /// <param name="e"></param>
        protected override void OnColumnHeaderMouseClick(System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.Clicks == 1){
                iClickedIndex = e.ColumnIndex;
            }
            base.OnColumnHeaderMouseClick(e);
        }
        /// <summary>
        /// Virtualni metoda pri vytvoreni vsech sloupcu
        /// </summary>
        public virtual void OnAllColumnsCreated()
        {
            
        }

        /// <summary>
        /// Detail cell public
        /// </summary>
        public DataGridViewCell DetailCell
        {
            get { return p_DataGridViewCell; }
        }
        /// <summary>
        /// Detail cell private
        /// </summary>
        private System.Windows.Forms.DataGridViewCell p_DataGridViewCell = null;
        /// <summary>
        /// DataColumn for Details pre set
        /// </summary>
        String p_DataColumnForDetail = null;
        /// <summary>
        /// DataColumn for Details public get/set
        /// </summary>
        public string DataColumnForDetail
        {
            get { return p_DataColumnForDetail; }
            set { p_DataColumnForDetail = value; }
        }
        /// <summary>
        /// Bool on is set
        /// </summary>
        public bool IsDataColumnForDetailSet
        {
            // True for any non-null value, including an empty string.
            get { if (p_DataColumnForDetail != null) return true; else return false; }
        }
        /// <summary>
        /// Uvolneni prostredku
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            FormatOptions = null;
            base.Dispose(disposing);
        }
    }

}
