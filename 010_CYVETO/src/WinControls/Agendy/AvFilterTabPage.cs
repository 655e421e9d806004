/*
 * A filter strip for a list control: each tab stores a filter expression in its UID and a logic
 * operator, and selecting a tab passes that UID to SeznamSCudly.FiltrujSe. The Filtr button and
 * the arrow menu both call vyvolejFilter. That method builds a cDefiniceFiltru from the list's
 * columns and mappings through NaplnDefiniciFiltru, opens frmFilterProGrid, and then adds a new
 * tab or updates the edited one. Tabs whose text starts with '_' are fixed filters. Neither they
 * nor the first "Výchozí" tab appear in the arrow menu or in the XML save. SeznamSCudly must be
 * assigned before any filtering, menu or XML call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Interfaces;
using System.Data;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// IOptionToXML saves and restores the user's filter tabs under the list's GuidForXML.
	/// IOdstranSiObjekty detaches the control's event handlers.
	/// </summary>
	public class AvFilterTabPage : UserControl, CYVETOFramework.IOptionToXML, CYVETOFramework.IOdstranSiObjekty
	{
		#region Controls
		private AvTabControl avTabControl1;
		private AvTabPage tabPage1;
		private AvButton btnFilter;
		private AvArrow btnSipka;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		#endregion

        /// <summary>
        /// The list that is filtered and describes the columns. Nothing here checks it for null, so
        /// every path that uses SeznamSCudly needs it set first.
        /// </summary>
        private ISeznamSCudlySeVsemaVlastnostmaWin seznamSCudly;

        /// <summary>
        /// Set to true by OdstranSiObjekty. It is only read through OdstranSiObjektyVolano.
        /// </summary>
        bool odstranSiObjektyVolano = false;
		#region Constructor
		public AvFilterTabPage()
		{
			InitializeComponent();
			this.TabStop = false;
		}
		#endregion

        #region Public Methods
        /// <summary>
        /// Returns the UID of the selected tab, which is the filter expression stored when the tab
        /// was created or edited.
        /// </summary>
        public string VratFilterWhere()
        {
            return ((AvTabPage)avTabControl1.SelectedTab).UID;
        }
        #endregion

		#region Other mess
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.avTabControl1 = new CYVETO.WinControls.Basic.AvTabControl();
            this.tabPage1 = new CYVETO.WinControls.Basic.AvTabPage();
            this.btnFilter = new CYVETO.WinControls.Basic.AvButton();
            this.btnSipka = new CYVETO.WinControls.Basic.AvArrow();
            this.avTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // avTabControl1
            // 
            this.avTabControl1.Controls.Add(this.tabPage1);
            this.avTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avTabControl1.Location = new System.Drawing.Point(0, 0);
            this.avTabControl1.Name = "avTabControl1";
            this.avTabControl1.SelectedIndex = 0;
            this.avTabControl1.Size = new System.Drawing.Size(197, 24);
            this.avTabControl1.TabIndex = 0;
            this.avTabControl1.TabStop = false;
            this.avTabControl1.SelectedIndexChanged += new System.EventHandler(this.clickNaTabPage);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.LogicOperator = " and ";
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(189, 0);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Výchozí";
            // 
            // btnFilter
            // 
            this.btnFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFilter.Location = new System.Drawing.Point(197, 0);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 24);
            this.btnFilter.TabIndex = 1;
            this.btnFilter.TabStop = false;
            this.btnFilter.Text = "&Filtr";
            this.btnFilter.Click += new System.EventHandler(this.VyvolejFilter);
            // 
            // btnSipka
            // 
            this.btnSipka.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSipka.Location = new System.Drawing.Point(272, 0);
            this.btnSipka.Name = "btnSipka";
            this.btnSipka.Size = new System.Drawing.Size(16, 24);
            this.btnSipka.TabIndex = 1;
            this.btnSipka.TabStop = false;
            this.btnSipka.Click += new System.EventHandler(this.btnSipka_Click);
            // 
            // AvFilterTabPage
            // 
            this.Controls.Add(this.avTabControl1);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.btnSipka);
            this.Name = "AvFilterTabPage";
            this.Size = new System.Drawing.Size(288, 24);
            this.avTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        public ISeznamSCudlySeVsemaVlastnostmaWin SeznamSCudly
        {
            get { return seznamSCudly; }
            set { seznamSCudly = value; }
        }
		#endregion

        /// <summary>
        /// The Filtr button opens the dialog for a new filter: id is null and sub-list conditions
        /// are not requested.
        /// </summary>
        private void VyvolejFilter(object sender, System.EventArgs e)
		{
			vyvolejFilter(null,false);	
		}

		private void naplnDefiniciFiltru(ref cDefiniceFiltru definice,bool vyber)
		{
            NaplnDefiniciFiltru(ref definice, SeznamSCudly, false);

            // Matches tabs against definice.Vyraz. A tab whose UID equals it supplies the name,
            // and a tab whose text equals it supplies the logic operator.
            foreach (AvTabPage tmpTab in avTabControl1.TabPages)
            {
                if (tmpTab.UID == definice.Vyraz)
                    definice.Nazev = tmpTab.Text;
                if (tmpTab.Text == definice.Vyraz)
                    definice.LogicOperator = tmpTab.LogicOperator;
            }
        }

        /// <summary>
        /// Lays out the definition arrays in three blocks: sub-lists at [0, limit), additional
        /// conditions at [limit, limit+limit2), then the list's columns from offset onward. For
        /// example, with vyber true, 2 sub-lists, 1 condition and a 5-row column mapping, the
        /// arrays have length 8. Sub-lists take 0–1, the condition takes 2 and the columns take
        /// 3–7.
        /// </summary>
        public static void NaplnDefiniciFiltru(ref cDefiniceFiltru definice, ISeznamSCudlySeVsemaVlastnostmaWin SeznamSCudly, bool vyber)
        {
            DataTable dt = SeznamSCudly.GetDataTable();
            // With no schema yet, the list is requeried with the always-false condition " 1=2 ",
            // which yields columns but no rows. The where clause, the working window and the
            // permanent connection are saved first and restored after Requery, so the caller's
            // settings are unchanged.
            if (dt == null || dt.Columns.Count == 0)
            {
                // prazdny dotaz jen kvuli zjisteni sloupcu
                string pomWhere = SeznamSCudly.ObjektProLoad.Where;
                SeznamSCudly.ObjektProLoad.Where = " 1=2 ";
                bool permCon = SeznamSCudly.ObjektProLoad.PermanentConnection;
                bool workingWindow = SeznamSCudly.NahoditWorkingOkno;
                SeznamSCudly.NahoditWorkingOkno = false;
                SeznamSCudly.ObjektProLoad.PermanentConnection = false;
                SeznamSCudly.Requery();
                SeznamSCudly.ObjektProLoad.PermanentConnection = permCon;
                SeznamSCudly.ObjektProLoad.Where = pomWhere;
                SeznamSCudly.NahoditWorkingOkno = workingWindow;
                dt = SeznamSCudly.GetDataTable();
            }

            string[,] mapping = SeznamSCudly.GetColumnMapping();
            DataColumnCollection columns = SeznamSCudly.GetDataTable().Columns;

            List<string> configColumns = new List<string>();
            List<string> availableColumns = new List<string>();
            string columnFindError = string.Empty;

            if (columns != null)
            {
                foreach (DataColumn column in columns)
                    availableColumns.Add(column.ColumnName);
            }

            if (mapping != null)
            {
                for (int i = 0; i <= mapping.GetUpperBound(0); i++)
                    configColumns.Add(mapping[i, 0]);
            }

            // Each configured column that is missing from the table is appended as "{name}\r\n, ",
            // and the first one gets two leading spaces. For missing A and B this gives "
            // {A}\r\n, {B}\r\n, ", and the trim below turns it into "  {A}\r\n, {B}\r\n".
            int counter = 0;
            foreach (string column in configColumns)
            {
                if (!availableColumns.Contains(column))
                {
                    if (counter == 0) columnFindError = columnFindError + "  {" + column + "}";
                    else columnFindError = columnFindError + "{" + column + "}";
                    columnFindError += "\r\n";
                    columnFindError += ", ";
                    counter++;
                }
            }

            if (columnFindError != string.Empty)
            {
                // Drops the trailing ", " left by the last entry before the message is shown.
                columnFindError = columnFindError.Remove(columnFindError.Length - 2, 2);
                CYVETOAplication.MessageBox.Show("Pole definice sloupců obsahuje sloupce:     \r\n" + columnFindError + " které tabulka aktuálně neobsahuje.");
            }

            int limit = 0;
            AvSeznamSCudlyProFilterObject[] seznamy = SeznamSCudly.GetSeznamyObjectProVyber();
            AvSeznamSCudlyProFilterDefOnly[] seznamyDefOnly = SeznamSCudly.GetSeznamyDefOnlyProVyber();
            // Sub-lists and additional conditions only take array slots when vyber is true.
            // Otherwise limit and limit2 stay 0 and the arrays hold only columns.
            if (vyber && seznamy != null) limit = seznamy.Length;

            int limit2 = 0;
            Dictionary<string[], Type> additionalConditions = null;
            if (vyber)
                additionalConditions = SeznamSCudly.GetAdditionalFilterConditions();
            if (additionalConditions != null)
                limit2 = additionalConditions.Count;

            definice.ColumnNames = new string[(mapping == null ? dt.Columns.Count : mapping.GetLength(0)) + limit + limit2];
            definice.Names = new string[definice.ColumnNames.Length];
            definice.Types = new string[definice.ColumnNames.Length];
            // RealTypes is allocated only when a real-type mapping or additional conditions exist.
            // Otherwise the field is left as it was on the incoming definition.
            if (SeznamSCudly.GetRealFilterTypeMapping() != null || additionalConditions != null)
                definice.RealTypes = new Type[definice.ColumnNames.Length];
            definice.SQLColumnNames = new string[definice.ColumnNames.Length];
            definice.FilterColumnNames = new string[definice.ColumnNames.Length];

            definice.SeznamySCudlyObject = new AvSeznamSCudlyProFilterObject[limit];
            if (seznamyDefOnly != null)
                definice.SeznamySCudlyDefOnly = new AvSeznamSCudlyProFilterDefOnly[limit];
            definice.TypesForFilterTypeMapping = SeznamSCudly.TypesForFilterTypeMapping;
            definice.ObjectsForFilterTypeMapping = SeznamSCudly.ObjectsForFilterTypeMapping;

            // podseznamy jsou na zacatku definice
            for (int i = 0; i < limit; i++)
            {
                // For each slot, an object sub-list is used first. The definition-only entry is
                // used only where the object entry is null. A missing ObjektProLoad or
                // SqlObjectName throws, and the type string marks the slot as a sub-list
                // condition.
                if (seznamy[i] != null)
                {
                    if (seznamy[i].SeznamSCudly.ObjektProLoad == null)
                        throw new Exception("Podseznamu " + ((Control)seznamy[i].SeznamSCudly).Text + " nebyl prirazen ObjektProLoad");

                    definice.ColumnNames[i] = seznamy[i].GetAlias();
                    definice.Names[i] = ((Control)seznamy[i].SeznamSCudly).Text;
                    definice.Types[i] = "CYVETO.WinControls.CiselnikyWhere.AvSeznamSCudlyWhere";
                    definice.SeznamySCudlyObject[i] = seznamy[i];
                }
                else if (seznamyDefOnly != null)
                {
                    if (seznamyDefOnly[i].SqlObjectName == null || seznamyDefOnly[i].SqlObjectName == "")
                        throw new Exception("Podseznamu " + seznamyDefOnly[i].Nazev + " nebyl prirazen SqlObjectName");

                    definice.ColumnNames[i] = seznamyDefOnly[i].GetAlias();
                    definice.Names[i] = seznamyDefOnly[i].Nazev;
                    definice.Types[i] = "CYVETO.WinControls.CiselnikyWhere.AvSeznamSCudlyWhere";
                    definice.SeznamySCudlyDefOnly[i] = seznamyDefOnly[i];
                }
            }

            // The column block reads entry i-offset from the mapping, or from the data table when
            // there is no mapping. The type comes from the table column's DataType when that
            // column exists. An exception is reported through UserErrors and the loop goes on with
            // the next column.
            int offset = limit + limit2;
            for (int i = offset; i < definice.ColumnNames.Length; i++)
            {
                try
                {
                    definice.ColumnNames[i] = (mapping == null ? dt.Columns[i - offset].ColumnName : mapping[i - offset, 0]);
                    definice.Names[i] = (mapping == null ? definice.ColumnNames[i] : mapping[i - offset, 1]);
                    if (columns[definice.ColumnNames[i]] != null)
                        definice.Types[i] = columns[definice.ColumnNames[i]].DataType.ToString();
                }
                catch (Exception e)
                {
                    CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                }
            }

            // The filter type mapping overrides Types for every slot whose column name matches.
            // RealTypes takes the entry at the same row index i of the real-type mapping.
            string[,] filterMapping = SeznamSCudly.GetFilterTypeMapping();
            Type[] realTypeFromFilterMapping = SeznamSCudly.GetRealFilterTypeMapping();

            if (filterMapping != null)
            {
                for (int i = 0; i < filterMapping.GetLength(0); i++)
                    for (int j = 0; j < definice.Types.Length; j++)
                        if (definice.ColumnNames[j] == filterMapping[i, 0])
                        {
                            definice.Types[j] = filterMapping[i, 1];
                            if (realTypeFromFilterMapping != null)
                                definice.RealTypes[j] = realTypeFromFilterMapping[i];
                        }
            }

            // SQL and filter column names are set only where a mapping row matches by name.
            // Unmatched slots stay null.
            string[,] sqlColumnMapping = SeznamSCudly.GetSQLColumnMapping();
            if (sqlColumnMapping != null)
            {
                for (int i = 0; i < sqlColumnMapping.GetLength(0); i++)
                    for (int j = 0; j < definice.Types.Length; j++)
                        if (definice.ColumnNames[j] == sqlColumnMapping[i, 0])
                            definice.SQLColumnNames[j] = sqlColumnMapping[i, 1];
            }

            string[,] filterColumnMapping = SeznamSCudly.GetFilterColumnMapping();
            if (filterColumnMapping != null)
            {
                for (int i = 0; i < filterColumnMapping.GetLength(0); i++)
                    for (int j = 0; j < definice.Types.Length; j++)
                        if (definice.ColumnNames[j] == filterColumnMapping[i, 0])
                            definice.FilterColumnNames[j] = filterColumnMapping[i, 1];
            }

            // dodatecne podminky nasleduji za podseznamy
            if (additionalConditions != null)
            {
                // These slots are filled after the mapping loops, so at that point their column
                // names were still null and no filter, SQL or filter-column mapping applies to
                // them. Types is not set here.
                int j = limit;
                foreach (KeyValuePair<string[], Type> item in additionalConditions)
                {
                    definice.ColumnNames[j] = item.Key[0];
                    definice.Names[j] = item.Key[1];
                    definice.RealTypes[j] = item.Value;
                    j++;
                }
            }

            // The UID is GuidForXML when it is not null, otherwise the SQL object name of the load
            // object.
            if (SeznamSCudly.GuidForXML != null)
                definice.UID = SeznamSCudly.GuidForXML;
            else
                definice.UID = SeznamSCudly.ObjektProLoad.SQLObjectName;
            definice.AdditionalParms = SeznamSCudly.ObjektProLoad.AdditionalParms;
            // Always resets the operator to " and ". The private wrapper and vyvolejFilter may
            // overwrite it afterwards from a tab.
            definice.LogicOperator = " and ";
            definice.BaseSeznam = SeznamSCudly;
        }

        /// <summary>
        /// id null means a new filter. Otherwise id is the text of the tab being edited. The token
        /// returned by CekaciOkno.NahodOkno is passed to the dialog and used in finally to close
        /// the wait window.
        /// </summary>
        private void vyvolejFilter(string id, bool vyber)
		{
            string doba = CekaciOkno.NahodOkno("Probíhá inicializace filtru...");
            #region try

            frmFilterProGrid dlg = null;
            try
            {
                int i = 0;
                #region Vyvolani okna pro filtrovani

                cDefiniceFiltru definice = new cDefiniceFiltru();
                definice.Vyraz = id;
                naplnDefiniciFiltru(ref definice, vyber);

                AvTabPage tabPage = null;
                if (id == null)
                    definice.Nazev = "Filtr";
                else
                {
                    // id comes from menu items built from existing tab texts. The edited tab's
                    // text, UID and operator replace what the definition builder set.
                    tabPage = najdiTabPage(id, false);
                    definice.Nazev = tabPage.Text;
                    definice.Vyraz = tabPage.UID;
                    definice.LogicOperator = tabPage.LogicOperator;
                }

                dlg = new frmFilterProGrid();
                dlg.SeznamSCudly = seznamSCudly;

                AvTrace.WriteToTrace("FilterTab_Temp zacatek", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());

                // VylovFilter returns true when the user confirms. The loop then makes the name
                // unique by appending " (n)". For example, with "Filtr" and "Filtr (1)" already
                // present, a new "Filtr" becomes "Filtr (2)". When editing, najdiTabPage skips the
                // first match, because the edited tab matches its own name.
                if (dlg.VylovFilter(ref definice,doba))
                {
                    string pripona = "";
                    while (najdiTabPage(definice.Nazev + pripona, id != null) != null)
                    {
                        pripona = " (" + ++i + ")";
                    }
                    if (i > 0) definice.Nazev += pripona;
                    if (id == null) //nova zalozka
                        PridejZalozkuSFiltrem(definice.Nazev, definice.Vyraz,
                            definice.LogicOperator, false);
                    else
                    {
                        tabPage.Text = definice.Nazev;
                        tabPage.UID = definice.Vyraz;
                        tabPage.LogicOperator = definice.LogicOperator;

                        // SelectedTab does not raise SelectedIndexChanged if the tab was already
                        // selected, so clickNaTabPage is called directly to reapply the edited
                        // filter.
                        avTabControl1.SelectedTab = tabPage;
                        clickNaTabPage(null, null);
                    }
                }
                AvTrace.WriteToTrace("FilterTab_Temp konec", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());

                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs on success and on exception alike, so the dialog is released and the wait
                // window is closed in both cases.
                if (dlg != null)
                {
                    dlg.OdstranSeZPameti();
                    dlg = null;
                }
                CekaciOkno.ShodOkno(doba);
            }
            #endregion
        }

        /// <summary>
        /// Overload without an operator. The new tab keeps AvTabPage's default LogicOperator.
        /// </summary>
        public void PridejZalozkuSFiltrem(string nazev, string definice, bool pevny)
        {
            PridejZalozkuSFiltrem(nazev, definice, null, pevny);
        }

		public void PridejZalozkuSFiltrem(string nazev, string definice, string logicOperator, bool pevny)
		{
			// A fixed filter is skipped when a tab with exactly this text exists. Otherwise its
			// text gets the '_' prefix, which the arrow menu and SaveOptionToXML use to leave it
			// out. Fixed tabs are added without being selected.
			if (pevny) // "pevné" filtry
			{
                if (najdiTabPage(nazev, false) != null)
                    return;
                else
					nazev = "_" + nazev;
            }
            AvTabPage pg = new AvTabPage(nazev);
			pg.UID = definice;
			if (logicOperator != null)
                pg.LogicOperator = logicOperator;
            avTabControl1.TabPages.Add(pg);
			if (!pevny)
				avTabControl1.SelectedTab = pg;
        }

        /// <summary>
        /// Returns the first tab whose text equals id, or null if there is none. With AzTuDruhou
        /// true the first match is skipped and the second is returned.
        /// </summary>
        private AvTabPage najdiTabPage(string id, bool AzTuDruhou)
        {
            AvTabPage tabPage = null;
            bool prvni = true;
            foreach (AvTabPage tmpTab in avTabControl1.TabPages)
            {
                if (tmpTab.Text == id)
                    if (AzTuDruhou && prvni)
                        prvni = false;
                    else
                    {
                        tabPage = tmpTab;
                        break;
                    }
            }
            return tabPage;
        }

        /// <summary>
        /// Clears the filter by passing null, then reapplies the selected tab's expression unless
        /// the first tab is selected.
        /// </summary>
        public void RefreshFiltr()
        {
            SeznamSCudly.FiltrujSe(null);
            if (avTabControl1.SelectedIndex > 0)
                clickNaTabPage(null, null);
        }

        #region IOdstranSiObjekty Members

        /// <summary>
        /// Removing a new delegate detaches the designer's handler because delegates compare equal
        /// by target and method. After this call, clicks and tab changes no longer filter.
        /// </summary>
        public void OdstranSiObjekty()
        {
            odstranSiObjektyVolano = true;
            this.avTabControl1.SelectedIndexChanged -= new System.EventHandler(this.clickNaTabPage);
            this.btnFilter.Click -= new System.EventHandler(this.VyvolejFilter);
            this.btnSipka.Click -= new System.EventHandler(this.btnSipka_Click);
        }

        public bool OdstranSiObjektyVolano
        {
            get { return odstranSiObjektyVolano; }
        }

        #endregion

        /// <summary>
        /// Filters the list by the selected tab's UID. Selecting the first tab passes whatever UID
        /// that tab holds.
        /// </summary>
        private void clickNaTabPage(object sender, System.EventArgs e)
        {
            AvTabPage pg = (AvTabPage)avTabControl1.SelectedTab;
            SeznamSCudly.FiltrujSe(pg.UID);
        }

        /// <summary>
        /// Setting SelectedIndex raises SelectedIndexChanged when the index actually changes, which
        /// filters the list through clickNaTabPage.
        /// </summary>
        public void VyberZalozku(int cislo)
        {
            avTabControl1.SelectedIndex = cislo;
        }

		private void btnSipka_Click(object sender, EventArgs e)
		{
			// Each item UID is a four-character action prefix ("new;", "opr;", "sma;") followed by
			// a tab text, which obsluhaProFilterMenu splits at position 4. Edit and delete are
			// enabled only when tabs exist beyond the first one. Their submenus list every
			// non-fixed tab from index 1.
			AvMenuItem[] items = new AvMenuItem[3];
			

			EventHandler ev = new EventHandler(obsluhaProFilterMenu);

			items[0] = new AvMenuItem("Nový filtr", ev);
			items[0].UID = "new;";

			items[1] = new AvMenuItem("Oprava filtru");
			items[1].UID = "opr;";
			items[1].Enabled = avTabControl1.TabPages.Count > 1;

			items[2] = new AvMenuItem("Smazat filtr");
			items[2].UID = "sma;";
			items[2].Enabled = avTabControl1.TabPages.Count > 1;

			for (int i = 1; i < avTabControl1.TabPages.Count; i++)
			{
				string nazev = avTabControl1.TabPages[i].Text;
				if (nazev[0] != '_')
				{
					AvMenuItem opr = new AvMenuItem(nazev, ev);
					opr.UID = "opr;"+nazev;
					items[1].MenuItems.Add(opr);

					nazev = avTabControl1.TabPages[i].Text;
					AvMenuItem sma = new AvMenuItem(nazev, ev);
					sma.UID = "sma;"+nazev;
					items[2].MenuItems.Add(sma);
				}
			}


			AvContextMenu menu = new AvContextMenu(items);
			menu.Show(this, new System.Drawing.Point(btnSipka.Left,btnSipka.Bottom));
		}

		/// <summary>
		/// Only "Nový filtr" and the submenu entries have this handler attached. So "opr;" and
		/// "sma;" reach it with a tab text after the prefix. Delete removes the first tab with that
		/// text.
		/// </summary>
		private void obsluhaProFilterMenu(object sender, EventArgs e)
		{
			AvMenuItem item = (AvMenuItem)sender;
			switch (item.UID.Substring(0, 4))
			{
			case "new;":
                vyvolejFilter(null,false);
				break;
			case "opr;":
				string poNovu = item.UID.Substring(4);
                vyvolejFilter(poNovu,false);
				break;
			case "sma;":
				string koho = item.UID.Substring(4);
				foreach (AvTabPage pg in avTabControl1.TabPages)
				{
					if (pg.Text == koho)
					{
						avTabControl1.TabPages.Remove(pg);
						break;
					}
				}
				break;
			}
		}

		#region IOptionToXML Members
        /// <summary>
        /// Runs only when GuidForXML is non-empty. The array size skips the first tab and every '_'
        /// tab. For example, tabs Výchozí, A, _B, C, _D give 5-1-2 = 2 items, A and C. Errors are
        /// reported through UserErrors rather than thrown.
        /// </summary>
        public void SaveOptionToXML()
        {
            if (SeznamSCudly.GuidForXML != null && SeznamSCudly.GuidForXML.Length > 0)
            {
                try
                {
                    int pevnych = 0;
                    foreach (System.Windows.Forms.TabPage pg in avTabControl1.TabPages)
                        if (pg.Text[0] == '_')
                            pevnych++;
                    cDefiniceFiltruCollection definice = new cDefiniceFiltruCollection();
                    definice.Items = new cDefiniceFiltru[avTabControl1.TabPages.Count - 1 - pevnych];
                    int j = 0;
                    for (int i = 1; i < avTabControl1.TabPages.Count; i++)
                    {
                        if (avTabControl1.TabPages[i].Text[0] != '_')
                        {
                            definice.Items[j] = new cDefiniceFiltru();
                            definice.Items[j].Nazev = avTabControl1.TabPages[i].Text;
                            definice.Items[j].Vyraz = ((AvTabPage)avTabControl1.TabPages[i]).UID;
                            definice.Items[j].LogicOperator = ((AvTabPage)avTabControl1.TabPages[i]).LogicOperator;
                            j++;
                        }
                    }
                    definice.UlozDoXMLConfigu(SeznamSCudly.GuidForXML);
                }
                catch (Exception ex)
                {
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                }
            }
        }

        /// <summary>
        /// When a saved collection has items, every tab except "Výchozí" is removed, fixed ones
        /// included. The saved tabs are then appended in order without selecting any of them, so
        /// the current filter is not reapplied.
        /// </summary>
        public void ReadOptionFromXML()
        {
            if (SeznamSCudly.GuidForXML != null && SeznamSCudly.GuidForXML.Length > 0)
            {
                cDefiniceFiltruCollection definice = new cDefiniceFiltruCollection();
                definice.NactSeZXMLConfigu(SeznamSCudly.GuidForXML);
                if (definice.Items != null)
                {
                    removeFilterTabPages();

                    for (int i = 0; i < definice.Items.Length; i++)
                    {
                        CYVETO.WinControls.Basic.AvTabPage pg = new AvTabPage(definice.Items[i].Nazev);
                        pg.UID = definice.Items[i].Vyraz;
                        pg.LogicOperator = definice.Items[i].LogicOperator;
                        avTabControl1.TabPages.Add(pg);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only tabs whose text is exactly "Výchozí".
        /// </summary>
        void removeFilterTabPages()
        {
            foreach (System.Windows.Forms.TabPage pg in avTabControl1.TabPages)
                if (pg.Text != "Výchozí")
                    avTabControl1.TabPages.Remove(pg);
        }

		#endregion
    }
}
