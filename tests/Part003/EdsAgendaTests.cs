using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
using CYVETO.Prizpusobeni;
using Xunit;

namespace CYVETO.Tests.Part003
{
    // The EDS agenda in local mode as the EDS form application runs it: a project is started from the grant-title template
    // that the form's file dialog offers, filled through the fields, the budget, schedule, parameter and indicator grids a user can reach, checked,
    // printed and saved to a new file (a template is never overwritten); the agenda started again on the template opens
    // that file over it (Otevřít/Nový) with the same data, saves the same budget rows and copies it, opens it again over
    // the copy after a budget row was added and deleted, and is closed; the client's agenda opens the copy through OPEN.
    [Collection("AvTrace settings")]
    public class EdsAgendaTests
    {
        private static string vzor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Vzor.VydajovyTitul.SMVS");

        /// <summary>Fills what the identification, participant and budget tabs require, as a user can (fields that show and are enabled).</summary>
        private static void vyplnProjekt(EdsAgenda a)
        {
            a.Zalozka("tabIdentifikace");
            Control projekt = a.Panel<Control>("projektPanel1");
            foreach (string[] pole in new[] { new[] { "txtNazev", "Rekonstrukce mostu" }, new[] { "cisVykonovaStruktura", "V" },
                new[] { "cisKodPriority", "1" }, new[] { "cisOkres", "CZ0100" }, new[] { "ciselnikPsc", "11000" },
                new[] { "cisPargrafOdvetvovehoTrideni", "2212" }, new[] { "txtVychoziRokIndikatoru", "2025" }, new[] { "txtCilovyrokIndikatoru", "2027" } })
                EdsAgenda.Zadej(projekt, pole[0], pole[1]);
            a.Zalozka("tabUcastnik");
            Control ucastnik = a.Panel<Control>("ucastnikPanel1");
            foreach (string[] pole in new[] { new[] { "txtObchodniJmeno", "Obec Lhota" }, new[] { "cisPravniForma", "801" },
                new[] { "txtIc", "00064581" }, new[] { "txtCisloPopisne", "12" }, new[] { "txtKontaktniOsoba", "Jan Novák" },
                new[] { "txtTelefonKontaktniOsoba", "123456789" }, new[] { "txtEmailKontaktniOsoba", "obec@lhota.cz" },
                new[] { "txtStatutarniZastupce", "Jan Novák" }, new[] { "txtFunkceStatutarniZastupce", "starosta" },
                new[] { "txtTelefonStatutarniZastupce", "123456789" }, new[] { "txtEmailStatutarniZastupce", "obec@lhota.cz" } })
                EdsAgenda.Zadej(ucastnik, pole[0], pole[1]);
            // The budget balances: the building costs of the proposal year are covered by own sources.
            a.Zalozka("tabFinancniBilance");
            GridBilancePanel bilance = a.Panel<GridBilancePanel>("gridBilancePanelInvest");
            EdsAgenda.Radek(bilance, "gridBilance2", "eKodyRadku_ID", "1100", "R" + bilance.AktualniRok, "100");
            EdsAgenda.Radek(bilance, "gridBilance2", "eKodyRadku_ID", "9100", "R" + bilance.AktualniRok, "100");
            // The schedule: start and end of the works; a second start is refused (not repeatable) and its row deleted.
            a.Zalozka("tabHarmonogram");
            HarmonogramPanel harmonogram = a.Panel<HarmonogramPanel>("harmonogramPanel1");
            EdsAgenda.Radek(harmonogram, "gridHarmonogram1", "eKodyHarmonogram_id", "01", "datumZahajeni", "01.03.2027", "datumUkonceni", "30.06.2027");
            EdsAgenda.Radek(harmonogram, "gridHarmonogram1", "eKodyHarmonogram_id", "02", "datumZahajeni", "01.07.2027", "datumUkonceni", "30.09.2027");
            EdsAgenda.Radek(harmonogram, "gridHarmonogram1", "eKodyHarmonogram_id", "01");
            Assert.Contains("Zadaný kód harmonogramu není opakovatelný a již je uveden", Assert.Single(a.Dialogy));
            Assert.Equal(harmonogramRadky + "; -", radkyHarmonogramu(a));
            EdsAgenda.Klik(harmonogram, "Smazat");
            Assert.Equal(harmonogramRadky, radkyHarmonogramu(a));
            // Parameters: a Závaznost entered and left keeps its code, one typed as the item's shown text is stored as
            // its code (an interval then needs Min and Max), a Hodnota left at its 0 is missing; an indicator's date cell
            // entered and left stays empty.
            a.Zalozka("tabParametry");
            Control parametrPanel = a.Panel<Control>("parametrPavel1");
            DataGridView parametry = EdsAgenda.Pole<DataGridView>(parametrPanel, "gridParametr1");
            EdsAgenda.Radek(parametrPanel, "gridParametr1", "parametr", "Délka", "jednotka", "m", "zavaznost", null);
            EdsAgenda.Radek(parametrPanel, "gridParametr1", "parametr", "Šířka", "jednotka", "m", "hodnota", "3", "zavaznost", "Interval");
            EdsAgenda.Bunka(parametry, 1, "zavaznost", null);
            Assert.Equal("min,int", zavaznosti(parametry, false));
            a.Dialogy.Clear();
            a.Menu("CHECK");
            string protokol = Assert.Single(a.Dialogy);
            Assert.Contains("Na řádku 2 není zadaná Min.", protokol);
            Assert.Contains("Na řádku 2 není zadaná Max.", protokol);
            Assert.Contains("Na řádku 1 není zadaná Hodnota.", protokol);
            EdsAgenda.Bunka(parametry, 0, "hodnota", "12,5");
            EdsAgenda.Bunka(parametry, 1, "zavaznost", "pre");
            a.Zalozka("tabIndikatory");
            Control indikatorPanel = a.Panel<Control>("indikatorPanel1");
            EdsAgenda.Radek(indikatorPanel, "gridIndikator1", "indikator", "Počet mostů", "jednotka", "ks", "cilovaHodnota", "2", "datumCile", null);
            a.Dialogy.Clear();
            a.Menu("CHECK");
            Assert.Contains("Na řádku 1 není zadano Datum cílové hodnoty.", Assert.Single(a.Dialogy));
            EdsAgenda.Bunka(EdsAgenda.Pole<DataGridView>(indikatorPanel, "gridIndikator1"), 0, "datumCile", "31.12.2027");
            a.Dialogy.Clear();
        }

