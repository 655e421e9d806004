using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.Sestavy;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.Utils;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // Reports in local mode: the program hands ShowReport a report definition and its data (a list's print, a
    // module's report), the templates come from SablonyRPT as from the server, and the windows are found on screen.
    public class ReportTests : IDisposable
    {
        private readonly string sablony = Path.Combine(Enviroment.GetAppPath(), "SablonyRPT");
        private readonly string slozka = Path.Combine(Path.GetTempPath(), "ReportTests_" + Guid.NewGuid().ToString("N"));
        // Captions of the message boxes and error windows that came up (each is closed), and what a file dialog answers.
        private readonly List<string> hlasky = new List<string>();
        private string souborDialogu;
        private int typDialogu;
        private readonly System.Windows.Forms.Timer odpovidac = new System.Windows.Forms.Timer { Interval = 200 };

        public ReportTests()
        {
            HlavniTrida.Instance = new ViditelnePrvky();
            CYVETO.Client.Program.registrujSluzby();
            Directory.CreateDirectory(sablony);
            Directory.CreateDirectory(slozka);
            // (the general and tree templates are the program's own)
            File.WriteAllText(Path.Combine(sablony, "Test.rpt"), "sablona");
            odpovidac.Tick += odpovez;
            odpovidac.Start();
        }

        public void Dispose()
        {
            odpovidac.Stop();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Close();
            Directory.Delete(slozka, true);
        }

        private void odpovez(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (f.GetType().Name == "MessageBoxForm" || f is frmShowError)
                {
                    hlasky.Add(f.Text);
                    f.Close();
                }
                else if (f.GetType().Name == "DialogForm" && souborDialogu != null)
                {
                    ComboBox[] combo = f.Controls.OfType<ComboBox>().ToArray();
                    combo.First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = typDialogu;
                    combo.First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = souborDialogu;
                    souborDialogu = null;
                    f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                }
            }
        }

        private static void pumpuj(int ms)
        {
            DateTime konec = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < konec)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T najdi<T>() where T : Control
        {
            foreach (Form f in Application.OpenForms)
            {
                T c = najdi<T>(f);
                if (c != null) return c;
            }
            return null;
        }

        private static T najdi<T>(Control c) where T : Control
        {
            if (c is T) return (T)c;
            foreach (Control d in c.Controls)
            {
                T r = najdi<T>(d);
                if (r != null) return r;
            }
            return null;
        }

        private static DataTable data()
        {
            DataTable t = new DataTable("General");
            t.Columns.Add("kod");
            t.Columns.Add("nazev");
            t.Columns.Add("castka", typeof(decimal));
            t.Rows.Add("A1", "Akce 1", 100m);
            t.Rows.Add("A2", "Akce 2", 250.5m);
            return t;
        }

        private static DefiniceSestavy definice(string rpt)
        {
            DefiniceSestavy d = new DefiniceSestavy(Session.Current.ID, Session.Current.CUzivatel_id, Environment.MachineName);
            d.PathRpt = rpt;
            d.CisloSestavy = "T-1";
            d.IDProc = "cTest";
            d.HaveReport = true;
            return d;
        }

        // A list's print (as the agenda menu's print item calls the service object registered at the start) opens the
        // report window on its preview: the general template gets the rows and columns the list shows, filtered and
        // sorted as in the list, and the filter caption; the window is not left loading.
        [Fact]
        public void TiskSeznamuOtevreNahledSDatySeznamu()
        {
            DataTable t = data();
            t.Rows.Add("A0", "Akce 0", 5m);
            AvSeznamSCudly seznam = new AvSeznamSCudly();
            Form okno = new Form();
            okno.Controls.Add(seznam);
            okno.Show();
            seznam.AvROGrid1.ColumnMapping(new[] { "nazev", "kod" }, new[] { "Název", "Kód" });
            seznam.AvROGrid1.SetDataTable(t);
            seznam.AvROGrid1.SetSortOrder(new[] { "castka" }, new[] { ColumnSortOrder.Descending });
            seznam.AvROGrid1.FiltrujSe("castka > 6");

            CYVETOAplication.ShowReport.ReportGrid(seznam, null, "General.rpt", true, false, true, true, seznam.GetDataTable().Copy(), true,
                "kod like 'A%'", "S-1", "Akce", null, null, null);
            pumpuj(1500);

            frmReportPreviewRpt nahled = najdi<frmReportPreviewRpt>();
            Assert.NotNull(nahled);
            ReportDocument sestava = Assert.IsType<ReportDocument>(nahled.crViewer.ReportSource);
            Assert.Equal("General.rpt", Path.GetFileName(sestava.FileName));
            string[] radky = new StreamReader(sestava.ExportToStream(CrystalDecisions.Shared.ExportFormatType.CrystalReport)).ReadToEnd()
                .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "Akce 2;A2", "Akce 1;A1" }, radky.Where(r => r.StartsWith("Akce")));
            Assert.Equal("Filtr sestavy: kod like 'A%'", nahled.DefiniceSestavy.FormulaFields["filter_k"]);
            Assert.True(nahled.HorniPanel.Enabled);
            Assert.Empty(hlasky);
        }

        // A general report with filter and sort tabs: the criteria typed in the filter and the chosen sort become the
        // WHERE and ORDER BY of the data and the captions printed on the report, and the preview tab shows it.
        [Fact]
        public void FiltrATrideniSestavyDajiWhereOrderAPopisky()
        {
            DefiniceSestavy d = definice("Test.rpt");
            d.ObecnaSestava = true;
            d.HaveFilter = true;
            d.HaveSort = true;
            d.Text = "Obecná sestava";
            d.SloupeckySestavy = new[] { new SloupecekProSestavu("kod", "Kód"), new SloupecekProSestavu("nazev", "Název"),
                new SloupecekProSestavu("poznamka", "Poznámka", "WinControls.dll", "CYVETO.WinControls.Basic.AvTextBox", false, false, null, null) };
            d.SloupeckySestavySortovaci = new[] { new SloupecekProSestavuSortovaci("kod", "Kód"), new SloupecekProSestavuSortovaci("castka", "Částka") };
            DataSet ds = new DataSet();
            ds.Tables.Add(data());
            ShowReport.ReportGrid(null, d, ds);
            pumpuj(500);

            frmReports okno = najdi<frmReports>();
            TabControl zalozky = najdi<TabControl>(okno);
            Assert.Equal(new[] { "tabFilter", "tabSort", "tabReport" }, zalozky.TabPages.Cast<TabPage>().Select(p => p.Name));
            // A column's filter class named with its old dll is found in the program.
            Assert.Same(d, ((CYVETO.WinControls.Basic.AvTextBox)d.SloupeckySestavy[2].VratTriduZDefinice(d)).DefiniceSestavy);
            najdi<TextBoxWhere>(najdi<frmFilter>(okno)).RozeberVyraz("kod = 'A1'");
            najdi<frmSort>(okno).Pridej(1);
            zalozky.SelectedIndex = 2;
            pumpuj(1500);

            Assert.Equal("(kod = 'A1')", d.WhereProNacteniDatSestavy);
            Assert.Equal(" order by castka asc", d.AddpProNacteniDatSestavy["order"]);
            Assert.Equal("Filtr sestavy: Kód: kod = 'A1'", d.FormulaFields["filter_k"]);
            Assert.Equal("Třídění sestavy: Částka vzestupně", d.FormulaFields["sort_k"]);
            Assert.Equal("Obecná sestava", d.FormulaFields["t0"]);
            Assert.Equal("Test.rpt", Path.GetFileName(((ReportDocument)najdi<frmReportPreviewRpt>().crViewer.ReportSource).FileName));
        }

        // A report in another format than Crystal's own goes to the browser preview: the exported report is written
        // to the report temp folder and shown.
        [Fact]
        public void SestavaVeFormatuHtmlSeUkazeVProhlizeci()
        {
            DefiniceSestavy d = definice("Test.rpt");
            d.ReportFormat = ReportUtility.ReportFormats.Html;
            DataSet ds = new DataSet();
            ds.Tables.Add(data());
            ShowReport.ReportGrid(null, d, ds);
            pumpuj(1500);

            frmReportPreviewBrowser nahled = najdi<frmReportPreviewBrowser>();
            Assert.NotNull(nahled);
            Assert.EndsWith(".html", nahled.ReportFileName);
            Assert.Equal(nahled.ReportFileName, nahled.WebBrowser.Document);
            Assert.Contains("Akce 2", File.ReadAllText(nahled.ReportFileName));
        }

        // Tree print: one row per node in pre-order, the node's path spread over Node0..Node9, into Tree.rpt.
        [Fact]
        public void TiskStromuDaRadekNaUzel()
        {
            TreeView strom = new TreeView();
            TreeNode koren = strom.Nodes.Add("Kořen");
            koren.Nodes.Add("List 1").Nodes.Add("Hluboko");
            koren.Nodes.Add("List 2");
            ShowReport.TiskTree(strom, null, "STROM");
            pumpuj(1500);

            frmReportPreviewRpt nahled = najdi<frmReportPreviewRpt>();
            Assert.Equal("Tree.rpt", nahled.DefiniceSestavy.PathRpt.ToString());
            DataTable radky = nahled.DataSource.Tables["Tree"];
            Assert.Equal(new[] { "Kořen", "Kořen|List 1", "Kořen|List 1|Hluboko", "Kořen|List 2" },
                radky.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.OfType<string>())));
        }

        // Export of a report's data source from the preview: CSV (one file per table, column names in brackets) and
        // XML (columns as attributes), into the file picked in the save dialog.
        [Fact]
        public void ExportDatSestavyDoCsvAXml()
        {
            DataSet ds = new DataSet("Sestava");
            ds.Tables.Add(data());

            string cil = Path.Combine(slozka, "data.csv");
            souborDialogu = cil;
            typDialogu = 0;
            string csv = Utility.ExportReportDataSource(ds).Trim();
            Assert.Equal(cil, csv);
            string[] radky = File.ReadAllLines(csv);
            Assert.Equal("[KOD];[NAZEV];[CASTKA]", radky[0]);
            Assert.StartsWith("A2;Akce 2;250", radky[2]);

            souborDialogu = Path.Combine(slozka, "data.xml");
            typDialogu = 1;
            string xml = Utility.ExportReportDataSource(ds);
            DataSet zpet = new DataSet();
            zpet.ReadXml(xml);
            Assert.Equal("Akce 2", zpet.Tables["General"].Rows[1]["nazev"]);
            Assert.Contains("kod=\"A1\"", File.ReadAllText(xml));
        }

        // Exports from the Crystal preview of a list's report: the data into an Excel sheet (XML; the user is asked
        // whether to open it) and the report itself into a PDF file.
        [Fact]
        public void ExportNahleduSeznamuDoExceluAPdf()
        {
            CYVETOAplication.ShowReport.ReportGrid(null, null, "General.rpt", true, false, true, true, data(), true,
                null, "S-1", "Akce", null, null, null);
            pumpuj(1500);
            frmReportPreviewRpt nahled = najdi<frmReportPreviewRpt>();
            BtnSpecialForReportExport export = (BtnSpecialForReportExport)typeof(frmReportPreviewRpt)
                .GetField("btnExport", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(nahled);

            string cil = Path.Combine(slozka, "sestava.xls");
            souborDialogu = cil;
            typDialogu = 0;
            export.ItemExportGrid.PerformClick();

            string xml = File.ReadAllText(cil);
            Assert.Contains("urn:schemas-microsoft-com:office:spreadsheet", xml);
            Assert.Contains("Akce 2", xml);

            cil = Path.Combine(slozka, "sestava.pdf");
            souborDialogu = cil;
            export.ItemExportReport.PerformClick();
            Assert.StartsWith("General.rpt (PortableDocFormat)", File.ReadAllText(cil));
            Assert.Equal(new[] { "Export gridu", "Export sestavy" }, hlasky);
        }

        // Bank statements read for reports (on a Czech workstation): a GPC statement gives a row per transaction
        // with its header's account and balances, a debit as a negative amount, and the file's own name; an FV
        // accompanying note sums the items of each accounting file into an original and a copy row.
        [Fact]
        public void BankovniVypisyGpcAPruvodka()
        {
            CultureInfo puvodni = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
            try
            {
                string hlavicka = "074" + "0000000123456789" + "FIRMA S.R.O.".PadRight(20) + "150324"
                    + "00000000010000" + "+" + "00000000020000" + "+" + "00000000005000" + "-" + "00000000015000" + "+" + "007" + "160324";
                string pohyb = "075" + "0000000123456789" + "0000000987654321" + "0102030040506" + "000000012345" + "1"
                    + "0000001234" + "00" + "0100" + "0308" + "0000000000" + "150324" + "DODAVATEL A.S.".PadRight(20) + "0" + "200324";
                string gpc = Path.Combine(slozka, "vypis.gpc");
                File.WriteAllText(gpc, hlavicka + "\r\n" + pohyb + "\r\n", System.Text.Encoding.GetEncoding(1250));

                DataTable opis = Utility.VytvorDataTableOpis(gpc, 1);
                DataRow r = Assert.Single(opis.Rows.Cast<DataRow>());
                Assert.Equal("vypis.gpc", r["soubor"]);
                Assert.Equal("007", r["cisloVypisu"]);
                Assert.Equal(-123.45m, r["castka"]);
                Assert.Equal(-50m, r["obratDebet"]);
                Assert.Equal("DODAVATEL A.S.".PadRight(20), r["nazevPartnera"]);
                Assert.Equal(new DateTime(2024, 3, 20), r["datumSplatnosti"]);

                string fv = "UH00150324" + "FIRMA S.R.O.".PadRight(20) + "1234567890" + new string('0', 18)
                    + "|1 1501 SOUBOR1 0100|2 123456 12345 x|0123 polozka|0124 polozka|3 +|5 +";
                DataTable pruvodka = Utility.DataTablePruvodka("vypis.vyp", fv, false);
                Assert.Equal(new[] { "", "KOPIE" }, pruvodka.Rows.Cast<DataRow>().Select(x => (string)x["kopie"]));
                DataRow p = pruvodka.Rows[0];
                Assert.Equal("SOUBOR1", p["ucetniSoubor"]);
                Assert.Equal("1234567890", p["zaklCislUctu"]);
                Assert.Equal("002", p["pocetPolozek"]);
                Assert.Equal("0000000000000123,45", p["castka"]);
                Assert.Equal(new DateTime(2024, 3, 15), p["datum"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = puvodni;
            }
        }

        // 602 form filling: the form is fetched from the server's SablonyRPT into TempRPT, the data go to a temp XML
        // file; the Filler program itself is not installed here, which the user is told.
        [Fact]
        public void Formular602SeStahneADataZapisiProFiller()
        {
            File.WriteAllText(Path.Combine(sablony, "Formular602.xml"), "<Data><Radek><a>1</a></Radek></Data>");
            File.Delete(Path.Combine(Enviroment.GetAppPath(), "TempRPT", "Formular602.xml"));
            Assert.Equal("1", Filler602Util.GetDataTemplate("Formular602.xml").Tables["Radek"].Rows[0]["a"]);
            Assert.True(File.Exists(Path.Combine(Enviroment.GetAppPath(), "TempRPT", "Formular602.xml")));

            DataSet ds = new DataSet("Data");
            ds.Tables.Add("Radek").Columns.Add("a");
            ds.Tables[0].Rows.Add("5");
            DateTime zacatek = DateTime.Now.AddSeconds(-1);
            Filler602Util.SpustForm("Formular602.xml", ds);
            pumpuj(600);

            Assert.Contains(Directory.GetFiles(Enviroment.GetTempPath(), "*.xml").Where(f => File.GetLastWriteTime(f) >= zacatek),
                f => File.ReadAllText(f).Contains("<a>5</a>"));
            Assert.Equal(new[] { "602XML Filler" }, hlasky);
        }

        // Choice of an A3 printer for an A3 report: with no installed printer that prints A3 the user is told so and
        // no printer is set.
        [Fact]
        public void BezTiskarnyA3SeSestavaNeukaze()
        {
            Assert.True(Utility.ListOfPrintersSupportA3Format() == null, "tento stroj má tiskárnu A3");
            Assert.False(Utility.SetA3Printers());
            Assert.Equal(new[] { "Tiskárna" }, hlasky);
        }
    }
}
