/*
 * Drives business screens and login routines through SqlServerJob.DojdeKPripojeni. That helper
 * passes only when the text the user would see contains the SqlClient error for the server that
 * the test config names. Each wrapped call is checked on its own, so a test with two calls needs
 * both to reach the connection. The last test runs without a database and checks how optional text
 * goes into a text box.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.LanbeVan.GlobalniCiselniky;
using CYVETO.LanbeVan.Obecne.PodAgendy;
using CYVETO.LanbeVan.Pokladna;
using CYVETO.LanbeVan.PKPokladna;
using CYVETO.LanbeVan.RPRozpocet;
using CYVETO.LanbeVan.RTRozpocet;
using CYVETO.LanbeVan.SharedClasses;
using CYVETO.LanbeVan.UcetniSklad;
using CYVETO.LanbeVan.VystrojniSklad;
using CYVETO.WinControls.Ciselniky;
using Xunit;

namespace CYVETO.Tests.Part009
{
    // The business screens read and write through the data layer: each job here goes as far as the connection to
    // the SQL Server named in server.config.
    [Collection("AvTrace settings")]
    public class BusinessScreenTests
    {
        [Fact]
        public void ExchangeRateOfferLooksUpTheRateList()
        {
            // The rate is passed as a DBDecimal converted from the string "25.5".
            SqlServerJob.DojdeKPripojeni(() => frmMenovyKurz.UpravKurz(Guid.NewGuid().ToString(), DateTime.Today, "FA", (DBDecimal)"25.5"));
        }

        [Fact]
        public void ContactsOfAnObjectAreLoaded()
        {
            // The form is built outside the job; only Nacti runs in server mode.
            using (frmSeznamKontakty okno = new frmSeznamKontakty())
                SqlServerJob.DojdeKPripojeni(() => okno.Nacti(Guid.NewGuid().ToString()));
        }

        [Fact]
        public void CashDeskLoginListsTheCashDesksOfTheUser()
        {
            // HlavniOkno creates the main window and the silent wait window only when none exists
            // yet. Both logins below run after it.
            SqlServerJob.HlavniOkno();
            SqlServerJob.DojdeKPripojeni(() => AktualniPristup.JePrihlasen(true));
            SqlServerJob.DojdeKPripojeni(() => PKAktualniPristup.JePrihlasen(true));
        }

        [Fact]
        public void WarehouseLoginListsTheWarehouses()
        {
            SqlServerJob.HlavniOkno();
            // The second argument of Prihlasit is passed as null.
            SqlServerJob.DojdeKPripojeni(() => Prihlaseni_UsSklad.Prihlasit(true, null));
            SqlServerJob.DojdeKPripojeni(() => VsAktualniPristup.JePrihlasen(true));
        }

        [Fact]
        public void BudgetAuthorityIsShownWithItsDimensions()
        {
            // the views lay out the budget's dimensions first
            SqlServerJob.DojdeKPripojeni(() => new usrZobrazeniPravomoc().ZobrazPravomoc(Guid.NewGuid().ToString()));
            // Each authority view is wrapped on its own, so each must stop at the connection.
            SqlServerJob.DojdeKPripojeni(() => new usrRTZobrazeniPravomoc().ZobrazPravomoc(Guid.NewGuid().ToString()));
        }

        [Fact]
        public void WorkflowParametersAreLoaded()
        {
            // Here the form is built inside the job, so its construction also runs in server mode.
            // Nacti gets null for both arguments.
            SqlServerJob.DojdeKPripojeni(() => { using (frmParametryWF okno = new frmParametryWF()) okno.Nacti(null, null); });
        }

        [Fact]
        public void AddressesOfAnObjectAreLoaded()
        {
            // The "cPobocka" name and a new id are passed to NactiAdresy, with false as the last
            // argument.
            using (AvAdresy adresy = new AvAdresy())
                SqlServerJob.DojdeKPripojeni(() => adresy.NactiAdresy("cPobocka", Guid.NewGuid().ToString(), false));
        }

        [Fact]
        public void OptionalTextGoesIntoTheBoxAtTheCursor()
        {
            CYVETO.WinControls.Basic.AvTextBox box = new CYVETO.WinControls.Basic.AvTextBox();
            box.Text = "abcdef";
            box.SelectionStart = 2;
            box.SelectionLength = 2;
            // The selection covers "cd" (start 2, length 2). The test expects it to be replaced by
            // "X", giving "abXef", and expects the selection start to be 5 afterwards.
            AgVolitelneTexty.VratText(ref box, "X");
            Assert.Equal("abXef", box.Text);
            Assert.Equal(5, box.SelectionStart);
        }
    }
}