        /// <summary>The parameters' Závaznost as the grid shows it (shown: true) or as its rows hold it.</summary>
        private static string zavaznosti(DataGridView parametry, bool zobrazene)
        {
            return string.Join(",", parametry.Rows.Cast<DataGridViewRow>().Select(r => zobrazene ? r.Cells["zavaznost"].FormattedValue : r.Cells["zavaznost"].Value));
        }

        private const string harmonogramRadky = "01 01.03.2027-30.06.2027;02 01.07.2027-30.09.2027";

        /// <summary>The schedule rows as the print data hold them (code, start-end).</summary>
        private static string radkyHarmonogramu(EdsAgenda a)
        {
            DataTable tisk = new ZobrazReport().VratDataTable(2);
            a.Panel<HarmonogramPanel>("harmonogramPanel1").NaplnReportTable(tisk);
            return string.Join(";", tisk.Rows.Cast<DataRow>().Select(r => string.Format("{0} {1:dd.MM.yyyy}-{2:dd.MM.yyyy}", r["kodRadku"], r["datumZahajeni"], r["datumUkonceni"])));
        }

        /// <summary>The investment budget rows as the file holds them.</summary>
        private static string radkyBilance(string soubor)
        {
            return string.Join("\n", cFileDataEDS.NacistDDS(soubor, 2)[1].Tables["BilanceI"].Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }

        [Fact]
        public void ProjektZeVzoruVyplnenyUlozenyAZnovuOtevreny()
        {
            CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDSForm;
            // Dates are typed in the culture the README starts the client under.
            CultureInfo kultura = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("cs-CZ");
            string soubor = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".SMVS");
            string kopie = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".SMVS");
            try
            {
                using (EdsAgenda a = new EdsAgenda(vzor))
                {
                    Assert.Contains("Vzor.VydajovyTitul.SMVS", a.Nabidka);
                    Assert.Equal(vzor, caMain.DataFormu.SouborMatriceDT);
                    vyplnProjekt(a);
                    a.Menu("CHECK");
                    Assert.Contains("Formulář je správně vyplněn.", Assert.Single(a.Dialogy));
                    // The print output goes to a print preview (Mono's draws no pages without a printer); its data are
                    // the panels' report tables.
                    a.Menu("PRINTLOCAL");
                    Assert.Contains(a.Dialogy, d => d.Contains("Page"));
                    ZobrazReport tisk = new ZobrazReport();
                    tisk.naplnProjektUcastnik(a.Panel<ProjektPanel>("projektPanel1"), a.Panel<UcastnikPanel>("ucastnikPanel1"));
                    a.Panel<GridBilancePanel>("gridBilancePanelInvest").NaplnReportTable(tisk.VratDataTable(3));
                    Assert.Contains("   nazev: Rekonstrukce mostu", tisk.VratText());
                    Assert.Contains(tisk.VratText(), r => r.StartsWith("   1100 | Stavby |"));
                    Assert.Equal(harmonogramRadky, radkyHarmonogramu(a));
                    a.Dialogy.Clear();
                    a.Soubor = soubor;
                    a.Menu("SAVE");
                    Assert.True(File.Exists(soubor));
                    Assert.Empty(a.Dialogy);
                    Assert.Empty(a.Chyby);
                }
                // Opened over the open template (Otevřít/Nový) while its budget tab shows, and saved again with the same budget rows.
                string radky = radkyBilance(soubor);
                using (EdsAgenda a = new EdsAgenda(vzor))
                {
                    a.Zalozka("tabFinancniBilance");
                    a.Soubor = soubor;
                    a.Menu("OPEN");
                    Assert.Equal(soubor, caMain.DataFormu.SouborPracovni);
                    Assert.Equal("Rekonstrukce mostu", EdsAgenda.Pole<Control>(a.Panel<Control>("projektPanel1"), "txtNazev").Text);
                    Assert.Equal("Obec Lhota", EdsAgenda.Pole<Control>(a.Panel<Control>("ucastnikPanel1"), "txtObchodniJmeno").Text);
                    Assert.Equal(2, EdsAgenda.Pole<GridBilance>(a.Panel<GridBilancePanel>("gridBilancePanelInvest"), "gridBilance2").GetDataTable().Select("R2027 = 100").Length);
                    a.Zalozka("tabHarmonogram");
                    Assert.Equal(harmonogramRadky, radkyHarmonogramu(a));
                    a.Zalozka("tabParametry");
                    DataGridView parametry = EdsAgenda.Pole<DataGridView>(a.Panel<Control>("parametrPavel1"), "gridParametr1");
                    Assert.Equal("min,pre MIN,Přesně", zavaznosti(parametry, false) + " " + zavaznosti(parametry, true));
                    a.Menu("SAVE");
                    Assert.Equal(radky, radkyBilance(soubor));
                    a.Soubor = kopie;
                    a.Menu("COPY");
                    a.Menu("SAVE");
                    Assert.True(File.Exists(kopie));
                    Assert.Equal(kopie, caMain.DataFormu.SouborPracovni);
                    Assert.Contains(a.Dialogy, d => d.Contains("Data projektu byla zkopírována."));
                    // A budget row added and deleted again, then the other project opened over the copy.
                    a.Zalozka("tabFinancniBilance");
                    GridBilancePanel bilance = a.Panel<GridBilancePanel>("gridBilancePanelInvest");
                    EdsAgenda.Klik(bilance, "Přidat");
                    EdsAgenda.Klik(bilance, "Smazat");
                    a.Soubor = soubor;
                    a.Menu("OPEN");
                    Assert.Equal(2, EdsAgenda.Pole<GridBilance>(bilance, "gridBilance2").GetDataTable().Select("R2027 = 100").Length);
                    // Another schedule row leaves the opened ones as they are.
                    a.Zalozka("tabHarmonogram");
                    EdsAgenda.Klik(a.Panel<HarmonogramPanel>("harmonogramPanel1"), "Přidat");
                    Assert.Equal(harmonogramRadky + "; -", radkyHarmonogramu(a));
                    // Closed (as Agendy.ZavriAgendu does) with the budget grid scrolled to the proposal year, and repainted.
                    a.Zalozka("tabFinancniBilance");
                    DataGridView grid = EdsAgenda.Pole<DataGridView>(bilance, "gridBilance2");
                    grid.CurrentCell = grid.Rows[0].Cells["R" + bilance.AktualniRok];
                    a.Agenda.OdstranSiObjekty();
                    grid.Refresh();
                    Assert.Empty(a.Chyby);
                }
                // Opened from the client's main window: the budget tab takes the current year.
                CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.AVME;
                using (EdsAgenda a = new EdsAgenda(null))
                {
                    a.Soubor = kopie;
                    a.Menu("OPEN");
                    Assert.Equal(kopie, caMain.DataFormu.SouborPracovni);
                    Assert.Equal(DateTime.Now.Year, a.Panel<GridBilancePanel>("gridBilancePanelInvest").AktualniRok);
                    Assert.Equal("Obec Lhota", EdsAgenda.Pole<Control>(a.Panel<Control>("ucastnikPanel1"), "txtObchodniJmeno").Text);
                    Assert.Empty(a.Chyby);
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = kultura;
                File.Delete(soubor);
                File.Delete(kopie);
            }
        }

