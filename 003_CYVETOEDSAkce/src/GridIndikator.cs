/*
 * Editable grid of indicator rows, each with a name, type, source, unit, starting and target value
 * and target date. NactiData registers column metadata, binds the indicator table from the form
 * data and restores saved grid options. PridatRadek and SmazatRadek add and remove rows, while a
 * column-change handler keeps decimal input within range. ValidateAll reports missing values row
 * by row into a caller's StringBuilder, and NaplnReportTable copies the bound rows into a
 * caller-supplied report table.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Prizpusobeni;

namespace CYVETO.EDS.Akce
{
    public class GridIndikator : GridPredek
    {
        /// <summary>
        /// Table with the grid's column layout, filled only by createTable.
        /// </summary>
        DataTable tabulkaProGrid;
        private System.ComponentModel.IContainer components = null;
        public GridIndikator()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Every cell change is routed to the range check below.
            ColumnValueChanged += new AvRWGrid2.ColumnChangedEventHandler(GridIndikator_ColumnValueChanged);
        }

        private void GridIndikator_ColumnValueChanged(object sender, AvCellValueChangedEventArgs2 e)
        {
            // The 'as' cast yields null for DBNull or any non-decimal value, so empty cells and
            // text or date columns leave the check without error.
            System.Nullable<decimal> val = e.RowInTable[e.FieldName] as System.Nullable<decimal>;
            if (!val.HasValue) return ;
            // The limits allow ten integer digits and three decimals, matching
            // DefaultDecimalPlaces = 3; for example 10000000000 is rejected and 9999999999.999
            // passes.
            decimal maxval = 9999999999.999M;
            decimal minval = -9999999999.999M;
            if (val.Value < minval || val.Value > maxval)
            {
                throw new OnlyMessageBoxException("Číslo může mít maximálně 9 999 999 999.999 a minimálně -9 999 999 999.999");
            }
        }

        public void NaplnReportTable(DataTable dtReport)
        {
            // Each bound row becomes one new report row; DBNull source values are skipped, so the
            // report column keeps its own default, and zavaznost, minHodnota, maxHodnota and ID
            // are not copied.
            foreach (DataRow sourceDataRow in this.GetDataTable().Rows)
            {
                DataRow dataRow = dtReport.NewRow();
                if (!DBNull.Value.Equals(sourceDataRow["poradoveCislo"]))
                    dataRow["poradoveCislo"] = sourceDataRow["poradoveCislo"];
                if (!DBNull.Value.Equals(sourceDataRow["cislo"]))
                    dataRow["Cislo"] = sourceDataRow["cislo"];
                // Type and source are copied as strings via ToString.
                if (!DBNull.Value.Equals(sourceDataRow["typIndikatoru"]))
                    dataRow["typIndikatoru"] = sourceDataRow["typIndikatoru"].ToString();
                if (!DBNull.Value.Equals(sourceDataRow["zdroj"]))
                    dataRow["zdroj"] = sourceDataRow["zdroj"].ToString();
                if (!DBNull.Value.Equals(sourceDataRow["jednotka"]))
                    dataRow["jednotka"] = sourceDataRow["jednotka"];
                if (!DBNull.Value.Equals(sourceDataRow["vychoziHodnota"]))
                    dataRow["vychoziHodnota"] = sourceDataRow["vychoziHodnota"];
                if (!DBNull.Value.Equals(sourceDataRow["cilovaHodnota"]))
                    dataRow["cilovaHodnota"] = sourceDataRow["cilovaHodnota"];
                if (!DBNull.Value.Equals(sourceDataRow["datumCile"]))
                    dataRow["datumCile"] = sourceDataRow["datumCile"];
                if (!DBNull.Value.Equals(sourceDataRow["indikator"]))
                    dataRow["indikator"] = sourceDataRow["indikator"];
                dtReport.Rows.Add(dataRow);
            }
        }
            public override void NactiData()
        {
            // Key under which grid options are stored per application; ReadOptionFromXML below
            // reads with the same key.
            IdForXML = CYVETOAplication.Instance.ApplicationIdentifier.ToString() + "GridIndikator";
            // Used only to obtain the SQL object name that selects the indicator table from the
            // form data.
            cIndikator ind = new cIndikator(Session.Current.ID);
            // Column metadata is registered before the table is bound, and saved options are
            // applied last, once the data is bound.
            createMapping();
            this.SetDataTable(dataFormu.VratTabulku(ind.SQLObjectName));
            ReadOptionFromXML(IdForXML);

        }
        public override void SmazatRadek()
        {
            if (AvMessageBox.Show("Opravdu chcete vybraný záznam zrušit ?", "Indikátory",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Nothing is deleted when no row is selected, but after a Yes answer the current
                // row is still reset to the first one.
                if (this.CurrentDataRow != null)
                {
                    this.smazatRadek();
                }
                this.CurrentRowNumber = 0;
            }
        }
        public override bool ValidateAll(ref StringBuilder protokol)
        {
            // One-based row counter used in the messages; for example a missing unit on the second
            // row gives "Na řádku 2 není zadaná Měrná jednotka."
            int row = 0;
            foreach (DataRow dataRow in this.GetDataTable().Rows)
            {
                row++;
                // The name is checked through its trimmed text, so DBNull and whitespace both
                // count as missing; the other columns are only checked for DBNull.
                if (dataRow["indikator"].ToString().Trim().Equals(string.Empty))
                    protokol.Append("Na řádku ").Append(row).AppendLine(" není zadáno Název indikátoru.");
                if (DBNull.Value.Equals(dataRow["typIndikatoru"]))
                    protokol.Append("Na řádku ").Append(row).AppendLine(" není zadan Typ indikátoru");
                if (DBNull.Value.Equals(dataRow["jednotka"]))
                    protokol.Append("Na řádku ").Append(row).AppendLine(" není zadaná Měrná jednotka.");
                if (DBNull.Value.Equals(dataRow["zdroj"]))
                    protokol.Append("Na řádku ").Append(row).AppendLine(" není zadan Zdroj.");
                if (DBNull.Value.Equals(dataRow["vychoziHodnota"]))
                    protokol.Append("Na řádku ").Append(row).AppendLine(" není zadaná Výchozí hodnota.");
                if (DBNull.Value.Equals(dataRow["cilovaHodnota"]))
                    protokol.Append("Na řádku ").Append(row).AppendLine(" není zadaná Cílová hodnota.");
                if (DBNull.Value.Equals(dataRow["datumCile"]))
                    protokol.Append("Na řádku ").Append(row).AppendLine(" není zadano Datum cílové hodnoty.");
            }
            // Success means the protocol is empty, so any text the caller put in it beforehand
            // also makes the result false.
            return protokol.Length == 0;
        }
        public override void PridatRadek()
        {
            DataTable dataTable;
            dataTable = this.GetDataTable();
            int cislo = 0, row;
            // Finds the highest poradoveCislo: an empty table leaves 0, so the first row gets 1,
            // and existing numbers 1, 4, 2 give 5; a DBNull number makes int.Parse throw a
            // FormatException.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                row = int.Parse(dataRow["poradoveCislo"].ToString());
                if (row <= cislo) continue;

                cislo = row;
            }
            cislo += 1;
            DataRow newRow = dataTable.NewRow();
            newRow["ID"] = Guid.NewGuid().ToString();
            newRow["poradoveCislo"] = cislo;
            // New rows start with zero values and the application identifier as both type and
            // source, so those columns already pass the DBNull checks in ValidateAll.
            newRow["vychoziHodnota"] = 0;
            newRow["typIndikatoru"] = CYVETOAplication.Instance.ApplicationIdentifier.ToString();
            newRow["zdroj"] = CYVETOAplication.Instance.ApplicationIdentifier.ToString();
            newRow["cilovaHodnota"] = 0;
            newRow["zavaznost"] = "---";
            
          
            // The row is appended at the end of the table, and the grid row at the same index is
            // taken as its display when placing the cursor on the name cell.
            dataTable.Rows.Add(newRow);
            //nastavení buňky pro editování
            this.CurrentCell = this.Rows[dataTable.Rows.Count - 1].Cells["indikator"];
            this.Focus();
        }
        /// <summary>
        /// Vytvoření tabulky
        /// </summary>
        private void createTable()
        {
            tabulkaProGrid = null;
            // Rebuilds the table from scratch on each call; the ID column is added without a type,
            // so it defaults to string.
            tabulkaProGrid = new DataTable("Cil");
            tabulkaProGrid.Columns.Add("cislo", typeof(string));
            tabulkaProGrid.Columns.Add("poradoveCislo", typeof(int));
            tabulkaProGrid.Columns.Add("indikator", typeof(string));
            tabulkaProGrid.Columns.Add("typIndikatoru", typeof(string));
            tabulkaProGrid.Columns.Add("zdroj", typeof(string));
            tabulkaProGrid.Columns.Add("jednotka", typeof(string));
            tabulkaProGrid.Columns.Add("vychoziHodnota", typeof(decimal));
            tabulkaProGrid.Columns.Add("cilovaHodnota", typeof(decimal));
            tabulkaProGrid.Columns.Add("datumCile", typeof(DateTime));
            tabulkaProGrid.Columns.Add("zavaznost", typeof(string));
            tabulkaProGrid.Columns.Add("minHodnota", typeof(decimal));
            tabulkaProGrid.Columns.Add("maxHodnota", typeof(decimal));
            tabulkaProGrid.Columns.Add("ID");
        }
        /// <summary>
        /// Vytvoření mappingu pro data rec. tabulku
        /// </summary>
        protected void createMapping()
        {
            // Both widths are shared by every column except indikator, which is registered without
            // them.
            int sirkaOdsazeni = 20;
            int sirkaMin = 20;
            base.AddMetaDataInfo("poradoveCislo", "Kód řádku", true, null, sirkaOdsazeni, sirkaMin);
            base.AddMetaDataInfo("indikator", "Název indikátoru", false, null);
            base.AddMetaDataInfo("typIndikatoru", "Typ indikátoru", true, null,sirkaOdsazeni,sirkaMin);
            base.AddMetaDataInfo("jednotka", "Měrná jednotka", false, null,sirkaOdsazeni,sirkaMin);
            base.AddMetaDataInfo("zdroj", "Zdroj", true, null,sirkaOdsazeni,sirkaMin);
            base.AddMetaDataInfo("vychoziHodnota", "Výchozí hodnota", false, null,sirkaOdsazeni,sirkaMin);
            base.AddMetaDataInfo("cilovaHodnota", "Cílová hodnota", false, null,sirkaOdsazeni,sirkaMin);
            // The line break in the caption splits this header over two lines.
            base.AddMetaDataInfo("datumCile", "Datum cílové\n\rhodnoty", false, null,sirkaOdsazeni,sirkaMin);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from the
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // GridIndikator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.IsMultiSelect = false;
            this.Name = "GridIndikator";
            this.ResumeLayout(false);
            this.DefaultDecimalPlaces = 3;

        }
        #endregion
    }
}
