/*
 * Editable grid that keeps its own DataTable reference. SetDataTable stores a copy (unless told
 * otherwise) and binds it, and every later read, filter, save and selection copy works on that
 * stored table, not the caller's. Cell edits raise ColumnValueChanged with the row, and extra
 * row-edit steps apply when mono is set. Column widths are stored in user configuration as a
 * Name=width list under the given id with the suffix _sirky. OdstranSiObjekty unbinds the grid and
 * drops the table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
    /// <summary>
    /// Editovatelný grid nad DataTable: k AvGridView přidává práci s tabulkou (SetDataTable/GetDataTable,
    /// kopie tabulky), aktuální řádek, událost změny hodnoty sloupce, podmínky needitovatelnosti a barev,
    /// uložení rozvržení pod IdForXML a uložení změn přes business objekt.
    /// </summary>
    public class AvRWGrid2 : AvGridView, IOdstranSiObjekty
    {
        public delegate void ColumnChangedEventHandler(object sender, AvCellValueChangedEventArgs2 e);

        /// <summary>Změna hodnoty buňky (po zápisu do řádku tabulky).</summary>
        public event ColumnChangedEventHandler ColumnValueChanged;

        /// <summary>Změna vybraného řádku.</summary>
        public new event SelectionHandler SelectionChanged;

        public event CiselnikCreated CiselnikCreated
        {
            add { CiselnikCreatedEvent += value; }
            remove { CiselnikCreatedEvent -= value; }
        }

        private DataTable tabulka;
        private bool odstranSiObjektyVolano = false;

        public AvRWGrid2()
        {
            // Copying is on by default, so edits in the grid leave the table passed to
            // SetDataTable untouched; callers get the edited data only through GetDataTable.
            PracovatSKopiiTabulky = true;
            // Re-raises the base SelectionChanged through this class's own event, with this grid
            // as sender and a new SelectionChangedArgs.
            base.SelectionChanged += (s, e) => { if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedArgs()); };
        }

        #region Vlastnosti

        /// <summary>Grid pracuje s kopií předané tabulky; originál zůstává beze změn.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PracovatSKopiiTabulky { get; set; }
        public string IdForXML { get; set; }
        public string SqlObjectName { get; set; }
        public SmallBaseObject BusObjekt { get; set; }
        public cBaseDataCommunication Bdc { get; set; }
        public bool NoveUkladani { get; set; }
        public string[] DBReadOnlyColumns { get; set; }
        public bool DefaultShowDetail { get; set; }
        public bool EnableFancyLook { get; set; }
        public bool AutoScroll { get; set; }
        public bool ModAddParams { get; set; }
        public bool VsechnyVyrazy { get; set; }
        public AvPictureBox PictureBoxProNevyplneny { get; set; }
        public Color BottomCounterColor { get; set; }
        public SizeF AutoScaleDimensions { get; set; }
        public string DalsiWhere { get; set; }

        public Color GridHeadersColor
        {
            get { return ColumnHeadersDefaultCellStyle.BackColor; }
            set { EnableHeadersVisualStyles = false; ColumnHeadersDefaultCellStyle.BackColor = value; RowHeadersDefaultCellStyle.BackColor = value; }
        }

        public int DefaultDecimalPlaces
        {
            get { return DecimalPlaces; }
            set { DecimalPlaces = value; }
        }

        /// <summary>Počty desetinných míst podle sloupců.</summary>
        public AvGridViewFormatOptionCollection ColumnFormatOptions
        {
            get
            {
                if (FormatOptions == null) FormatOptions = new AvGridViewFormatOptionCollection();
                return FormatOptions;
            }
        }

        public bool IsMultiSelect
        {
            get { return MultiSelect; }
            set { MultiSelect = value; }
        }

        /// <summary>Podmínky needitovatelnosti buněk podle hodnot řádku.</summary>
        public ReadOnlyConditions[] ColumnsConditions
        {
            get { return ReadOnlyCon; }
            set { ReadOnlyCon = value; }
        }

        public ZaltevexGridStyle[] ColorStyles
        {
            get { return Styles; }
            set { Styles = value; }
        }

        public DataRow CurrentDataRow
        {
            get
            {
                // Returns null when there is no current row or when that row is not backed by a
                // DataRowView.
                if (CurrentRow == null || !(CurrentRow.DataBoundItem is DataRowView)) return null;
                return ((DataRowView)CurrentRow.DataBoundItem).Row;
            }
        }

        public int CurrentRowNumber
        {
            get { return CurrentRow == null ? -1 : CurrentRow.Index; }
            set
            {
                // An out-of-range index, or a grid without columns, is ignored. Otherwise the
                // first visible cell becomes current, since CurrentCell cannot be set to a hidden
                // cell.
                if (value >= 0 && value < Rows.Count && Columns.Count > 0)
                {
                    foreach (DataGridViewCell c in Rows[value].Cells)
                        if (c.Visible) { CurrentCell = c; break; }
                }
            }
        }

        public bool OdstranSiObjektyVolano
        {
            get { return odstranSiObjektyVolano; }
        }

        #endregion

        #region Data

        public void SetDataTable(DataTable dt)
        {
            SetDataTable(dt, false);
        }

        /// <summary>
        /// Naváže tabulku na grid; bezKopie=true naváže předanou tabulku i při práci s kopií
        /// (tabulka gridu znovu navázaná po úpravě sloupců).
        /// </summary>
        public void SetDataTable(DataTable dt, bool bezKopie)
        {
            // Copy duplicates schema, rows and row states, so changes still pending in the passed
            // table stay pending in the copy. A null dt unbinds the grid.
            tabulka = (dt != null && PracovatSKopiiTabulky && !bezKopie) ? dt.Copy() : dt;
            DataSource = tabulka;
        }

        public DataTable GetDataTable()
        {
            return tabulka;
        }

        /// <summary>Vybrané řádky jako nová tabulka se strukturou tabulky gridu.</summary>
        public DataTable GetSelectedRows()
        {
            // Clone copies only the schema, so ImportRow can add the selected rows with their
            // values and states. With no selection the current row is used; with neither, the
            // result is an empty table.
            DataTable vysledek = tabulka == null ? new DataTable() : tabulka.Clone();
            foreach (DataGridViewRow r in SelectedRows)
                if (r.DataBoundItem is DataRowView) vysledek.ImportRow(((DataRowView)r.DataBoundItem).Row);
            if (vysledek.Rows.Count == 0 && CurrentDataRow != null)
                vysledek.ImportRow(CurrentDataRow);
            return vysledek;
        }

        public void FiltrujSe(string filter)
        {
            if (tabulka != null) tabulka.DefaultView.RowFilter = filter;
        }

        /// <summary>Načte řádky objektu SqlObjectName patřící k záznamu id.</summary>
        public void Load(string id)
        {
            // Replaces the bound table with the query result, copied when PracovatSKopiiTabulky is
            // on. Unsaved changes in the previous table are discarded.
            SetDataTable(cBaseDataCommunication.VratTabulkuZSQL(id, SqlObjectName, Session.Current.ID));
        }

        public bool WasChanged()
        {
            // EndEdit commits the cell being edited so its value counts as a change; GetChanges is
            // null when nothing changed.
            EndEdit();
            return tabulka != null && tabulka.GetChanges() != null;
        }

        /// <summary>Uloží změněné řádky přes business objekt gridu a přijme změny.</summary>
        public void SaveNew()
        {
            if (!WasChanged()) return;
            // Only the changed rows are sent. AcceptChanges then marks every row Unchanged, so
            // WasChanged is false until the next edit. If UlozDataZTabulky throws, AcceptChanges
            // is skipped and the changes stay pending for another attempt.
            cBaseDataCommunicationSingle_Proxy.UlozDataZTabulky(BusObjekt, tabulka.GetChanges());
            tabulka.AcceptChanges();
        }

        /// <summary>Sloupec s parametry číselníku (adp).</summary>
        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, Type ColumnTypeForCell, System.Collections.Hashtable adp)
        {
            AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly, ColumnTypeForCell, Color.Empty, adp);
        }

        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, Type ColumnTypeForCell, System.Collections.Hashtable adp, int MaxColumnSize, int MinColumnSize)
        {
            AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly, ColumnTypeForCell, Color.Empty, adp, MaxColumnSize, MinColumnSize);
        }

        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, Type ColumnTypeForCell, int MaxColumnSize, int MinColumnSize)
        {
            AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly, ColumnTypeForCell, Color.Empty, null, MaxColumnSize, MinColumnSize);
        }

        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, Type ColumnTypeForCell)
        {
            AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly, ColumnTypeForCell, Color.Empty);
        }

        /// <summary>Editovatelný sloupec, typ buňky podle typu sloupce tabulky (bool jako zaškrtávátko).</summary>
        public void AddMetaDataInfo(string DataPropertyName, string ColumnName)
        {
            AddMetaDataInfo(DataPropertyName, ColumnName, false, null);
        }

        /// <summary>Překreslí grid po změně řádků tabulky mimo grid.</summary>
        public void RefreshDataSource()
        {
            if (tabulka != null) DataSource = tabulka;
            Refresh();
        }

        public DataView CiselnikDataView(string columnName, bool aktual)
        {
            return CiselnikDataViewInColumn(columnName, aktual);
        }

        public void SetAggregateColumns(string[] columns, SummaryType[] summaryTypes)
        {
            for (int i = 0; i < columns.Length; i++)
                AddColumnToSumColumns(columns[i]);
        }

        #endregion

        #region Nastavení do XML

        public void ReadOptionFromXML(string id)
        {
            if (String.IsNullOrEmpty(id)) return;
            // Entries whose column is unknown, whose width is not a number, or whose width is not
            // above zero are skipped one by one. A setting saved before the columns changed
            // therefore still applies to the columns that remain.
            string sirky = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(id + "_sirky", null);
            if (String.IsNullOrEmpty(sirky)) return;
            foreach (string s in sirky.Split(';'))
            {
                string[] p = s.Split('=');
                int w;
                if (p.Length == 2 && Columns.Contains(p[0]) && int.TryParse(p[1], out w) && w > 0)
                    Columns[p[0]].Width = w;
            }
        }

        public void SaveOptionToXML(string id)
        {
            if (String.IsNullOrEmpty(id)) return;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (DataGridViewColumn c in Columns)
                sb.Append(c.Name).Append('=').Append(c.Width).Append(';');
            // Writes every column, hidden ones included, in the format ReadOptionFromXML parses;
            // TrimEnd drops the last separator, giving for example a=60;b=300.
            CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(id + "_sirky", sb.ToString().TrimEnd(';'));
        }

        #endregion

        /// <summary>
        /// Windows Forms dává navázaný řádek do editace se začátkem editace buňky, obsluha změny tak vidí novou hodnotu
        /// jen navrženou; grid v Mono to nedělá, proto zde.
        /// </summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            // Only when mono is set and someone listens to ColumnValueChanged, the bound row
            // enters edit mode. This gives it a Proposed version that OnCellValueChanged can
            // compare with Current.
            if (mono && !e.Cancel && ColumnValueChanged != null && e.RowIndex >= 0 && Rows[e.RowIndex].DataBoundItem is DataRowView)
                ((DataRowView)Rows[e.RowIndex].DataBoundItem).BeginEdit();
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || ColumnValueChanged == null) return;
            DataRowView drv = Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (drv == null) return;
            string sloupec = Columns[e.ColumnIndex].DataPropertyName;
            // Mono zapíše při opuštění buňky i nezměněnou hodnotu znovu; ta obsluhu změny nespouští.
            if (!mono || !drv.Row.HasVersion(DataRowVersion.Proposed) || !Equals(drv.Row[sloupec, DataRowVersion.Proposed], drv.Row[sloupec, DataRowVersion.Current]))
                ColumnValueChanged(this, new AvCellValueChangedEventArgs2(drv.Row, CurrentAvCiselnikDataRow, sloupec, drv.Row[sloupec]));
            // The row edit is ended only after the handler has run, so the new value becomes the
            // Current version once the handler has seen it.
            drv.EndEdit();
        }

        public virtual void OdstranSiObjekty()
        {
            // OdstranSiObjektyVolano stays true from here on, because nothing in this class resets
            // the flag.
            odstranSiObjektyVolano = true;
            // Mono kreslí vodorovně posunutý grid bez sloupců od starého prvního sloupce (index mimo rozsah): odkládaný grid se tam nejdřív skryje.
            if (mono) Visible = false;
            // Unbinding comes before dropping the reference. Afterwards GetDataTable returns null,
            // and WasChanged and GetSelectedRows work on no table until SetDataTable is called
            // again.
            DataSource = null;
            tabulka = null;
        }
    }
}
