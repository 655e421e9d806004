/*
 * Edits a list of parameters (name, unit, value, binding level and optional min/max bounds) in a
 * grid bound to the form's parameter table. NactiData registers the column mapping, binds the
 * table taken from dataFormu and restores saved grid options. PridatRadek, SmazatRadek and the
 * column-change handler then edit that same bound table, and ValidateAll and NaplnReportTable read
 * it back row by row. Min and max only matter when zavaznost is "int": the change handler clears
 * them otherwise, and validation only demands and compares them in that case.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using JalveVex;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Akce
{
    public class GridParametr :GridPredek 
    {
        private System.Data.DataTable tabulkaProGrid = null;

        public GridParametr(): base()
        {
            InitializeComponent();
            // Hooks the handler that clears both bounds whenever a cell changes on a row whose
            // zavaznost is not "int".
            base.ColumnValueChanged += new AvRWGrid2.ColumnChangedEventHandler(this.GridParametr_ColumnValueChanged);
        }

        public override void NactiData()
        {
            // Key under which grid options are read back at the end of this method; it differs for
            // each application identifier.
            IdForXML = CYVETOAplication.Instance.ApplicationIdentifier + "GridParametr";
            cParametr parametr = new cParametr(Session.Current.ID);
            // The column mapping is registered before the table is bound, and saved options are
            // read only after both, under the key set above.
            createMapping();
            SetDataTable(dataFormu.VratTabulku(parametr.SQLObjectName));
            ReadOptionFromXML(IdForXML);
        }

        #region Verejne metody

        /// <summary>
        /// Smaze vybrany radek
        /// </summary>
        public override void SmazatRadek()
        {
            if (AvMessageBox.Show( "Opravdu chcete vybraný záznam zrušit ?", "Parametr", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                base.smazatRadek();
                // After the delete the current row moves back to the first one.
                base.CurrentRowNumber = 0;
            }
        }
        /// <summary>
        /// Overuje data v gridu
        /// </summary>
        /// <param name="protokol"></param>
        /// <returns></returns>
        public override bool ValidateAll(ref System.Text.StringBuilder protokol)
        {
            // pc is the one-based row number used in messages; on row 2 a blank unit gives "Na
            // řádku 2 není zadaná Měrná jednotka.".
            int pc=0;
            foreach (System.Data.DataRow radek in GetDataTable().Rows)
            {
                pc++;
                if (radek["parametr"].ToString().Trim().Equals(string.Empty))
                    protokol.Append("Na řádku ").Append(pc).AppendLine(" není zadán Název parametru.");
                if (radek["jednotka"].ToString().Trim().Equals(string.Empty))
                    protokol.Append("Na řádku ").Append(pc).AppendLine(" není zadaná Měrná jednotka.");
                // A value of exactly 0 counts as not entered, so a row just added by PridatRadek
                // is reported until its value is changed.
                if (radek["hodnota"].Equals(0m))
                    protokol.Append("Na řádku ").Append(pc).AppendLine(" není zadaná Hodnota.");
                if (radek["zavaznost"].ToString().Equals(string.Empty))
                    protokol.Append("Na řádku ").Append(pc).AppendLine(" není zadaná Závaznost.");
                if (radek["zavaznost"].ToString().Equals("int") && System.DBNull.Value == radek["minHodnota"])
                    protokol.Append("Na řádku ").Append(pc).AppendLine(" není zadaná Min.");
                if (radek["zavaznost"].Equals("int") && System.DBNull.Value == radek["maxHodnota"])
                    protokol.Append("Na řádku ").Append(pc).AppendLine(" není zadaná Max.");
                // Range checks run only when both the bound and the value are present; e.g.
                // zavaznost "int", hodnota 5 and maxHodnota 3 yields the "větší než zadané Max"
                // message.
                if (radek["zavaznost"].Equals("int") && System.DBNull.Value != radek["minHodnota"] && System.DBNull.Value != radek["Hodnota"] && Convert.ToDecimal(radek["hodnota"]) < Convert.ToDecimal(radek["minHodnota"]))
                    protokol.Append("Na řádku ").Append(pc).AppendLine(" je zadaná Hodnota menší než zadané Min.");
                if (radek["zavaznost"].Equals("int") && System.DBNull.Value != radek["maxHodnota"] && System.DBNull.Value != radek["Hodnota"] && Convert.ToDecimal(radek["hodnota"]) > Convert.ToDecimal(radek["maxHodnota"]))
                    protokol.Append("Na řádku ").Append(pc).AppendLine(" je zadaná Hodnota větší než zadané Max.");
            }
            // Succeeds only when the protocol is empty, so any text it already held before the
            // call also makes the result false.
            return protokol.Length == 0;
        }

        public override void PridatRadek()
        {
            DataTable tabulka = GetDataTable();
            int poradevoeCislo=0;
            int temp;

            foreach (DataRow radekVTabulce in tabulka.Rows)
            {
                // Keeps the largest poradoveCislo seen, so every existing row must hold a whole
                // number there; rows numbered 1, 3, 2 give 3 and the new row gets 4, while an
                // empty table gives 1.
                temp = int.Parse(radekVTabulce["poradoveCislo"].ToString());
                if (!(temp < poradevoeCislo))
                    poradevoeCislo = temp;
            }
            poradevoeCislo++;

            DataRow novyRadek = tabulka.NewRow();

            novyRadek["ID"] = Guid.NewGuid().ToString();
            novyRadek["poradoveCislo"] = poradevoeCislo;
            // New rows start with zavaznost "min" and a zero value and bounds; the zero value
            // fails validation until the user enters one.
            novyRadek["hodnota"] = 0;
            novyRadek["zavaznost"] = "min";
            novyRadek["minHodnota"] = 0;
            novyRadek["maxHodnota"] = 0;
            tabulka.Rows.Add(novyRadek);
            // Moves the cursor to the name cell of the last grid row, taken to be the row just
            // added.
            CurrentCell = Rows[GetDataTable().Rows.Count - 1].Cells["parametr"];
            base.Focus();
        }

        #endregion

        #region metody pro praci s gridem

        /// <summary>
        /// Builds a standalone table with the grid's columns; ID gets no type, so it defaults to
        /// string.
        /// </summary>
        private void createTable()
        {
            tabulkaProGrid = null;
            tabulkaProGrid = new System.Data.DataTable("Parametr");

            tabulkaProGrid.Columns.Add("poradoveCislo", typeof(int));
            tabulkaProGrid.Columns.Add("parametr", typeof(string));
            tabulkaProGrid.Columns.Add("jednotka", typeof(string));
            tabulkaProGrid.Columns.Add("hodnota", typeof(decimal));
            tabulkaProGrid.Columns.Add("zavaznost", typeof(string));
            tabulkaProGrid.Columns.Add("minHodnota", typeof(decimal));
            tabulkaProGrid.Columns.Add("maxHodnota", typeof(decimal));
            tabulkaProGrid.Columns.Add("ID");
        }

        /// <summary>
        /// Vytvori mapovaci konstrukci pro zobrazeni a editaci gridu
        /// </summary>
        protected void createMapping()
        {
            // The third argument is true only for poradoveCislo, zavaznost alone gets a drop-down
            // type, and the two trailing numbers are sizes for each column.
            AddMetaDataInfo("poradoveCislo", "Kód řádku", true, null, 50, 50);
            AddMetaDataInfo("parametr", "Název parametru", false, null, 300, 300);
            AddMetaDataInfo("jednotka", "Měrná jednotka", false, null, 150, 150);
            AddMetaDataInfo("hodnota", "Hodnota", false, null, 50, 200);
            AddMetaDataInfo("zavaznost", "Závaznost", false, typeof(CYVETO.EDS.Base.DDDW.DDZavaznostParametryGrid), 200, 200);
            AddMetaDataInfo("minHodnota", "Min", false, null, 50, 200);
            AddMetaDataInfo("maxHodnota", "Max", false, null, 50, 200);

            // Two conditions make the read-only state of maxHodnota and minHodnota depend on
            // whether zavaznost equals "int".
            ColumnsConditions = new ReadOnlyConditions[2];
            ColumnsConditions[0] = new ReadOnlyConditions( ColumnsConditionsEnum.Equals, "int", null, "zavaznost", "maxHodnota");
            ColumnsConditions[1] = new ReadOnlyConditions( ColumnsConditionsEnum.Equals, "int", null, "zavaznost", "minHodnota");
        }


        #endregion metody pro praci s gridem

        private void GridParametr_ColumnValueChanged(object sender, CYVETO.WinControls.Custom.AvCellValueChangedEventArgs2 e)
        {
            // Any change on a row whose zavaznost is not "int" resets both bounds to DBNull,
            // matching ValidateAll, which checks bounds only for "int".
            if (!e.RowInTable["zavaznost"].Equals("int"))
            {
                e.RowInTable["maxHodnota"] = System.DBNull.Value;
                e.RowInTable["minHodnota"] = System.DBNull.Value;
            }
        }

        #region Reporty
        /// <summary>
        /// Copies each grid row into dtReport, which must already have the same column names; null
        /// cells are left at the report row's defaults.
        /// </summary>
        public void NaplnReportTable(System.Data.DataTable dtReport)
        {
            System.Data.DataRow radek;

            foreach (System.Data.DataRow radekVTabulce in GetDataTable().Rows)
            { 
                radek = dtReport.NewRow();

                if (!System.DBNull.Value.Equals(radekVTabulce["poradoveCislo"]))
                    radek["poradoveCislo"] = radekVTabulce["poradoveCislo"];
                if (!System.DBNull.Value.Equals(radekVTabulce["parametr"]))
                    radek["parametr"] = radekVTabulce["parametr"];
                if (!System.DBNull.Value.Equals(radekVTabulce["jednotka"]))
                    radek["jednotka"] = radekVTabulce["jednotka"];
                if (!System.DBNull.Value.Equals(radekVTabulce["hodnota"]))
                    radek["hodnota"] = radekVTabulce["hodnota"].ToString();
                if (!System.DBNull.Value.Equals(radekVTabulce["zavaznost"]))
                    radek["zavaznost"] = radekVTabulce["zavaznost"].ToString().Substring(0,3);
                if (!System.DBNull.Value.Equals(radekVTabulce["minHodnota"]))
                    radek["minHodnota"] = radekVTabulce["minHodnota"];
                if (!System.DBNull.Value.Equals(radekVTabulce["maxHodnota"]))
                    radek["maxHodnota"] = radekVTabulce["maxHodnota"];
               
                dtReport.Rows.Add(radek);
            }

        }
        #endregion

        #region Implementace komponenty

        /// <summary>
        /// Sets decimal cells to show three places and allows only single-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // gridParametr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.DefaultDecimalPlaces = 3;
            IsMultiSelect = false;
            this.Name = "GridParametr";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
