/*
 * Collects report settings and helpers for report preparation and output. PrepareGeneralReport
 * filters, sorts and trims the first table of a data set by a list's settings.
 * SetSideProcessingAndFormat resolves where a report runs and its format, using IsCrystalReports
 * to check whether the report engine can be loaded. The remaining helpers download a file from the
 * server, turn an SQL filter into Czech words, and export a table to an Excel XML file or through
 * an XSLT template.
 */
using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Vycty nastaveni sestavy (format, vystup, orientace, kde se zpracuje) a dotaz na dostupnost tiskoveho jadra sestav.
    /// </summary>
    public class ReportUtility
    {
        public enum ReportFormats { Rpt = 0, Pdf = 1, Doc = 2, Html = 3 }
        /// <summary>
        /// Aliases share a value, so PreviewForm cannot be told apart from Preview. No member has
        /// the value 1.
        /// </summary>
        public enum ReportOutputs { Preview = 0, PreviewForm = Preview, DefaultPrinter = 2, Design = 3, SEND = 4, SEND_TO_PRINTER = 5 }
        public enum ReportPaperOrientations { Portrait = 0, Portrail = Portrait, PORTRAIT = Portrait, Landscape = 1, LANDSCAPE = Landscape }
        /// <summary>
        /// SELF and SERVER are aliases of ClientActivated and ServerActivated; DefaultAction is
        /// only a request that SetSideProcessingAndFormat replaces.
        /// </summary>
        public enum SideProcessings { ClientActivated = 0, ServerActivated = 1, DefaultAction = 2, SELF = ClientActivated, SERVER = ServerActivated }

        /// <summary>
        /// Stahne soubor slozka\jmeno z adresare aplikacniho serveru do mistniho adresare a vrati jeho cestu.
        /// </summary>
        public static string TransferFileFromServer(string slozkaNaServeru, string mistniAdresar, string jmenoSouboru)
        {
            // CreateDirectory also creates any missing parent directories.
            if (!System.IO.Directory.Exists(mistniAdresar))
                System.IO.Directory.CreateDirectory(mistniAdresar);
            // Only the file-name part of jmenoSouboru is kept locally. For example, "sub\a.rpt" is
            // read from slozkaNaServeru\sub\a.rpt and written to mistniAdresar\a.rpt.
            return ServerFileStream.WriteFileToClient(System.IO.Path.Combine(slozkaNaServeru, jmenoSouboru),
                System.IO.Path.Combine(mistniAdresar, System.IO.Path.GetFileName(jmenoSouboru)), false, ServerFileStreamFileMode.Create);
        }

        /// <summary>
        /// Data pro obecnou sablonu: prvni tabulka zafiltrovana a serazena podle nastaveni seznamu (GeneralReport),
        /// jen s viditelnymi sloupci seznamu v jejich poradi (GridDataSetting), nejsou-li zadany vsechny sloupce.
        /// </summary>
        public static System.Data.DataSet PrepareGeneralReport(System.Data.DataSet ds, ref CYVETO.Sestavy.DefiniceSestavy definice, ref CrystalDecisions.CrystalReports.Engine.ReportDocument report)
        {
            // A null data set, or one with no tables, is returned as the same instance rather than
            // as a copy.
            if (ds == null || ds.Tables.Count == 0)
                return ds;
            CYVETO.Sestavy.GeneralReport g = definice.GeneralReport;
            // Only the first table is filtered and sorted; any further tables are copied unchanged
            // below.
            System.Data.DataView dv = new System.Data.DataView(ds.Tables[0]);
            if (!string.IsNullOrEmpty(g.GridDataFilter)) dv.RowFilter = g.GridDataFilter;
            if (!string.IsNullOrEmpty(g.GridDataSort)) dv.Sort = g.GridDataSort;
            System.Data.DataSet vysledek = new System.Data.DataSet(ds.DataSetName);
            System.Collections.Generic.List<string> sloupce = new System.Collections.Generic.List<string>();
            // Column names come from column 0 of GridDataSetting's rows, and names missing from
            // the table are skipped. If GridShowAllColumns is set or no name matches, every column
            // is kept.
            if (!g.GridShowAllColumns && g.GridDataSetting != null)
                for (int i = 0; i < g.GridDataSetting.GetLength(0); i++)
                    if (ds.Tables[0].Columns.Contains(g.GridDataSetting[i, 0])) sloupce.Add(g.GridDataSetting[i, 0]);
            // With distinct set to false, duplicate rows stay, and the chosen columns appear in
            // GridDataSetting order.
            System.Data.DataTable dt = sloupce.Count == 0 ? dv.ToTable(ds.Tables[0].TableName) : dv.ToTable(ds.Tables[0].TableName, false, sloupce.ToArray());
            vysledek.Tables.Add(dt);
            // Copy carries each remaining table's schema and rows; the new data set holds the
            // copies, not the originals.
            for (int i = 1; i < ds.Tables.Count; i++)
                vysledek.Tables.Add(ds.Tables[i].Copy());
            return vysledek;
        }

        /// <summary>
        /// Kde se sestava zpracuje a v jakem formatu: vychozi zpracovani je na klientovi, pokud je jadro sestav
        /// k dispozici, jinak na serveru; sestava zpracovana na serveru se vraci jako PDF.
        /// </summary>
        public static void SetSideProcessingAndFormat(ref CYVETO.Sestavy.DefiniceSestavy definice)
        {
            // A DefaultAction request is resolved here to client processing when the Crystal
            // engine loads, and to server processing otherwise.
            if (definice.SideProcessing == SideProcessings.DefaultAction)
                definice.SideProcessing = IsCrystalReports() ? SideProcessings.ClientActivated : SideProcessings.ServerActivated;
            // Example: DefaultAction with Rpt on a machine without Crystal becomes ServerActivated
            // with Pdf. Any other format is left as it is.
            if (definice.SideProcessing == SideProcessings.ServerActivated && definice.ReportFormat == ReportFormats.Rpt)
                definice.ReportFormat = ReportFormats.Pdf;
        }

        /// <summary>
        /// Filtr seznamu (SQL) ceskymi slovy pro tisk do sestavy; texty v apostrofech zustanou.
        /// </summary>
        public static string vratCSSynataxi(string filtr)
        {
            if (string.IsNullOrEmpty(filtr)) return filtr;
            // After splitting on apostrophes, even indexes are text outside quotes and odd indexes
            // are quoted literals. For example, "name like 'a%b' and x is null" gives ["name like
            // ", "a%b", " and x is null"].
            string[] casti = filtr.Split('\'');
            // Order matters: longer phrases come before their parts ("is not null" before "is
            // null", "not like" before "like" and "not"), otherwise "not like" would come out as
            // "není obsahuje".
            string[][] slova = {
                new[] { @"\bis\s+not\s+null\b", "je vyplněno" }, new[] { @"\bis\s+null\b", "není vyplněno" },
                new[] { @"\bnot\s+like\b", "neobsahuje" }, new[] { @"\blike\b", "obsahuje" },
                new[] { @"\bnot\s+in\b", "není v" }, new[] { @"\bin\b", "je v" }, new[] { @"\bbetween\b", "je mezi" },
                new[] { @"\band\b", "a zároveň" }, new[] { @"\bor\b", "nebo" }, new[] { @"\bnot\b", "není" },
                new[] { "<>", "různé od" }, new[] { ">=", "větší nebo rovno" }, new[] { "<=", "menší nebo rovno" } };
            // Stepping by two rewrites only the unquoted parts.
            for (int i = 0; i < casti.Length; i += 2)
                foreach (string[] s in slova)
                    casti[i] = System.Text.RegularExpressions.Regex.Replace(casti[i], s[0], s[1], System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Removing percent signs also affects quoted text, so the example gives "name obsahuje
            // 'ab' a zároveň x není vyplněno".
            return string.Join("'", casti).Replace("%", "");
        }

        /// <summary>
        /// Vyveze data sestavy do souboru pro Excel (XML tabulka). Je-li v adresari aplikace sablona (XSLT)
        /// daneho jmena, data se prevedou pres ni.
        /// </summary>
        public static void ExportReportToExcel(CYVETO.Sestavy.DefiniceSestavy definice, System.Data.DataTable data, string soubor, string sablona)
        {
            // The template is looked up in the application directory, so only a file name or a
            // relative path is expected.
            string cestaSablony = System.IO.Path.Combine(CYVETO.Sys.SharedFramework.GetAppPath(), sablona);
            if (System.IO.File.Exists(cestaSablony))
            {
                System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();
                xslt.Load(cestaSablony);
                System.IO.StringWriter sw = new System.IO.StringWriter();
                // DataTable.WriteXml needs the table to have a TableName, otherwise it throws.
                data.WriteXml(sw);
                using (System.Xml.XmlReader r = System.Xml.XmlReader.Create(new System.IO.StringReader(sw.ToString())))
                using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(soubor))
                    xslt.Transform(r, w);
                return;
            }
            using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(soubor, new System.Xml.XmlWriterSettings { Indent = true }))
            {
                const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
                // This processing instruction makes Windows open the XML file in Excel.
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                w.WriteStartElement("Worksheet", ss);
                // The sheet is named after the report title, or "Sestava" when the definition or
                // its title is null.
                w.WriteAttributeString("Name", ss, definice == null || definice.Titulek == null ? "Sestava" : definice.Titulek);
                w.WriteStartElement("Table", ss);
                w.WriteStartElement("Row", ss);
                // The header row uses column captions, not column names.
                foreach (System.Data.DataColumn c in data.Columns)
                    zapisBunku(w, ss, "String", c.Caption);
                w.WriteEndElement();
                foreach (System.Data.DataRow r in data.Rows)
                {
                    w.WriteStartElement("Row", ss);
                    foreach (System.Data.DataColumn c in data.Columns)
                    {
                        // Only these CLR number types become Number cells. DBNull, dates, bytes
                        // and all other values are written as text.
                        bool cislo = r[c] is decimal || r[c] is double || r[c] is int || r[c] is long || r[c] is short || r[c] is float;
                        // Numbers use the invariant culture, so 1234.5 is written as "1234.5"
                        // rather than "1234,5". Text cells use the current culture.
                        zapisBunku(w, ss, cislo ? "Number" : "String", cislo ? System.Convert.ToString(r[c], System.Globalization.CultureInfo.InvariantCulture) : System.Convert.ToString(r[c]));
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes one Cell with a Data child whose ss:Type attribute tells Excel how to read the
        /// value.
        /// </summary>
        private static void zapisBunku(System.Xml.XmlWriter w, string ss, string typ, string hodnota)
        {
            w.WriteStartElement("Cell", ss);
            w.WriteStartElement("Data", ss);
            w.WriteAttributeString("Type", ss, typ);
            w.WriteString(hodnota);
            w.WriteEndElement();
            w.WriteEndElement();
        }

        /// <summary>
        /// Je k dispozici jadro sestav Crystal Reports (jeho knihovna jde nacist).
        /// </summary>
        public static bool IsCrystalReports()
        {
            try
            {
                // Type.GetType returns null when the type is not found. Assembly load errors that
                // it still throws are caught below, so any failure means the engine is
                // unavailable.
                return Type.GetType("CrystalDecisions.CrystalReports.Engine.ReportDocument, CrystalDecisions") != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
