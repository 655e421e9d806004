/*
 * Opens screens attached to a record, such as its document sub-agenda and detail tab, a one-off
 * partner, VAT evidence, bank accounts, the letter type tree and the employee import. Each one is
 * wrapped in SqlServerJob.DojdeKPripojeni, so each has to stop at the SQL Server connection. The
 * date option test alone runs without a database and checks the filter text for one day and for a
 * range.
 */
using System;
using System.Threading;
using CYVETO.CYVETOFramework;
using CYVETO.Client;
using CYVETO.DMS;
using CYVETO.LanbeVan.ObchodniPripad;
using CYVETO.LanbeVan.Obecne.PodAgendy;
using CYVETO.LanbeVan.RegistrZamestnancu;
using CYVETO.LanbeVan.SharedClasses;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Ciselniky;
using Xunit;

namespace CYVETO.Tests.Part009
{
    [Collection("AvTrace settings")]
    public class DmsAndScreensTests
    {
        [Fact]
        public void DocumentsOfARecordAreListedInItsSubAgendaAndItsDetailTab()
        {
            PrimaryDocContainer pisemnost = new PrimaryDocContainer(EloDocumentType.Pisemnost, "Písemnost 1");
            // The agenda is created inside the job, so whatever its constructor loads also runs in
            // server mode.
            SqlServerJob.DojdeKPripojeni(() => new AgendaDokumentyElo(new NadAgenda(), "Písemnost 1", pisemnost, null, null, (DataProSeznam)null, false, true, true, false, false));
            using (DetailTabDokumentyDMS zalozka = new DetailTabDokumentyDMS())
                SqlServerJob.DojdeKPripojeni(() => zalozka.NactiDMS(Guid.NewGuid().ToString(), null));
            SqlServerJob.DojdeKPripojeni(() => EloUtils.ShowEloDoc(Guid.NewGuid().ToString()));
        }

        [Fact]
        public void OneOffPartnerVatEvidenceAndBankAccountScreensOpen()
        {
            SqlServerJob.DojdeKPripojeni(() => new frmPartnerJednorazovy(new NadAgenda(), AgendaPartner.MenuAkce.ADD));
            // The VAT form data holds only values: base 100, rate 21, today's date, an issued
            // document type and its number and series. It is built outside server mode and passed
            // to the sub-agenda below.
            AgEvidenceDPH.DataForm faktura = new AgEvidenceDPH.DataForm((DBDecimal)"100", (DBDecimal)"21", (DBDateTime)DateTime.Today, AgEvidenceDPH.TypDane.VydanyDoklad,
                (DBGuid)Guid.NewGuid().ToString(), (DBString)"2026/12", (DBString)"FV1", AgEvidenceDPH.TypDokladu.cFaVydanyDoklad, (DBString)"F");
            SqlServerJob.DojdeKPripojeni(() => new PodAgendaEvidenceDPH(new NadAgenda(), faktura));
            SqlServerJob.DojdeKPripojeni(() => new frmPodAgendaBankovniUcty(new NadAgenda()));
        }

        [Fact]
        public void LetterTypePickerLoadsItsTree()
        {
            using (frmStromTypyPisemnosti strom = new frmStromTypyPisemnosti())
                SqlServerJob.DojdeKPripojeni(() => strom.NactiStrom(new DataProSeznam("cTypPisemnosti", Session.Current.ID)));
        }

        [Fact]
        public void ReportDateOptionGivesOneDayOrARange()
        {
            using (VyberDatumDen vyber = new VyberDatumDen())
            {
                // The from and to dates are 1 and 31 March. The radio buttons select which of them
                // go into the filter text.
                vyber.txtOd.Datum = (DBDateTime)new DateTime(2026, 3, 1);
                vyber.txtDo.Datum = (DBDateTime)new DateTime(2026, 3, 31);
                vyber.rbtDen.Checked = true;
                // With the day option, only the from date appears, formatted by ToShortDateString
                // in the current culture.
                Assert.Equal("Den = " + new DateTime(2026, 3, 1).ToShortDateString(), vyber.GetFilterCriteria());
                vyber.rbtOdDo.Checked = true;
                // With the range option, both dates appear, from first and to second.
                Assert.Equal("Od = " + new DateTime(2026, 3, 1).ToShortDateString() + " Do = " + new DateTime(2026, 3, 31).ToShortDateString(), vyber.GetFilterCriteria());
            }
        }

        [Fact]
        public void EmployeeImportRunsOnItsOwnThread()
        {
            SqlServerJob.DojdeKPripojeni(() => cImport_Proxy.SpustAutomatickeImporty(Session.Current.ID));
            // This call runs outside server mode; the test passes as long as it does not throw.
            UtilityProRegistrZamestnancu.SpusteniAutomatickehoImportu();
        }
    }
}
