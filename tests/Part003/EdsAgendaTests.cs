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
    // overwritten), and OPEN of that file shows the same data again.
    [Collection("AvTrace settings")]
    public class EdsAgendaTests
    {
        private static string vzor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Vzor.DotacniTitul.EDS");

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
                    a.Soubor = soubor;
                    a.Menu("SAVE");
                    Assert.True(File.Exists(soubor));
                    Assert.Empty(a.Dialogy);
                    Assert.Empty(a.Chyby);
                }
                using (EdsAgenda a = new EdsAgenda(null))
                {
                    a.Soubor = soubor;
                    a.Menu("OPEN");
                    Assert.Equal(soubor, caMain.DataFormu.SouborPracovni);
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
    }
}
