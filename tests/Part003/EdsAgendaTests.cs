using System;
using System.IO;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.Prizpusobeni;
using Xunit;

namespace CYVETO.Tests.Part003
{
    // The EDS agenda in local mode as the EDS form application runs it: the grant-title template is opened on entering
    // the form, the identification and participant tabs are filled, SAVE asks for a new file (a template is never
    // overwritten), and OPEN of that file in the client's agenda shows the same data again.
    [Collection("AvTrace settings")]
    public class EdsAgendaTests
    {
        private static string vzor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Vzor.VydajovyTitul.SMVS");

        /// <summary>Fills what the identification and participant tabs require, as a user would.</summary>
        private static void vyplnProjekt(EdsAgenda a)
        {
            Control projekt = a.Panel<Control>("projektPanel1");
            EdsAgenda.VyberPovinne(projekt);
            EdsAgenda.VyberPovinne(projekt);
            EdsAgenda.Pole<Control>(projekt, "txtNazev").Text = "Rekonstrukce mostu";
            EdsAgenda.Pole<Control>(projekt, "txtKurz").Text = "1";
            EdsAgenda.Pole<Control>(projekt, "txtVychoziRokIndikatoru").Text = "2025";
            EdsAgenda.Pole<Control>(projekt, "txtCilovyrokIndikatoru").Text = "2027";
            Control ucastnik = a.Panel<Control>("ucastnikPanel1");
            EdsAgenda.VyberPovinne(ucastnik);
            EdsAgenda.Pole<Control>(ucastnik, "txtObchodniJmeno").Text = "Obec Lhota";
            EdsAgenda.Pole<Control>(ucastnik, "txtIc").Text = "00064581";
            EdsAgenda.Pole<Control>(ucastnik, "txtCisloPopisne").Text = "1234";
            foreach (string pole in new[] { "txtStatutarniZastupce", "txtFunkceStatutarniZastupce", "txtKontaktniOsoba" })
                EdsAgenda.Pole<Control>(ucastnik, pole).Text = "Jan Novák";
            foreach (string pole in new[] { "txtTelefonStatutarniZastupce", "txtTelefonKontaktniOsoba" })
                EdsAgenda.Pole<Control>(ucastnik, pole).Text = "123456789";
            foreach (string pole in new[] { "txtEmailStatutarniZastupce", "txtEmailKontaktniOsoba" })
                EdsAgenda.Pole<Control>(ucastnik, pole).Text = "obec@lhota.cz";
        }

        [Fact]
        public void ProjektZeVzoruVyplnenyUlozenyAZnovuOtevreny()
        {
            CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDSForm;
            string soubor = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".EDS");
            try
            {
                using (EdsAgenda a = new EdsAgenda(vzor))
                {
                    Assert.Equal(vzor, caMain.DataFormu.SouborMatriceDT);
                    vyplnProjekt(a);
                    a.Soubor = soubor;
                    a.Menu("SAVE");
                    Assert.True(File.Exists(soubor));
                    Assert.Empty(a.Dialogy);
                    Assert.Empty(a.Chyby);
                }
                // Reopened from the client's main window: the budget tab takes the current year.
                CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.AVME;
                using (EdsAgenda a = new EdsAgenda(null))
                {
                    a.Soubor = soubor;
                    a.Menu("OPEN");
                    Assert.Equal(soubor, caMain.DataFormu.SouborPracovni);
                    Assert.Equal(DateTime.Now.Year, a.Panel<CYVETO.EDS.Akce.GridBilancePanel>("gridBilancePanelInvest").AktualniRok);
                    Assert.Empty(a.Dialogy);
                    Control projekt = a.Panel<Control>("projektPanel1");
                    Assert.Equal("Rekonstrukce mostu", EdsAgenda.Pole<Control>(projekt, "txtNazev").Text);
                    Assert.Equal("Obec Lhota", EdsAgenda.Pole<Control>(a.Panel<Control>("ucastnikPanel1"), "txtObchodniJmeno").Text);
                    Assert.Empty(a.Chyby);
                }
            }
            finally
            {
                File.Delete(soubor);
            }
        }

        // CHECK lists what the file's duties ask for (here: a balance with no rows); the print output (PRINTLOCAL's
        // report, whose preview Mono can't render) carries the panels' data; OAPP shows the about box.
        [Fact]
        public void KontrolaTiskAOAplikaci()
        {
            CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDSForm;
            using (EdsAgenda a = new EdsAgenda(vzor))
            {
                vyplnProjekt(a);
                a.Menu("CHECK");
                Assert.Single(a.Dialogy);
                Assert.Contains("Nejsou vyplněny tabulky bilancí", a.Dialogy[0]);
                CYVETO.EDS.Akce.ZobrazReport tisk = new CYVETO.EDS.Akce.ZobrazReport();
                tisk.naplnProjektUcastnik(a.Panel<CYVETO.EDS.Akce.ProjektPanel>("projektPanel1"), a.Panel<CYVETO.EDS.Akce.UcastnikPanel>("ucastnikPanel1"));
                Assert.Contains("   nazev: Rekonstrukce mostu", tisk.VratText());
                Assert.Contains("   ucastnik: Obec Lhota", tisk.VratText());
                a.Menu("OAPP");
                Assert.Equal(2, a.Dialogy.Count);
                Assert.Empty(a.Chyby);
            }
        }

        // COPY of a saved project asks for the copy's file and continues there; the connection test logs in to the
        // application server first (server mode: the login dialog asks the SQL Server of server.config for its
        // databases, none runs here), so it stops there.
        [Fact]
        public void KopieAServerovePrikazy()
        {
            CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDSForm;
            string soubor = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".EDS");
            string kopie = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".EDS");
            try
            {
                using (EdsAgenda a = new EdsAgenda(vzor))
                {
                    vyplnProjekt(a);
                    a.Soubor = soubor;
                    a.Menu("SAVE");
                    a.Soubor = kopie;
                    a.Menu("COPY");
                    Assert.Equal(kopie, caMain.DataFormu.SouborPracovni);
                    Assert.Contains(a.Dialogy, d => d.Contains("Data projektu byla zkopírována."));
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
                File.Delete(soubor);
                File.Delete(kopie);
            }
        }
    }
}