        // A budget whose last year is the proposal year (a project opened in its last year) loads.
        [Fact]
        public void BilanceSNavrhemVPoslednimRoce()
        {
            GridBilancePanel bilance = new GridBilancePanel();
            bilance.AktualniRok = 2028;
            bilance.Nacti(CYVETO.EDS.Akce.cBilanceGridSingle_Proxy.VytvorPrazdnouTabulku(2025), 2024, 2028);
            Assert.True(EdsAgenda.Pole<DataGridView>(bilance, "gridBilance2").Columns.Contains("R2028"));
            EdsAgenda.Klik(bilance, "Přidat");
            EdsAgenda.Klik(bilance, "Přidat rok");
            Assert.True(EdsAgenda.Pole<DataGridView>(bilance, "gridBilance2").Columns.Contains("R2029"));
        }

        // The grant system's budget shows no Závaznost or Účelový znak columns.
        [Fact]
        public void BilanceDotaciBezSkrytychSloupcu()
        {
            CYVETOAplication.ApplicationIdentifierEnum puvodni = CYVETOAplication.Instance.ApplicationIdentifier;
            CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.DOTACE_URM;
            try
            {
                GridBilancePanel bilance = new GridBilancePanel();
                bilance.AktualniRok = 2026;
                bilance.Nacti(CYVETO.EDS.Akce.cBilanceGridSingle_Proxy.VytvorPrazdnouTabulku(2026), 2025, 2029);
                DataGridView grid = EdsAgenda.Pole<DataGridView>(bilance, "gridBilance2");
                Assert.True(grid.Columns.Contains("R2029"));
                Assert.DoesNotContain(grid.Columns.Cast<DataGridViewColumn>(), c => c.Visible && (c.Name == "zavaznost" || c.Name == "ekodyUcelovyZnak_ID"));
            }
            finally
            {
                CYVETOAplication.Instance.ApplicationIdentifier = puvodni;
            }
        }

