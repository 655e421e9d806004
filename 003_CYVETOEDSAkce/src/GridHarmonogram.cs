/*
 * A grid of schedule rows, each holding a code from the schedule-code list, a start date and an
 * end date, and a bindingness value for each date. NactiData maps the five editable columns, binds
 * the form's table and restores the saved layout. Rows whose editKod_ra is "N" are read-only and
 * are not deleted. A new row is numbered one past the highest poradoveCislo. Choosing a code
 * rejects a duplicate unless that code is marked repeatable. ValidateAll and NaplnReportTable walk
 * the same table: the first lists missing or reversed dates, the second copies rows with looked-up
 * code text into a report table.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.EDS.Ciselniky;
using CYVETO.WinControls.Basic;
using CYVETO.EDS.Base;
using CYVETO.EDS.Base.DDDW;

namespace CYVETO.EDS.Akce
{
	public class GridHarmonogram : GridPredek
	{
		/// <summary>
		/// Shared code list, reloaded with NactiRucneData before each lookup in NaplnReportTable
		/// and in the change handler.
		/// </summary>
		private CiselnikKodyHarmonogram kodyHarmnogram = new CiselnikKodyHarmonogram();

		public GridHarmonogram()
		{
			InitializeComponent();
			PracovatSKopiiTabulky = false;
		}

		public void VyhazejSystemove()
		{
			for (int i = 0; i < GetDataTable().Rows.Count; i++)
			{
				if (GetDataTable().Rows[i]["systemovy"].Equals(true))
				{
					GetDataTable().Rows.Remove(GetDataTable().Rows[i]);
					// Remove shifts the following rows down by one, so step back to test the row
					// that moved into position i; otherwise the second of two adjacent system rows
					// would be skipped.
					i--;
				}
			}
		}

		public override void SmazatRadek()
		{
			if (AvMessageBox.Show("Opravdu chcete vybraný záznam zrušit ?", "Harmonogram", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// A row with editKod_ra "N" is kept even after the user confirms; the current row
				// number is reset to 0 either way.
				if (CurrentDataRow != null && CurrentDataRow["editKod_ra"].ToString() != "N") smazatRadek();
				CurrentRowNumber = 0;
			}
		}
		public override void NactiData()
		{
			// The layout key joins the application identifier with the grid name, so saved column
			// options are kept per application.
			IdForXML = CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier.ToString() + "GridHarmonogram";
			cHarmonogram harmo = new cHarmonogram(CYVETOFramework.Session.Current.ID);
			createMapping();

			// The table name is the SQL object name of cHarmonogram with "Grid" appended; the
			// columns are mapped before it is bound and saved options are applied after.
			SetDataTable(dataFormu.VratTabulku(harmo.SQLObjectName + "Grid"));
			ReadOptionFromXML(IdForXML);
		}

		public void NaplnReportTable(DataTable dtReport)
		{
			kodyHarmnogram.NactiRucneData();
			DataRow dr;
			DataRowView[] rowsKodyHarmonogram;
			DataView dvKHCache = kodyHarmnogram.DataProCiselnik;

			// FindRows searches on the view's sort key, so sorting on "id" makes the lookup match
			// the code id.
			dvKHCache.Sort = "id";

			foreach (DataRow row in GetDataTable().Rows)
			{
				dr = dtReport.NewRow();
				if (!String.IsNullOrEmpty(row["eKodyHarmonogram_id"].ToString()))
				{
					rowsKodyHarmonogram = dvKHCache.FindRows(row["eKodyHarmonogram_id"].ToString());
					// If the code id is not in the list, kodRadku, popisRadku and poradoveCislo
					// stay empty in the report row.
					if (rowsKodyHarmonogram.Length > 0)
					{
						dr["kodRadku"] = rowsKodyHarmonogram[0]["kodRadku"];
						dr["popisRadku"] = rowsKodyHarmonogram[0]["popisRadku"];
						dr["poradoveCislo"] = row["poradoveCislo"];
					}
				}
				if (!System.DBNull.Value.Equals(row["datumUkonceni"])) dr["datumUkonceni"] = row["datumUkonceni"];
				if (!System.DBNull.Value.Equals(row["datumZahajeni"])) dr["datumZahajeni"] = row["datumZahajeni"];

				// Only the first three characters of the bindingness go to the report, e.g. "min"
				// or "max" as PridatRadek sets them.
				if (!System.DBNull.Value.Equals(row["zavaznostDatumZahajeni"])) dr["zavaznostDatumZahajeni"] = row["zavaznostDatumZahajeni"].ToString().Substring(0, 3);

				if (!System.DBNull.Value.Equals(row["zavaznostDatumUkonceni"])) dr["zavaznostDatumUkonceni"] = row["zavaznostDatumUkonceni"].ToString().Substring(0, 3);
				dtReport.Rows.Add(dr);
			}
		}
		public override bool ValidateAll(ref StringBuilder protokol)
		{
			int cislocyklu = 0;
			// cislocyklu counts from 1 in table order, so messages name the row position, not
			// poradoveCislo.
			foreach (DataRow dr in GetDataTable().Rows)
			{
				cislocyklu++;
				if (String.IsNullOrEmpty(dr["eKodyHarmonogram_id"].ToString())) protokol.Append("Na řádku ").Append(cislocyklu).AppendLine(" není zadán Kód řádku.");
				if (System.DBNull.Value.Equals(dr["datumUkonceni"])) protokol.Append("Na řádku ").Append(cislocyklu).AppendLine(" není zadán Termín ukončení.");
				if (System.DBNull.Value.Equals(dr["datumZahajeni"])) protokol.Append("Na řádku ").Append(cislocyklu).AppendLine(" není zadán Termín zahájení.");
				// The order check runs only when both dates are present; equal dates pass.
				if (!System.DBNull.Value.Equals(dr["datumZahajeni"]) && !System.DBNull.Value.Equals(dr["datumUkonceni"]) && Convert.ToDateTime(dr["datumZahajeni"]) > Convert.ToDateTime(dr["datumUkonceni"])) protokol.Append("Na řádku ").Append(cislocyklu).AppendLine(" je zadán Termín ukončení menší než Termín zahájení.");
			}
			// Any text already in protokol before the call also makes this false, even when every
			// row is valid.
			return protokol.Length == 0;
		}//validateAll

		public override void PridatRadek()
		{
			DataTable tabulka = GetDataTable();
			int maxCislo = 0; int compCisla;

			// Example: numbers 1, 3, 2 give a maximum of 3 and the new row gets 4; an empty table
			// gives 1.
			foreach (DataRow dr in tabulka.Rows)
			{
				compCisla = Int32.Parse(dr["poradoveCislo"].ToString());
				if (compCisla >= maxCislo) maxCislo = compCisla;
			}

			maxCislo++;

			DataRow newDR = tabulka.NewRow();
			newDR["ID"] = Guid.NewGuid().ToString();
			newDR["poradoveCislo"] = maxCislo;
			// New rows are editable ("A"), with start bindingness "min" and end bindingness "max".
			newDR["editKod_ra"] = "A";
			newDR["zavaznostDatumZahajeni"] = "min";
			newDR["zavaznostDatumUkonceni"] = "max";
			newDR["lastVersion"] = "1";

			tabulka.Rows.Add(newDR);

			// Moves the cursor to the code cell of the last grid row so the user can pick a code
			// at once.
			CurrentCell = Rows[GetDataTable().Rows.Count - 1].Cells["eKodyHarmonogram_id"];
			this.Focus();
		}//pridatRadek

		protected void createMapping()
		{
			AddMetaDataInfo("eKodyHarmonogram_id", "Kód řádku", false, typeof(CiselnikKodyHarmonogram), (Hashtable)null);
			AddMetaDataInfo("datumZahajeni", "Termín zahájení", false, typeof(IsTextBoxDatum), 80, 80);
			AddMetaDataInfo("zavaznostDatumZahajeni", "Závaznost zahájení", false, typeof(DDZavaznostHarmonogramGrid), 50, 50);
			AddMetaDataInfo("datumUkonceni", "Termín ukončení", false, typeof(IsTextBoxDatum), 80, 80);
			AddMetaDataInfo("zavaznostDatumUkonceni", "Závaznost ukončení", false, typeof(DDZavaznostHarmonogramGrid), 50, 50);
			setReadOnlyColumns();
		}//CreateMapping

		private void setReadOnlyColumns()
		{
			string[] columnNames = new string[5] { "eKodyHarmonogram_id", "datumZahajeni", "zavaznostDatumZahajeni", "datumUkonceni", "zavaznostDatumUkonceni" };
			List<ReadOnlyConditions> readOnlyConditions = new List<ReadOnlyConditions>();

			foreach (string columnName in columnNames)
			{
				// Each condition makes its column read-only on any row whose editKod_ra equals
				// "N".
				readOnlyConditions.Add(new ReadOnlyConditions(ColumnsConditionsEnum.Equals, "N", null, "editKod_ra", columnName));
			}
			ColumnsConditions = readOnlyConditions.ToArray();
		}//setReadOnlyColumns

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.DefaultDecimalPlaces = 3;
			IsMultiSelect = false;
			this.Name = "GridHarmonogram";
			ColumnValueChanged += new AvRWGrid2.ColumnChangedEventHandler(GridHarmonogram_ColumnValueChanged);
			this.ResumeLayout(false);
		}//InitializeComponent

		private void GridHarmonogram_ColumnValueChanged(object sender, AvCellValueChangedEventArgs2 e)
		{
			DataRowView[] radkyProporovani;
			bool opakovatelny = false;
			if (e.FieldName == "eKodyHarmonogram_id")
			{
				if (e.Value != DBNull.Value)
				{
					kodyHarmnogram.NactiRucneData();
					DataView dvKHCache = kodyHarmnogram.DataProCiselnik;

					dvKHCache.Sort = "id";
					// Looks the chosen id up in the code list to read its opakovatelny flag.
					radkyProporovani = dvKHCache.FindRows(e.Value);

					if (radkyProporovani[0]["opakovatelny"].Equals(true)) opakovatelny = true;
					DataView dv = new DataView(GetDataTable());
					dv.Sort = "eKodyHarmonogram_id";
					// Counts the grid rows that already carry the chosen code.
					radkyProporovani = dv.FindRows(e.Value);

					// A non-repeatable code that is already present is cleared on the edited row,
					// and a warning is shown.
					if (radkyProporovani.Length > 0 && !opakovatelny)
					{
						e.RowInTable["eKodyHarmonogram_id"] = DBNull.Value;
						AvMessageBox.Show("Zadaný kód harmonogramu není opakovatelný a již je uveden", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					// Numbered by occurrence, e.g. a code found in two rows gives 3; clearing the
					// code resets the number to 1.
					CurrentDataRow["poradoveCislo"] = (radkyProporovani.Length) + 1;
				}
				else
					CurrentDataRow["poradoveCislo"] = 1;
			}
		}//GridHarmonogram_ColumnValueChanged

	}//GridHarmonogram
}
