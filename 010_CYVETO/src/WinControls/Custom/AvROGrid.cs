/*
 * Read-only grid control: a DataGridView bound to a DataView, with a totals label below it, a
 * status strip and a caption label on top. SetDataTable stores the view, rebuilds the columns from
 * ColumnMapping (or from every table column), applies the check-box, hidden, long-date and
 * numeric-format settings, and recomputes the totals. Filtering and sorting act on the DataView,
 * and the totals follow the filter. RowChange reports current-row changes keyed by the
 * IDIdentifier column, and BeginUpdate/EndUpdate defer that report until the outermost EndUpdate.
 * Column layouts go into a static table shared by all instances for the life of the process, keyed
 * by UID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Grid jen pro čtení: ukazuje tabulku (DataView) se sloupci podle ColumnMapping (pole → popis), umí řadit,
	/// filtrovat (RowFilter), vybírat řádky (i více najednou), ukazovat souhrny a pamatuje si rozložení sloupců
	/// v nastavení uživatele. RowChange hlásí změnu aktuálního řádku, SelectionChange počet vybraných řádků.
	/// </summary>
	public class AvROGrid : UserControl, IOdstranSiObjekty, IUID, IDynamicText
	{
		/// <summary>
		/// Handler for RowChange: the key text of the current row (null when there is no key) and
		/// the row itself.
		/// </summary>
		public delegate void EventHandlerUID(string UID, DataRow dr);
		public delegate void EventHandlerA(int pocet);

		#region atributy
		private readonly DataGridView grid = new DataGridView();
		private readonly StatusStrip infoBar = new StatusStrip();
		private readonly Label lblSoucty = new Label();
		private readonly Label lblSql = new Label();
		private DataView dataView;
		/// <summary>
		/// Rows of {data field, header text}; null means every column of the table is shown.
		/// </summary>
		private string[,] columnMapping;
		private string[] guidsProPravo;
		private string idIdentifier;
		private string uid;
		private string guidProText;
		private string guidProPravo;
		private string[] checkBoxColumns;
		private string[] invisibleColumns;
		private string[] longDateTimeColumns;
		private string[] aggregateColumnsNames;
		private SummaryType[] aggregateColumnsFunctions;
		private string[] aggregateInColumns;
		private string[] aggregateTexts;
		/// <summary>
		/// Column name to number of decimal places, kept so that every rebuild of the columns
		/// applies the N format again.
		/// </summary>
		private readonly Hashtable numericFormats = new Hashtable();
		/// <summary>
		/// Nesting depth of BeginUpdate; while it is above zero, RowChange and SelectionChange are
		/// not raised.
		/// </summary>
		private int updateCount;
		private bool odstranSiObjektyVolano;
		private bool zamceno;
		/// <summary>
		/// Set when the current cell changed during an update, so that the outermost EndUpdate
		/// raises RowChange once.
		/// </summary>
		private bool pozadavekNaRowChange;
		/// <summary>
		/// Key last passed to RowChange; a repeat of the same row's key is not reported again.
		/// </summary>
		private string posledniUid;
		private bool groupingEnabled = true;
		private bool sortEnabled = true;
		private bool filterEnabled = true;
		#endregion

		public event EventHandlerUID RowChange;
		public event EventHandlerA SelectionChange;
		public event EventHandler ShowCustomizationForm;
		public event EventHandler HideCustomizationForm;

		public AvROGrid()
		{
			grid.Dock = DockStyle.Fill;
			grid.ReadOnly = true;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.RowHeadersVisible = false;
			grid.AutoGenerateColumns = false;
			// Single selection by default; IsMultiSelect switches the inner grid.
			grid.MultiSelect = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.BackgroundColor = SystemColors.Window;
			grid.CurrentCellChanged += new EventHandler(grid_CurrentCellChanged);
			grid.SelectionChanged += new EventHandler(grid_SelectionChanged);
			grid.CellFormatting += new DataGridViewCellFormattingEventHandler(grid_CellFormatting);
			// The inner grid's mouse and key events are raised again as this control's own, so
			// handlers attached to the control also see clicks on the grid.
			grid.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
			grid.Click += delegate(object s, EventArgs e) { OnClick(e); };
			grid.MouseClick += delegate(object s, MouseEventArgs e) { OnMouseClick(e); };
			grid.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(e); };
			grid.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
			lblSoucty.Dock = DockStyle.Bottom;
			lblSoucty.Height = 18;
			lblSoucty.Visible = false;
			lblSql.Dock = DockStyle.Top;
			lblSql.Height = 16;
			lblSql.Visible = false;
			infoBar.Visible = false;
			infoBar.SizingGrip = false;
			// The Fill grid is added first; WinForms docks the later-added labels and strip to
			// their edges before it, and the grid takes the space that remains.
			Controls.Add(grid);
			Controls.Add(lblSoucty);
			Controls.Add(infoBar);
			Controls.Add(lblSql);
		}

		#region data
		/// <summary>
		/// The DataTable overloads bind the table's DefaultView, so any filter or sort set later
		/// also applies to that view of the table.
		/// </summary>
		public void SetDataTable(DataTable table)
		{
			SetDataTable(table == null ? null : table.DefaultView, true);
		}

		public void SetDataTable(DataTable table, bool createColumns)
		{
			SetDataTable(table == null ? null : table.DefaultView, createColumns);
		}

		public void SetDataTable(DataView view)
		{
			SetDataTable(view, true);
		}

		/// <summary>Zobrazí data; s createColumns se sloupce vytvoří znovu (podle ColumnMapping, jinak všechny).</summary>
		public void SetDataTable(DataView view, bool createColumns)
		{
			// The view is stored before the columns are built because vytvorSloupce reads column
			// types from it.
			dataView = view;
			// Columns are rebuilt when asked or when none exist yet, so passing false keeps the
			// user's widths and order when data of the same shape are loaded again.
			if (createColumns || grid.Columns.Count == 0) vytvorSloupce();
			grid.DataSource = view;
			prepocitejSoucty();
		}

		/// <summary>Celá tabulka gridu.</summary>
		public DataTable GetDataTable()
		{
			// Returns the table behind the view, including rows the filter hides.
			return dataView == null ? null : dataView.Table;
		}

		/// <summary>Ukončí rozpracovanou editaci buňky.</summary>
		public void EndEdit()
		{
			grid.EndEdit();
		}

		/// <summary>Řádky, které filtr gridu propouští (v pořadí gridu).</summary>
		public DataTable GetFilteredRows()
		{
			if (dataView == null) return null;
			// ToTable copies only the rows that pass RowFilter, in the view's sort order.
			return dataView.ToTable();
		}

		public void RefreshDataSource()
		{
			grid.Refresh();
			prepocitejSoucty();
		}

		/// <summary>Obnoví řádek s daným klíčem z předaného řádku; null řádek odstraní.</summary>
		public void RefreshRow(string uid, DataRow zdroj)
		{
			// Works only when IDIdentifier names a column. It finds the first undeleted row whose
			// key text equals uid. A null source deletes that row; otherwise every writable column
			// whose name also exists in the source is copied. AcceptChanges commits the whole
			// table, so any other pending row changes become unchanged too.
			DataTable t = GetDataTable();
			if (t == null || idIdentifier == null || !t.Columns.Contains(idIdentifier)) return;
			foreach (DataRow r in t.Rows)
			{
				if (r.RowState == DataRowState.Deleted || r[idIdentifier].ToString() != uid) continue;
				if (zdroj == null)
					r.Delete();
				else
					foreach (DataColumn c in t.Columns)
						if (zdroj.Table.Columns.Contains(c.ColumnName) && !c.ReadOnly)
							r[c] = zdroj[c.ColumnName];
				t.AcceptChanges();
				break;
			}
			prepocitejSoucty();
		}

		/// <summary>Filtr řádků (výraz DataView.RowFilter).</summary>
		public void FiltrujSe(string filtr)
		{
			// Without a view only the totals are recomputed; the totals use RowFilter, so they
			// follow the new filter.
			if (dataView != null) dataView.RowFilter = filtr;
			prepocitejSoucty();
		}

		public string GetFilter()
		{
			return dataView == null ? "" : dataView.RowFilter;
		}
		#endregion

		#region sloupce
		public void ColumnMapping(string[] dataSetNames, string[] publicNames)
		{
			ColumnMapping(dataSetNames, publicNames, null);
		}

		/// <summary>Sloupce gridu: pole dat a jejich popisy (případně guidy práv).</summary>
		public void ColumnMapping(string[] dataSetNames, string[] publicNames, string[] guidsProPravo)
		{
			// Null clears the mapping, so the next rebuild shows every table column.
			if (dataSetNames == null) { columnMapping = null; return; }
			columnMapping = new string[dataSetNames.Length, 2];
			for (int i = 0; i < dataSetNames.Length; i++)
			{
				columnMapping[i, 0] = dataSetNames[i];
				// Missing header texts fall back to the field name; fields {A, B} with headers
				// {"Amount"} give Amount and B.
				columnMapping[i, 1] = (publicNames != null && i < publicNames.Length) ? publicNames[i] : dataSetNames[i];
			}
			this.guidsProPravo = guidsProPravo;
		}

		public string[,] GetColumnMapping()
		{
			return columnMapping;
		}

		/// <summary>Sloupce gridu v pořadí zobrazení: {pole, popis}.</summary>
		public string[,] GetGridColumns()
		{
			List<DataGridViewColumn> cols = new List<DataGridViewColumn>();
			foreach (DataGridViewColumn c in grid.Columns)
				if (c.Visible) cols.Add(c);
			// Only visible columns are returned, ordered by DisplayIndex, so the result follows
			// the order the user sees after dragging columns.
			cols.Sort(delegate(DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });
			string[,] vysledek = new string[cols.Count, 2];
			for (int i = 0; i < cols.Count; i++)
			{
				vysledek[i, 0] = cols[i].DataPropertyName;
				vysledek[i, 1] = cols[i].HeaderText;
			}
			return vysledek;
		}

		/// <summary>Sloupce znovu podle ColumnMapping a nastavení (neviditelné, zaškrtávací, dlouhé datum).</summary>
		public void UpravSloupce()
		{
			vytvorSloupce();
		}

		private void vytvorSloupce()
		{
			// Columns are named after their data field, so lookups by name elsewhere (width,
			// format, saved layout) hit the right column.
			grid.Columns.Clear();
			DataTable t = GetDataTable();
			List<string[]> sloupce = new List<string[]>();
			if (columnMapping != null)
			{
				for (int i = 0; i < columnMapping.GetLength(0); i++)
					sloupce.Add(new string[] { columnMapping[i, 0], columnMapping[i, 1] });
			}
			else if (t != null)
			{
				foreach (DataColumn c in t.Columns)
					sloupce.Add(new string[] { c.ColumnName, c.Caption });
			}
			foreach (string[] s in sloupce)
			{
				DataGridViewColumn col;
				if (obsahuje(checkBoxColumns, s[0]))
					col = new DataGridViewCheckBoxColumn();
				else
					col = new DataGridViewTextBoxColumn();
				col.DataPropertyName = s[0];
				col.Name = s[0];
				col.HeaderText = s[1];
				col.SortMode = sortEnabled ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
				col.Visible = !obsahuje(invisibleColumns, s[0]);
				if (t != null && t.Columns.Contains(s[0]))
				{
					Type typ = t.Columns[s[0]].DataType;
					// Number columns are right-aligned; DateTime columns get a date-only format,
					// or date and time when listed in LongDateTimeColumns.
					if (typ == typeof(decimal) || typ == typeof(double) || typ == typeof(int) || typ == typeof(long) || typ == typeof(short) || typ == typeof(byte))
						col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					if (typ == typeof(DateTime))
						col.DefaultCellStyle.Format = obsahuje(longDateTimeColumns, s[0]) ? "dd.MM.yyyy HH:mm:ss" : "dd.MM.yyyy";
				}
				// Runs after the date format, so a numeric format set for a column overrides it.
				if (numericFormats.Contains(s[0]))
					col.DefaultCellStyle.Format = "N" + numericFormats[s[0]];
				grid.Columns.Add(col);
			}
			// Hook for subclasses, called once all columns have been added.
			PoVytvoreniSloupcu();
		}

		/// <summary>The inner grid, for subclasses that edit (AvRWGrid).</summary>
		protected DataGridView VnitrniGrid { get { return grid; } }

		/// <summary>Called after the columns were built again; subclasses adjust them here.</summary>
		protected virtual void PoVytvoreniSloupcu()
		{
		}

		/// <summary>
		/// A null list matches nothing; names are compared without regard to case.
		/// </summary>
		private static bool obsahuje(string[] pole, string hodnota)
		{
			if (pole == null) return false;
			foreach (string s in pole)
				if (string.Equals(s, hodnota, StringComparison.OrdinalIgnoreCase)) return true;
			return false;
		}

		public void SetColumnWidth(string nazevSloupce, int sirka)
		{
			if (grid.Columns.Contains(nazevSloupce)) grid.Columns[nazevSloupce].Width = sirka;
		}

		public void SetColumnNumericFormat(string nazevSloupce, int pocetDesetin)
		{
			// The format is stored even when the column does not exist yet, so it applies after
			// the next rebuild; 2 gives "N2", showing 1234.5 as 1,234.50 with the current
			// culture's separators.
			numericFormats[nazevSloupce] = pocetDesetin;
			if (grid.Columns.Contains(nazevSloupce)) grid.Columns[nazevSloupce].DefaultCellStyle.Format = "N" + pocetDesetin;
		}

		public void SetColumnsNumericFormat(string[] nazvySloupcu, int pocetDesetin)
		{
			foreach (string s in nazvySloupcu) SetColumnNumericFormat(s, pocetDesetin);
		}

		public void FixColumn(string column, FixedStyle fstyle)
		{
			if (!grid.Columns.Contains(column)) return;
			DataGridViewColumn c = grid.Columns[column];
			// Left moves the column to the front and freezes it; Right moves it to the end and
			// unfreezes it; any other style only unfreezes.
			if (fstyle == FixedStyle.Left) c.DisplayIndex = 0;
			if (fstyle == FixedStyle.Right) c.DisplayIndex = grid.Columns.Count - 1;
			c.Frozen = fstyle == FixedStyle.Left;
		}

		public void FixColumns(string[] columns, FixedStyle[] fstyles)
		{
			// Pairs the two arrays up to the length of the shorter one.
			for (int i = 0; i < columns.Length && i < fstyles.Length; i++) FixColumn(columns[i], fstyles[i]);
		}

		public string[] CheckBoxColumns { get { return checkBoxColumns; } set { checkBoxColumns = value; } }
		public string[] InvisibleColumns { get { return invisibleColumns; } set { invisibleColumns = value; } }
		public string[] LongDateTimeColumns { get { return longDateTimeColumns; } set { longDateTimeColumns = value; } }

		/// <summary>Okno pro skrytí a zobrazení sloupců.</summary>
		public void ColumnsCustomization()
		{
			// ShowCustomizationForm and HideCustomizationForm bracket the modal dialog.
			if (ShowCustomizationForm != null) ShowCustomizationForm(this, EventArgs.Empty);
			using (Form f = new Form())
			{
				f.Text = "Sloupce";
				f.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				f.StartPosition = FormStartPosition.CenterParent;
				f.Size = new Size(240, 320);
				CheckedListBox seznam = new CheckedListBox();
				seznam.Dock = DockStyle.Fill;
				seznam.CheckOnClick = true;
				foreach (DataGridViewColumn c in grid.Columns)
					seznam.Items.Add(c.HeaderText, c.Visible);
				// The list index equals the grid column index because the list is filled in
				// grid.Columns order; hidden columns start unticked.
				seznam.ItemCheck += delegate(object s, ItemCheckEventArgs e) { grid.Columns[e.Index].Visible = e.NewValue == CheckState.Checked; };
				f.Controls.Add(seznam);
				f.ShowDialog(FindForm());
			}
			if (HideCustomizationForm != null) HideCustomizationForm(this, EventArgs.Empty);
		}
		#endregion

		#region razeni
		/// <summary>Řazení jako "sloupec ASC" (prázdné, když se neřadí).</summary>
		public string GetSort()
		{
			return dataView == null ? "" : dataView.Sort;
		}

		public void SetSortOrder(string[] columns, ColumnSortOrder[] order)
		{
			if (dataView == null || columns == null) return;
			// Builds the Sort expression, skipping unknown columns and None; a missing order means
			// ascending. Columns {Name, Date} with orders {Descending} give "Name DESC, Date ASC".
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < columns.Length; i++)
			{
				if (columns[i] == null || !dataView.Table.Columns.Contains(columns[i])) continue;
				ColumnSortOrder o = (order != null && i < order.Length) ? order[i] : ColumnSortOrder.Ascending;
				if (o == ColumnSortOrder.None) continue;
				if (sb.Length > 0) sb.Append(", ");
				sb.Append(columns[i]).Append(o == ColumnSortOrder.Descending ? " DESC" : " ASC");
			}
			// With PamatovatVyberPoSort the selected keys are captured before sorting and selected
			// again by key afterwards, because a new sort moves rows to other indices; this needs
			// IDIdentifier.
			string[] oznacena = PamatovatVyberPoSort ? GetOznacenaID() : null;
			dataView.Sort = sb.ToString();
			if (oznacena != null && idIdentifier != null) SelectRows(idIdentifier, oznacena);
		}

		public bool SortEnabled
		{
			get { return sortEnabled; }
			set
			{
				sortEnabled = value;
				// Updates the existing columns; columns built later read sortEnabled in
				// vytvorSloupce.
				foreach (DataGridViewColumn c in grid.Columns)
					c.SortMode = value ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
			}
		}

		public bool PamatovatVyberPoSort { get; set; }
		#endregion

		#region radky a vyber
		/// <summary>Index aktuálního řádku (-1: žádný).</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CurrentRowNumber
		{
			get { return grid.CurrentRow == null ? -1 : grid.CurrentRow.Index; }
			set
			{
				// Out-of-range values are ignored. The first visible column is used because
				// DataGridView cannot make a hidden cell current.
				if (value < 0 || value >= grid.Rows.Count) return;
				DataGridViewColumn c = prvniViditelnySloupec();
				if (c == null) return;
				grid.CurrentCell = grid.Rows[value].Cells[c.Index];
			}
		}

		private DataGridViewColumn prvniViditelnySloupec()
		{
			foreach (DataGridViewColumn c in grid.Columns)
				if (c.Visible) return c;
			return null;
		}

		/// <summary>Data aktuálního řádku.</summary>
		[Browsable(false)]
		public DataRow CurrentDataRow
		{
			get
			{
				if (grid.CurrentRow == null) return null;
				// Rows that are not bound to a DataRowView give null.
				DataRowView rv = grid.CurrentRow.DataBoundItem as DataRowView;
				return rv == null ? null : rv.Row;
			}
		}

		/// <summary>Hodnota aktuální buňky.</summary>
		[Browsable(false)]
		public object FocusedValue
		{
			get { return grid.CurrentCell == null ? null : grid.CurrentCell.Value; }
		}

		/// <summary>Pole sloupce s aktuální buňkou.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FocusedColumnName
		{
			// Returns the data field name, not the header text; empty when there is no current
			// cell.
			get { return grid.CurrentCell == null ? "" : grid.Columns[grid.CurrentCell.ColumnIndex].DataPropertyName; }
			set
			{
				// Ignored unless the column exists and is visible and there is a current row.
				if (value == null || !grid.Columns.Contains(value) || grid.CurrentRow == null || !grid.Columns[value].Visible) return;
				grid.CurrentCell = grid.CurrentRow.Cells[value];
			}
		}

		public bool IsMultiSelect
		{
			get { return grid.MultiSelect; }
			set { grid.MultiSelect = value; }
		}

		/// <summary>Vybrané řádky jako tabulka (null, když není vybrán žádný).</summary>
		public DataTable GetSelectedRows()
		{
			// Copies the selected rows into a new table with the same schema, so edits to the
			// result do not reach the grid; null when nothing is selected.
			DataRow[] rows = GetSelectedRowsSpojeneSGridem();
			if (rows.Length == 0) return null;
			DataTable t = rows[0].Table.Clone();
			foreach (DataRow r in rows) t.ImportRow(r);
			return t;
		}

		/// <summary>Vybrané řádky (přímo řádky tabulky gridu).</summary>
		public DataRow[] GetSelectedRowsSpojeneSGridem()
		{
			List<DataRow> rows = new List<DataRow>();
			foreach (int i in GetSelectedRowsNumbers())
			{
				DataRowView rv = grid.Rows[i].DataBoundItem as DataRowView;
				if (rv != null) rows.Add(rv.Row);
			}
			return rows.ToArray();
		}

		public int GetSelectedRowsCount()
		{
			return GetSelectedRowsNumbers().Length;
		}

		public int[] GetSelectedRowsNumbers()
		{
			List<int> cisla = new List<int>();
			foreach (DataGridViewRow r in grid.SelectedRows) cisla.Add(r.Index);
			// With no selected rows the current row counts as selected, so the count is 1 whenever
			// a current row exists. Sorting puts the indices in grid order.
			if (cisla.Count == 0 && grid.CurrentRow != null) cisla.Add(grid.CurrentRow.Index);
			cisla.Sort();
			return cisla.ToArray();
		}

		/// <summary>Klíče (IDIdentifier) vybraných řádků.</summary>
		public string[] GetOznacenaID()
		{
			// Empty without IDIdentifier; rows whose table lacks the key column are skipped.
			if (idIdentifier == null) return new string[0];
			List<string> ids = new List<string>();
			foreach (DataRow r in GetSelectedRowsSpojeneSGridem())
				if (r.Table.Columns.Contains(idIdentifier)) ids.Add(r[idIdentifier].ToString());
			return ids.ToArray();
		}

		/// <summary>Vybere první řádek s hodnotou v daném sloupci; vrátí jeho index (-1: nenalezen).</summary>
		public int SelectRows(string sColumn, string sValue)
		{
			// Compares the value's text exactly. The first match becomes the current row and the
			// only selected one.
			if (dataView == null || sColumn == null || !dataView.Table.Columns.Contains(sColumn)) return -1;
			for (int i = 0; i < grid.Rows.Count; i++)
			{
				DataRowView rv = grid.Rows[i].DataBoundItem as DataRowView;
				if (rv != null && rv[sColumn].ToString() == sValue)
				{
					// Setting the current row goes through CurrentCellChanged, so RowChange can
					// fire before the selection is set.
					CurrentRowNumber = i;
					grid.ClearSelection();
					grid.Rows[i].Selected = true;
					return i;
				}
			}
			return -1;
		}

		public void SelectRows(string sColumn, string[] sValues)
		{
			// Replaces the whole selection with every row whose text value is in the list.
			if (dataView == null || sValues == null || !dataView.Table.Columns.Contains(sColumn)) return;
			grid.ClearSelection();
			List<string> hodnoty = new List<string>(sValues);
			for (int i = 0; i < grid.Rows.Count; i++)
			{
				DataRowView rv = grid.Rows[i].DataBoundItem as DataRowView;
				if (rv != null && hodnoty.Contains(rv[sColumn].ToString())) grid.Rows[i].Selected = true;
			}
		}

		/// <summary>
		/// Selects the rows whose value in the column lies in the range od..do of partly typed
		/// numbers: od is padded with '0' and do with '9' to maxLen characters. Mode 1 makes the
		/// first selected row current, mode 2 the last one.
		/// </summary>
		public void SelectRows(string sColumn, string od, string @do, int mode, int maxLen)
		{
			// With maxLen 4, od "12" and do "15" give the bounds "1200" and "1599". A value "1234"
			// is selected, "12" pads to "1200" and is selected, and "16" pads to "1600" and is
			// not. The comparison is ordinal text, so "9" pads to "9000" and falls outside the
			// range. A maxLen of zero or less uses the longer of the two inputs.
			if (dataView == null || sColumn == null || !dataView.Table.Columns.Contains(sColumn)) return;
			od = od ?? ""; @do = @do ?? "";
			if (maxLen <= 0) maxLen = Math.Max(od.Length, @do.Length);
			string dolni = od.PadRight(maxLen, '0');
			string horni = @do.PadRight(maxLen, '9');
			grid.ClearSelection();
			int prvni = -1, posledni = -1;
			for (int i = 0; i < grid.Rows.Count; i++)
			{
				DataRowView rv = grid.Rows[i].DataBoundItem as DataRowView;
				if (rv == null) continue;
				string v = rv[sColumn].ToString().PadRight(maxLen, '0');
				if (string.CompareOrdinal(v, dolni) >= 0 && string.CompareOrdinal(v, horni) <= 0)
				{
					grid.Rows[i].Selected = true;
					if (prvni < 0) prvni = i;
					posledni = i;
				}
			}
			// Mode 2 picks the last match and any other mode the first; that row is only scrolled
			// into view, and the current row stays as it was.
			int aktualni = mode == 2 ? posledni : prvni;
			if (aktualni >= 0)
			{
				// Scrolling needs a shown grid; a hidden one only keeps the selection.
				if (grid.IsHandleCreated && grid.Visible) grid.FirstDisplayedScrollingRowIndex = aktualni;
			}
		}

		/// <summary>
		/// Value of resultColumn in the first row whose searchColumn starts with the text
		/// (ignoring case); null when there is none.
		/// </summary>
		public string FindRecord(string searchColumn, string resultColumn, string text)
		{
			// Null for empty text, a missing view or an unknown column.
			if (dataView == null || string.IsNullOrEmpty(text)) return null;
			DataColumnCollection sl = dataView.Table.Columns;
			if (!sl.Contains(searchColumn) || !sl.Contains(resultColumn)) return null;
			// Walks the view, so hidden rows are skipped and the view's sort decides which match
			// comes first; the prefix test ignores case under the current culture.
			foreach (DataRowView rv in dataView)
				if (rv[searchColumn].ToString().StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
					return rv[resultColumn].ToString();
			return null;
		}

		public void SelectRows(int[] radky)
		{
			grid.ClearSelection();
			// Indices outside the grid are ignored.
			foreach (int i in radky)
				if (i >= 0 && i < grid.Rows.Count) grid.Rows[i].Selected = true;
		}

		public void UnselectRow(int rowHandle)
		{
			if (rowHandle >= 0 && rowHandle < grid.Rows.Count) grid.Rows[rowHandle].Selected = false;
		}

		public void SelectAll()
		{
			// Does nothing in a single-selection grid.
			if (grid.MultiSelect) grid.SelectAll();
		}

		public void ClearSelection()
		{
			grid.ClearSelection();
		}

		public void ShowSelectedRow()
		{
			// Scrolls only when the current row is off screen.
			if (grid.CurrentRow != null && !grid.CurrentRow.Displayed)
				grid.FirstDisplayedScrollingRowIndex = grid.CurrentRow.Index;
		}

		/// <summary>Co je pod daným bodem (v souřadnicích gridu).</summary>
		public CYVETOGridHitInfo LocateObject(Point pt)
		{
			// Turns the DataGridView hit test into the grid hit-info object: whether the point is
			// in a cell, and, over a column, a column object carrying that column's field name.
			DataGridView.HitTestInfo hit = grid.HitTest(pt.X, pt.Y);
			DevExpress.XtraGrid.Columns.GridColumn column = null;
			if (hit.ColumnIndex >= 0)
			{
				column = new DevExpress.XtraGrid.Columns.GridColumn();
				column.FieldName = grid.Columns[hit.ColumnIndex].DataPropertyName;
			}
			return new CYVETOGridHitInfo(new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo(hit.Type == DataGridViewHitTestType.Cell, column));
		}

		/// <summary>Událost myši už byla zpracována.</summary>
		[Browsable(false)]
		public bool EventHandled { get; set; }

		/// <summary>Grid je zamčený (aktuální řádek se nepřenastavuje).</summary>
		public bool Zamceno { get { return zamceno; } set { zamceno = value; } }
		public bool LockChanges { get; set; }

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			// During an update only the request is recorded, and EndUpdate raises it later.
			if (updateCount > 0) { pozadavekNaRowChange = true; return; }
			vyvolejRowChange();
		}

		/// <summary>Ohlásí aktuální řádek (RowChange), pokud se změnil.</summary>
		public void vyvolejRowChange()
		{
			pozadavekNaRowChange = false;
			DataRow dr = CurrentDataRow;
			// The key is null when there is no row or no key column.
			string id = (dr != null && idIdentifier != null && dr.Table.Columns.Contains(idIdentifier)) ? dr[idIdentifier].ToString() : null;
			// The same key with a row present raises nothing; with no current row RowChange always
			// fires.
			if (id == posledniUid && dr != null) return;
			posledniUid = id;
			if (RowChange != null) RowChange(id, dr);
		}

		public void zrusPozadavekNaRowChange()
		{
			pozadavekNaRowChange = false;
		}

		private void grid_SelectionChanged(object sender, EventArgs e)
		{
			// Selection changes during an update are dropped and are not raised again afterwards.
			if (updateCount == 0 && SelectionChange != null) SelectionChange(GetSelectedRowsCount());
		}

		public void BeginUpdate()
		{
			BeginUpdate(true);
		}

		public void BeginUpdate(bool zamknoutVykreslovani)
		{
			// Each BeginUpdate needs one EndUpdate; an EndUpdate without a matching BeginUpdate is
			// ignored.
			updateCount++;
			if (zamknoutVykreslovani) grid.SuspendLayout();
		}

		public void EndUpdate()
		{
			if (updateCount == 0) return;
			updateCount--;
			grid.ResumeLayout();
			// Only the outermost EndUpdate raises a RowChange that was held back.
			if (updateCount == 0 && pozadavekNaRowChange) vyvolejRowChange();
		}

		public void StopniTimerOdeberEvent()
		{
			// Drops a held-back RowChange request, just as zrusPozadavekNaRowChange does.
			pozadavekNaRowChange = false;
		}
		#endregion

		#region souhrny a info
		public string[] AggregateColumnsNames { get { return aggregateColumnsNames; } }
		public SummaryType[] AggregateColumnsFunctions { get { return aggregateColumnsFunctions; } }

		/// <summary>Souhrny: sloupce, jejich funkce, sloupce zobrazení a texty.</summary>
		public void SetAggregateColumns(string[] names, SummaryType[] functions, string[] inColumns, string[] texts)
		{
			aggregateColumnsNames = names;
			aggregateColumnsFunctions = functions;
			aggregateInColumns = inColumns;
			aggregateTexts = texts;
			prepocitejSoucty();
		}

		/// <summary>Texty souhrnů, jak jsou zobrazeny.</summary>
		public string[] GetSummaryItem()
		{
			// One text per aggregate entry, in the order of AggregateColumnsNames.
			if (aggregateColumnsNames == null || dataView == null) return new string[0];
			string[] vysledek = new string[aggregateColumnsNames.Length];
			for (int i = 0; i < vysledek.Length; i++)
				vysledek[i] = souhrn(i);
			return vysledek;
		}

		private string souhrn(int i)
		{
			string sloupec = aggregateColumnsNames[i];
			// A missing function means Sum, and a missing text means the column name followed by
			// ": ".
			SummaryType f = (aggregateColumnsFunctions != null && i < aggregateColumnsFunctions.Length) ? aggregateColumnsFunctions[i] : SummaryType.Sum;
			string text = (aggregateTexts != null && i < aggregateTexts.Length && aggregateTexts[i] != null) ? aggregateTexts[i] : sloupec + ": ";
			// An unknown column or SummaryType.None gives the text alone.
			if (!dataView.Table.Columns.Contains(sloupec)) return text;
			string funkce;
			switch (f)
			{
				case SummaryType.Count: funkce = "Count"; break;
				case SummaryType.Avg: funkce = "Avg"; break;
				case SummaryType.Max: funkce = "Max"; break;
				case SummaryType.Min: funkce = "Min"; break;
				case SummaryType.None: return text;
				default: funkce = "Sum"; break;
			}
			// Computed over the rows that pass RowFilter, so the totals follow the filter. With no
			// matching rows, Sum returns DBNull, which prints as nothing after the text.
			object hodnota = dataView.Table.Compute(funkce + "(" + sloupec + ")", dataView.RowFilter);
			// Count uses N0 and the other functions use N2: a sum of 10.5 and 2 shows as "12.50"
			// with the culture's separators.
			return text + (hodnota is IFormattable ? ((IFormattable)hodnota).ToString(f == SummaryType.Count ? "N0" : "N2", null) : Convert.ToString(hodnota));
		}

		private void prepocitejSoucty()
		{
			if (aggregateColumnsNames == null || dataView == null) { lblSoucty.Text = ""; return; }
			// The totals are joined with three spaces into the one label.
			lblSoucty.Text = string.Join("   ", GetSummaryItem());
		}

		public void druhyRefreshKvuliSumamPodruhe()
		{
			prepocitejSoucty();
		}

		public void NastavViditelnostSumBaru(bool takJak)
		{
			lblSoucty.Visible = takJak;
		}

		public void InitializeInfoBar(string[] texty)
		{
			infoBar.Items.Clear();
			foreach (string t in texty) infoBar.Items.Add(new ToolStripStatusLabel(t));
			// The strip is shown only when there is at least one text.
			infoBar.Visible = texty.Length > 0;
		}

		public void SetInfoBarText(int index, string newText)
		{
			if (index >= 0 && index < infoBar.Items.Count) infoBar.Items[index].Text = newText;
		}

		/// <summary>Text nad gridem (název dotazu).</summary>
		public string SqlPanelText
		{
			get { return lblSql.Text; }
			// The caption is hidden while its text is empty.
			set { lblSql.Text = value; lblSql.Visible = !string.IsNullOrEmpty(value); }
		}

		public void ZrusZebru()
		{
			// Giving alternating rows the normal back colour removes the striping.
			grid.AlternatingRowsDefaultCellStyle.BackColor = grid.DefaultCellStyle.BackColor;
		}
		#endregion

		#region vzhled a chovani
		public bool GroupingEnabled { get { return groupingEnabled; } set { groupingEnabled = value; } }
		public bool StatusBarVisible { get { return infoBar.Visible; } set { infoBar.Visible = value; } }
		public bool GroupPanelShow { get; set; }
		public bool EnableColumnMenu { get; set; }
		public bool FilterEnabled { get { return filterEnabled; } set { filterEnabled = value; } }
		public bool ShowFilterPanel { get; set; }

		public override ContextMenu ContextMenu
		{
			get { return base.ContextMenu; }
			// Also passed to the inner grid, so right-clicking the rows shows the menu.
			set { base.ContextMenu = value; grid.ContextMenu = value; }
		}

		/// <summary>Zúží sloupce tak, aby se grid vešel do šířky daného prvku.</summary>
		public void ZmenVelikostNaVnitrniSirku(Control kam)
		{
			// Fill mode stretches the columns to the grid's own width.
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		}

		private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Bool values in columns that are not check-box columns show as Ano/Ne.
			if (e.Value is bool && !(grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
			{
				e.Value = (bool)e.Value ? "Ano" : "Ne";
				e.FormattingApplied = true;
			}
			// The styles are tried in order and the first match wins. The test depends only on the
			// row, so every cell of that row gets the same colour.
			if (colorStyles == null || e.RowIndex < 0) return;
			DataRowView radek = grid.Rows[e.RowIndex].DataBoundItem as DataRowView;
			if (radek == null) return;
			foreach (ZaltevexGridStyle styl in colorStyles)
				if (styl != null && splnujePodminku(styl, radek.Row))
				{
					e.CellStyle.BackColor = styl.Barva;
					break;
				}
		}

		private ZaltevexGridStyle[] colorStyles;
		/// <summary>Barvení řádků: řádek dostane barvu prvního stylu, jehož podmínku hodnota v jeho sloupci splní.</summary>
		[DefaultValue(null)]
		public ZaltevexGridStyle[] ColorStyles
		{
			get { return colorStyles; }
			// Invalidate repaints so the new styles take effect at once.
			set { colorStyles = value; grid.Invalidate(); }
		}

		private static bool splnujePodminku(ZaltevexGridStyle styl, DataRow radek)
		{
			// A style with no column, or with a column the table lacks, never matches.
			if (styl.ColumnName == null || !radek.Table.Columns.Contains(styl.ColumnName)) return false;
			object hodnota = radek[styl.ColumnName];
			switch (styl.Podminka)
			{
				case ColorConditionsEnum.LogicalValue:
					return hodnota != DBNull.Value && Convert.ToDecimal(hodnota) != Convert.ToDecimal(styl.Hodnota1);
				case ColorConditionsEnum.NotEqual:
					return porovnej(hodnota, styl.Hodnota1) != 0;
				case ColorConditionsEnum.Greater:
					return porovnej(hodnota, styl.Hodnota1) > 0;
				case ColorConditionsEnum.GreaterOrEqual:
					return porovnej(hodnota, styl.Hodnota1) >= 0;
				case ColorConditionsEnum.Less:
					return porovnej(hodnota, styl.Hodnota1) < 0;
				case ColorConditionsEnum.LessOrEqual:
					return porovnej(hodnota, styl.Hodnota1) <= 0;
				case ColorConditionsEnum.Between:
					// Between includes both bounds; NotBetween matches exactly the values outside
					// them.
					return porovnej(hodnota, styl.Hodnota1) >= 0 && porovnej(hodnota, styl.Hodnota2) <= 0;
				case ColorConditionsEnum.NotBetween:
					return porovnej(hodnota, styl.Hodnota1) < 0 || porovnej(hodnota, styl.Hodnota2) > 0;
				default:
					// Every condition not listed above, Equal among them, tests for equality.
					return porovnej(hodnota, styl.Hodnota1) == 0;
			}
		}

		private static int porovnej(object hodnota, object vzor)
		{
			// Two nulls (or DBNull) compare equal; a null on only one side counts as less, so an
			// empty cell matches NotEqual and Less but never Greater.
			if (hodnota == DBNull.Value || hodnota == null || vzor == null) return (hodnota == DBNull.Value || hodnota == null) == (vzor == null) ? 0 : -1;
			// If either side is a string, both are compared as ordinal text; a value of 5 against
			// "10" counts as greater, because "5" sorts after "10".
			if (hodnota is string || vzor is string) return string.Compare(hodnota.ToString(), vzor.ToString(), StringComparison.Ordinal);
			return Convert.ToDecimal(hodnota).CompareTo(Convert.ToDecimal(vzor));
		}

		/// <summary>
		/// Key column used by RowChange, RefreshRow, GetOznacenaID and reselection after a sort.
		/// </summary>
		[DefaultValue(null)]
		public string IDIdentifier { get { return idIdentifier; } set { idIdentifier = value; } }
		[DefaultValue(null)]
		public string UID { get { return uid; } set { uid = value; } }
		[DefaultValue(null)]
		public string GuidProText { get { return guidProText; } set { guidProText = value; } }
		[DefaultValue(null)]
		public string GuidProPravo { get { return guidProPravo; } set { guidProPravo = value; } }
		#endregion

		#region nastaveni uzivatele
		/// <summary>Uloží rozložení sloupců pod UID gridu.</summary>
		public void SaveOptionToXML() { SaveOptionToXML(uid); }

		/// <summary>Načte rozložení sloupců uložené pod UID gridu.</summary>
		public void ReadOptionFromXML() { ReadOptionFromXML(uid); }

		/// <summary>Uloží pořadí, šířky a viditelnost sloupců a řazení do nastavení uživatele.</summary>
		public void SaveOptionToXML(string guid)
		{
			// Nothing is stored without a key or columns. Each column is written as
			// name:displayIndex:width:visible; then "|" and the sort follow, e.g.
			// "Nazev:0:120:1;Cena:1:80:0;|Nazev ASC". The text goes into the static nastaveni
			// table, so it lasts only for this process.
			if (string.IsNullOrEmpty(guid) || grid.Columns.Count == 0) return;
			StringBuilder sb = new StringBuilder();
			foreach (DataGridViewColumn c in grid.Columns)
				sb.Append(c.Name).Append(':').Append(c.DisplayIndex).Append(':').Append(c.Width).Append(':').Append(c.Visible ? 1 : 0).Append(';');
			nastaveni[guid] = sb.ToString() + "|" + GetSort();
		}

		/// <summary>Načte rozložení sloupců uložené pod daným klíčem.</summary>
		public void ReadOptionFromXML(string guid)
		{
			if (!OptionInXMLExists(guid)) return;
			string[] casti = ((string)nastaveni[guid]).Split('|');
			foreach (string s in casti[0].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] p = s.Split(':');
				// Malformed entries and columns the grid no longer has are skipped.
				if (p.Length < 4 || !grid.Columns.Contains(p[0])) continue;
				DataGridViewColumn c = grid.Columns[p[0]];
				int di;
				// Display indices beyond the column count and widths of zero or less are ignored
				// and the old values kept.
				if (int.TryParse(p[1], out di) && di < grid.Columns.Count) c.DisplayIndex = di;
				int w;
				if (int.TryParse(p[2], out w) && w > 0) c.Width = w;
				c.Visible = p[3] == "1";
			}
			if (casti.Length > 1 && dataView != null && casti[1].Length > 0)
			{
				// The saved sort is applied when possible; an expression the view rejects, for
				// example one naming a missing column, is ignored.
				try { dataView.Sort = casti[1]; }
				catch (Exception) { }
			}
		}

		public bool OptionInXMLExists(string guid)
		{
			// A null or empty key never exists.
			return !string.IsNullOrEmpty(guid) && nastaveni.Contains(guid);
		}

		public void SmazNastaveniZXml(string guid)
		{
			if (guid != null) nastaveni.Remove(guid);
		}

		/// <summary>Nastavení gridů v tomto běhu programu (podle klíče).</summary>
		private static readonly Hashtable nastaveni = Hashtable.Synchronized(new Hashtable());
		#endregion

		#region IOdstranSiObjekty
		public virtual void OdstranSiObjekty()
		{
			// Sets the flag that OdstranSiObjektyVolano reports, unbinds the inner grid and drops
			// the view.
			odstranSiObjektyVolano = true;
			grid.DataSource = null;
			dataView = null;
		}

		public bool OdstranSiObjektyVolano { get { return odstranSiObjektyVolano; } }
		#endregion
	}
}