        [Fact]
        public void OAplikaci()
        {
            CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDSForm;
            using (EdsAgenda a = new EdsAgenda(vzor))
            {
                a.Menu("OAPP");
                Assert.Single(a.Dialogy);
                Assert.Empty(a.Chyby);
            }
        }

        // The connection test logs in to the application server first (server mode: the login dialog asks the SQL Server
        // of server.config for its databases, none runs here), so it stops there.
        [Fact]
        public void TestSpojeni()
        {
            CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDSForm;
            try
            {
                using (EdsAgenda a = new EdsAgenda(vzor))
                {
                    if (!CYVETOAplication.Instance.StateServerNastaven)
                        CYVETOAplication.Instance.SetStateServerObject(new CYVETO.Sys.StateServer());
                    using (new Part004.ServerModeConfig())
                    {
                        Exception ex = Record.Exception(() => a.Menu("TESTSPOJENI"));
                        // The login's first call to the SQL Server fails, or (state server already tried) the dialog ends with no session.
                        Assert.True(ex is NeprihlasenoException || ex.Message.StartsWith(Part010.PasswordTests.ChybaSqlServeru()), ex?.ToString());
                    }
                    Assert.Empty(a.Chyby);
                }
            }
            finally
            {
                // (A failed login leaves remoting allowed.)
                CYVETO.Sys.AvTrace.ZakazatRemoting = true;
            }
        }
    }
}
