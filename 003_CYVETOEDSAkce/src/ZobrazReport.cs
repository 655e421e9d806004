/*
 * Collects the form's report data into a seven-table DataSet, turns it into a list of text lines
 * and prints those lines page by page in a print preview. The constructor builds the tables from
 * the parallel arrays nazvy and sloupce. Callers fill rows through naplnProjektUcastnik or through
 * the tables returned by VratDataTable, and then call Zobraz. Zobraz captures the text once with
 * VratText, and the PrintPage handler walks that list with the shared cursor tisknutyRadek.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Tiskový výstup formuláře: tabulky sestavy (0 projekt a účastník, 1 parametry, 2 harmonogram,
    /// 3 bilance, 4 poznámky, 5 indikátory, 6 cíle) plní panely formuláře, Zobraz je ukáže v náhledu tisku.
    /// </summary>
    public class ZobrazReport
    {
        /// <summary>
        /// The array at index i holds the column names of the table named nazvy[i], so both arrays
        /// must keep the same order. Every column is typed object, so any value can be stored, and
        /// VratText prints it through its ToString.
        /// </summary>
        private static readonly string[][] sloupce = new string[][]
        {
            new string[] { "cisloEDS", "cisloZadosti", "nazev", "kod_ka", "popisKapitola", "kodFunkceStatu1u", "popisFunkceStatu1u",
                "kodFunkceStatu", "popisFunkceStatu", "kodOkruh", "popisOkruh", "kodCinnosti", "popisCinnosti", "kodTypProjektu", "popisTypProjektu",
                "kodPrioritaProjektu", "popisPrioritaProjektu", "priorita", "prioritaII", "transfer", "popisTransfer", "strediskoTransfer",
                "strediskonazevTransfer", "kodMeny", "formaDotace", "dotace", "rok", "kodOdvetvi", "nazevOdvetvi", "kodUzemi", "nazevUzemi",
                "adresa", "linieLong", "deMinimisLong", "strukturalniFond", "projektEDS", "vstupNaZaklade", "datumVypracovani",
                "vychoziRokIndikatoru", "cilovyRokIndikatoru", "kodSKP", "nazevSKP", "kodStatu", "stat", "stredisko", "strediskoNazev",
                "ucastnik", "IC_RC_CZU", "DIC", "kodPravniForma", "popisPravniForma", "adresaUcastnika", "kodStatuUcastnika", "statUcastnika",
                "kodUzemiUcastnika", "nazevUzemiUcastnika", "kodBanky", "ucet", "IBAN", "SWIFT", "statutar", "statutarFunkce", "statutarTelefon",
                "statutarEmail", "kontaktOsoba", "kontaktTelefon", "kontaktFax", "kontaktEmail" },
            new string[] { "poradoveCislo", "parametr", "jednotka", "hodnota", "zavaznost", "minHodnota", "maxHodnota" },
            new string[] { "kodRadku", "popisRadku", "poradoveCislo", "datumZahajeni", "zavaznostDatumZahajeni", "datumUkonceni", "zavaznostDatumUkonceni",
                "ID", "eKodyHarmonogram_id", "editKod_ra", "lastVersion" },
            new string[] { "kodRadku", "popisRadku", "kodDruhoveTrideni", "nazevDruhoveTrideni", "kodUcelovyZnak", "popisUcelovehoZnaku",
                "spolufinancovani", "charakter", "rok", "r_2", "r_1", "r1", "r2", "r3", "navrh", "ridiciDokumentace", "celkem" },
            new string[] { "poradoveCislo", "poznamecka" },
            new string[] { "Cislo", "poradoveCislo", "indikator", "typIndikatoru", "jednotka", "zdroj", "vychoziHodnota", "cilovaHodnota", "datumCile" },
            new string[] { "poradoveCislo", "cilek" }
        };
        private static readonly string[] nazvy = { "Projekt", "Parametry", "Harmonogram", "Bilance", "Poznamky", "Indikatory", "Cile" };

        private readonly DataSet data = new DataSet("ReportEDS");
        /// <summary>
        /// Lines captured by Zobraz and read by tiskniStranku; this stays null until Zobraz has
        /// run.
        /// </summary>
        private List<string> radky;
        /// <summary>
        /// Index of the next line to print; it carries over between PrintPage calls, so each page
        /// continues where the previous one stopped.
        /// </summary>
        private int tisknutyRadek;

        public ZobrazReport()
        {
            // nazvy drives the loop, so sloupce needs at least as many entries as nazvy.
            for (int i = 0; i < nazvy.Length; i++)
            {
                DataTable dt = data.Tables.Add(nazvy[i]);
                foreach (string s in sloupce[i])
                    dt.Columns.Add(s, typeof(object));
            }
        }

        /// <summary>
        /// Gives callers the table at position i (0 to 6, in nazvy order) so they can add rows; an
        /// index outside that range throws.
        /// </summary>
        public DataTable VratDataTable(int i)
        {
            return data.Tables[i];
        }

        /// <summary>
        /// Jeden řádek tabulky 0 s údaji identifikace projektu a účastníka.
        /// </summary>
        public void naplnProjektUcastnik(ProjektPanel projekt, UcastnikPanel ucastnik)
        {
            // Both panels write into the same new row, so the project and participant columns form
            // one record, and the row joins the table only after both have filled it. Each call
            // adds another row.
            DataRow dr = data.Tables[0].NewRow();
            projekt.NaplnReportTable(dr);
            ucastnik.NaplnReportTable(dr);
            data.Tables[0].Rows.Add(dr);
        }

        /// <summary>
        /// Text sestavy po řádcích: údaje projektu jako "sloupec: hodnota", ostatní tabulky po záznamech.
        /// </summary>
        public List<string> VratText()
        {
            List<string> text = new List<string>();
            foreach (DataTable dt in data.Tables)
            {
                text.Add(dt.TableName);
                foreach (DataRow dr in dt.Rows)
                {
                    // Table 0 is printed vertically, as one "column: value" line per column.
                    // DBNull and empty values are skipped, so an unfilled row adds no lines.
                    if (dt == data.Tables[0])
                    {
                        foreach (DataColumn dc in dt.Columns)
                            if (dr[dc] != DBNull.Value && dr[dc].ToString().Length > 0)
                                text.Add("   " + dc.ColumnName + ": " + dr[dc]);
                        continue;
                    }
                    // Other tables give one line per row: the values are joined by " | " with a
                    // trailing separator. DBNull is skipped but empty strings are kept, so 1, "m",
                    // DBNull, 5 prints as "   1 | m | 5 | ".
                    StringBuilder sb = new StringBuilder("   ");
                    foreach (DataColumn dc in dt.Columns)
                        if (dr[dc] != DBNull.Value) sb.Append(dr[dc]).Append(" | ");
                    text.Add(sb.ToString());
                }
                // Every table, even an empty one, contributes its name line and this blank
                // separator line.
                text.Add("");
            }
            return text;
        }

        public void Zobraz()
        {
            // The text is built once, so the pages show the data as it stood when the preview
            // opened.
            radky = VratText();
            tisknutyRadek = 0;
            using (PrintDocument dokument = new PrintDocument())
            using (PrintPreviewDialog nahled = new PrintPreviewDialog())
            {
                dokument.DocumentName = "Formulář EDS";
                // The preview renders the document once, and printing from the dialog runs it
                // again. Resetting the cursor at BeginPrint lets each run start at the first line
                // instead of finding the list already used up.
                dokument.BeginPrint += (s, e) => tisknutyRadek = 0;
                dokument.PrintPage += tiskniStranku;
                nahled.Document = dokument;
                nahled.WindowState = FormWindowState.Maximized;
                // ShowDialog blocks until the preview closes; the using blocks then dispose the
                // dialog and the document.
                nahled.ShowDialog();
            }
        }

        /// <summary>
        /// Draws as many whole lines as fit between the top and bottom margins, then requests
        /// another page while lines remain. With a line height of 14.5 and a margin height of 900,
        /// the test y + vyska &lt;= bottom allows 62 lines per page. Each line gets a rectangle one
        /// line high and one margin wide, so longer text is cut off. An empty list yields one blank
        /// page.
        /// </summary>
        private void tiskniStranku(object sender, PrintPageEventArgs e)
        {
            using (Font pismo = new Font(FontFamily.GenericSansSerif, 9f))
            {
                float y = e.MarginBounds.Top;
                float vyska = pismo.GetHeight(e.Graphics);
                while (tisknutyRadek < radky.Count && y + vyska <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(radky[tisknutyRadek++], pismo, Brushes.Black,
                        new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, vyska));
                    y += vyska;
                }
                e.HasMorePages = tisknutyRadek < radky.Count;
            }
        }
    }
}
